/*
 * Drives the simple vision service through its port and checks what its window draws. Each test
 * creates a service and sends paint requests or closes the window. It then finds that service's
 * form by its _mainPort field and samples pixels with WaitForPixel, which polls on the form's
 * thread because the drawing may lag the answered request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Localize;
using Microsoft.Dss.Hosting;
using Microsoft.Robotics.Services.Sample.BlobTracker.Proxy;
using Microsoft.Robotics.Services.Sample.SimpleVision;
using WorldMap.Proxy;
using Xunit;

namespace SRV1.Tests
{
    public class SimpleVisionTests
    {
        /// <summary>
        /// Matches public as well as non-public instance members, so one flag set finds private
        /// fields such as picMap.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>The vision window whose service port is this one.</summary>
        static Form WindowOf(SimpleVisionOperations port)
        {
            // A form matches only when its _mainPort field holds this same port object; a form
            // without that field yields null and is passed over.
            return Harness.OpenForm(f => f.GetType().GetField("_mainPort", Private)?.GetValue(f) == port);
        }

        /// <summary>Waits until the picture that the form draws has that colour at that point.</summary>
        static void WaitForPixel(Form form, Func<Bitmap> picture, int x, int y, Color color)
        {
            Color seen = Color.Empty;
            // Up to 100 tries 100 ms apart, so a colour has about ten seconds to appear.
            for (int i = 0; i < 100; i++)
            {
                // The picture is built and read on the form's own thread, which owns its controls;
                // a null picture reads as Color.Empty and the loop keeps waiting.
                form.Invoke((MethodInvoker)delegate
                {
                    Bitmap bmp = picture();
                    seen = bmp == null ? Color.Empty : bmp.GetPixel(x, y);
                });
                // Compared by ARGB because Color equality also weighs whether a colour is named,
                // so Color.Red would not equal the same red read from a bitmap.
                if (seen.ToArgb() == color.ToArgb()) return;
                Thread.Sleep(100);
            }
            Assert.Equal(color.ToArgb(), seen.ToArgb());
        }

        [Fact]
        public void PaintMapAndRobotShowTheRoomMarkersAndHeat()
        {
            SimpleVisionOperations port = DssEnvironment.ServiceForwarder<SimpleVisionOperations>(Harness.Create(Microsoft.Robotics.Services.Sample.SimpleVision.Contract.Identifier));
            WorldMapState map = new WorldMapState();
            map.RoomState = new RoomState(3, 2);
            map.GoalState = new GoalState(2.5, 1.5);
            map.MarkerState.Add(new Marker(new Point2(0, 1), Color.Red));
            Harness.Answer(port.PaintMap(new PaintMapRequestType(map)));
            Harness.Answer(port.PaintRobot(new PaintRobotRequestType(new List<Heat> { new Heat(new Location(150, 50), 4) })));

            Form form = WindowOf(port);
            Control picMap = (Control)form.GetType().GetField("picMap", Private).GetValue(form);
            MethodInfo paint = form.GetType().GetMethod("picMap_Paint", Private);
            // Renders the map offscreen: a bitmap the size of picMap is cleared to its background,
            // then picMap_Paint draws on it as if the whole control were repainted.
            Func<Bitmap> mapView = delegate
            {
                Bitmap bmp = new Bitmap(picMap.Width, picMap.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(picMap.BackColor);
                    paint.Invoke(form, new object[] { picMap, new PaintEventArgs(g, new Rectangle(0, 0, bmp.Width, bmp.Height)) });
                }
                return bmp;
            };
            WaitForPixel(form, mapView, 150, 50, Color.Red);
            WaitForPixel(form, mapView, 100, 150, Color.White);
            WaitForPixel(form, mapView, 5, 100, Color.Red);
            WaitForPixel(form, mapView, 252, 152, Color.Chocolate);
        }

        [Fact]
        public void ClosingTheWindowDropsTheService()
        {
            string service = Harness.Create(Microsoft.Robotics.Services.Sample.SimpleVision.Contract.Identifier);
            Form form = WindowOf(DssEnvironment.ServiceForwarder<SimpleVisionOperations>(service));
            form.Invoke((MethodInvoker)form.Close);
            // WaitForDrop runs on a task so the wait can give up after ten seconds instead of
            // hanging the test.
            Assert.True(System.Threading.Tasks.Task.Run(() => DssEnvironment.WaitForDrop(service)).Wait(10000));
        }

        [Fact]
        public void PaintBlobsShowsEachBlobInItsColourWithinItsBounds()
        {
            SimpleVisionOperations port = DssEnvironment.ServiceForwarder<SimpleVisionOperations>(Harness.Create(Microsoft.Robotics.Services.Sample.SimpleVision.Contract.Identifier));
            FoundBlob blob = new FoundBlob { BlobColor = Color.Lime, Area = 100, MinX = 10, MaxX = 19, MinY = 20, MaxY = 29 };
            ImageProcessed image = new ImageProcessed(new ImageResult { Results = new List<FoundBlob> { blob } });
            Harness.Answer(port.PaintBlobs(new PaintBlobsRequestType(image)));

            Form form = WindowOf(port);
            PropertyInfo testImage = form.GetType().GetProperty("TestImage");
            Func<Bitmap> blobView = () => (Bitmap)testImage.GetValue(form);
            // The blob spans x 10 to 19 and y 20 to 29. (19, 29) checks that the maximum edges are
            // drawn, and (20, 25) and (15, 30), one pixel past each maximum, must stay black.
            WaitForPixel(form, blobView, 15, 25, Color.Lime);
            WaitForPixel(form, blobView, 19, 29, Color.Lime);
            WaitForPixel(form, blobView, 20, 25, Color.Black);
            WaitForPixel(form, blobView, 15, 30, Color.Black);
        }
    }
}
