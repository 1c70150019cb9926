using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Constructor;
using W3C.Soap;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SRV1.Tests
{
    /// <summary>
    /// The robot stand-in, started once for all tests with an image of two markers of the shipped
    /// map (red and blue, 80 pixels tall), and the in-process host.
    /// </summary>
    static class Harness
    {
        public static readonly Rectangle RedMarker = new Rectangle(40, 60, 30, 80);
        public static readonly Rectangle BlueMarker = new Rectangle(250, 60, 30, 80);
        public static readonly Bitmap Image = MakeImage();
        static readonly List<string> _lines = new List<string>();
        static Process _robot;

        public static void Start()
        {
            lock (_lines)
            {
                if (_robot != null) return;
                string image = Path.Combine(Path.GetTempPath(), "srv1-test-markers.png");
                Image.Save(image, ImageFormat.Png);
                string robot = Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), "RobotStandIn.exe");
                _robot = Process.Start(new ProcessStartInfo("mono", "\"" + robot + "\" \"" + image + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                });
                _robot.OutputDataReceived += (s, e) => { lock (_lines) { if (e.Data != null) _lines.Add(e.Data); Monitor.PulseAll(_lines); } };
                _robot.BeginOutputReadLine();
                AppDomain.CurrentDomain.DomainUnload += delegate { _robot.Kill(); };
                AppDomain.CurrentDomain.ProcessExit += delegate { _robot.Kill(); };
                while (!_lines.Any(l => l.StartsWith("robot listening"))) Monitor.Wait(_lines, 20000);
            }
            DssEnvironment.Initialize();
            PointSettingsAtThisMachine();
        }

        /// <summary>
        /// Mono's settings provider reads the test runner's config, not this assembly's: the drive and
        /// camera services' IpAddress is set from this assembly's config before any service reads it.
        /// </summary>
        static void PointSettingsAtThisMachine()
        {
            ClientSettingsSection section = (ClientSettingsSection)ConfigurationManager.OpenExeConfiguration(typeof(Harness).Assembly.Location)
                .GetSection("applicationSettings/SRV1.Properties.Settings");
            string address = section.Settings.Get("IpAddress").Value.ValueXml.InnerText;
            foreach (Type settings in AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("SRV1.Properties.Settings")).Where(t => t != null))
            {
                ((SettingsBase)settings.GetProperty("Default").GetValue(null))["IpAddress"] = address;
            }
        }

        static Bitmap MakeImage()
        {
            Bitmap image = new Bitmap(320, 240);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Gray);
                g.FillRectangle(Brushes.Red, RedMarker);
                g.FillRectangle(Brushes.Blue, BlueMarker);
            }
            return image;
        }

        /// <summary>How many lines the robot has printed so far.</summary>
        public static int Mark()
        {
            lock (_lines) return _lines.Count;
        }

        /// <summary>Waits for a line printed after the mark that passes the test, and returns it.</summary>
        public static string WaitForLine(int mark, Func<string, bool> test, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            lock (_lines)
            {
                while (true)
                {
                    string line = _lines.Skip(mark).FirstOrDefault(test);
                    if (line != null) return line;
                    TimeSpan left = end - DateTime.Now;
                    if (left <= TimeSpan.Zero) throw new TimeoutException("the robot printed no such line; it printed: " + string.Join(" | ", _lines.Skip(mark)));
                    Monitor.Wait(_lines, left);
                }
            }
        }

        /// <summary>Waits until an open form passes the test, and returns it.</summary>
        public static System.Windows.Forms.Form OpenForm(Func<System.Windows.Forms.Form, bool> test)
        {
            for (int i = 0; i < 100; i++)
            {
                System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(test);
                if (form != null) return form;
                Thread.Sleep(100);
            }
            throw new TimeoutException("no such form");
        }

        /// <summary>Waits for the answer on a response port: the first type, or the fault.</summary>
        public static object Reply<T>(PortSet<T, Fault> port, int milliseconds = 20000)
        {
            object reply = null;
            ManualResetEvent answered = new ManualResetEvent(false);
            Arbiter.Choice(port, delegate (T r) { reply = r; answered.Set(); }, delegate (Fault f) { reply = f; answered.Set(); }).Start(null);
            Assert.True(answered.WaitOne(milliseconds), "no answer of " + typeof(T).Name);
            return reply;
        }

        public static T Answer<T>(PortSet<T, Fault> port)
        {
            object reply = Reply(port);
            Assert.False(reply is Fault, reply.ToString());
            return (T)reply;
        }

        /// <summary>Creates the service through the constructor and returns its address.</summary>
        public static string Created(PortSet<CreateResponse, Fault> response)
        {
            return Answer(response).Service;
        }

        public static string Create(string contract)
        {
            Start();
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            DssEnvironment.ConstructorPort.Post(new Create(new ServiceInfoType(contract, null), response));
            return Created(response);
        }
    }
}
