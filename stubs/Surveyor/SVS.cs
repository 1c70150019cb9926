/*
 * Stand-in for AForge.Robotics.Surveyor (the SVS client), with only the members that the robot
 * link calls. It talks to the stereo board's two cameras over TCP (left on port 10001, right on
 * 10002) in the SRV-1 protocol: each command is answered with '#' and its letter; 'V' with a
 * "##Version" line; 'I' with "##IMJ", a resolution character, a 4-byte little-endian length and
 * the JPEG bytes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace AForge.Robotics.Surveyor
{
    public class SRV1
    {
        /// <summary>The one-character motor commands.</summary>
        public enum MotorCommand
        {
            DriftLeft = '7', Forward = '8', DriftRight = '9', Left = '4', Stop = '5', Right = '6',
            BackLeft = '1', Back = '2', BackRight = '3', RotateLeft = '0', RotateRight = '.'
        }

        public enum VideoResolution { Tiny = 'a', Small = 'b', Medium = 'c', Large = 'A' }
    }

    /// <summary>A camera of the stereo board, as the link hands it out.</summary>
    public class SRV1Camera
    {
        internal SRV1Camera(SVS.Camera side) { Side = side; }
        public readonly SVS.Camera Side;
    }

    public class SVS
    {
        public enum Camera { Left, Right }

        const int LeftPort = 10001;
        const int RightPort = 10002;
        TcpClient[] _links;

        public bool IsConnected
        {
            get { return _links != null && _links[0].Connected && _links[1].Connected; }
        }

        public void Connect(string ipAddress)
        {
            Disconnect();
            TcpClient left = new TcpClient(ipAddress, LeftPort);
            TcpClient right = new TcpClient(ipAddress, RightPort);
            left.ReceiveTimeout = right.ReceiveTimeout = 5000;
            _links = new[] { left, right };
        }

        public void Disconnect()
        {
            if (_links == null) return;
            foreach (TcpClient link in _links) link.Close();
            _links = null;
        }

        public string GetVersion()
        {
            TcpClient link = Link(Camera.Left);
            lock (link)
            {
                NetworkStream stream = Send(link, (byte)'V');
                string line = ReadLine(stream);
                return line.StartsWith("##Version") ? line.Substring(2) : line;
            }
        }

        /// <summary>Speeds are signed bytes and the duration is in 10 ms units (0 to 255).</summary>
        public void RunMotors(int leftSpeed, int rightSpeed, int duration)
        {
            Command(Camera.Left, (byte)'M', (byte)(sbyte)Clamp(leftSpeed, -127, 127),
                (byte)(sbyte)Clamp(rightSpeed, -127, 127), (byte)Clamp(duration, 0, 255));
        }

        public void ControlMotors(SRV1.MotorCommand command)
        {
            Command(Camera.Left, (byte)command);
        }

        public void StopMotors()
        {
            ControlMotors(SRV1.MotorCommand.Stop);
        }

        /// <summary>Quality 1 (best) to 8.</summary>
        public void SetQuality(int quality)
        {
            foreach (Camera camera in new[] { Camera.Left, Camera.Right })
                Command(camera, (byte)'q', (byte)('0' + Clamp(quality, 1, 8)));
        }

        public void SetResolution(SRV1.VideoResolution resolution)
        {
            foreach (Camera camera in new[] { Camera.Left, Camera.Right })
                Command(camera, (byte)resolution);
        }

        public SRV1Camera GetCamera(Camera camera)
        {
            // GetCamera here only wraps the side, whereas AForge's SRV1Camera is a video source
            // that, once started, delivers the camera's frames.
            return new SRV1Camera(camera);
        }

        public Bitmap GetImage(Camera camera)
        {
            TcpClient link = Link(camera);
            lock (link)
            {
                NetworkStream stream = Send(link, (byte)'I');
                byte[] header = ReadExactly(stream, 10);
                if (Encoding.ASCII.GetString(header, 0, 5) != "##IMJ") throw new IOException("not an image frame");
                int length = BitConverter.ToInt32(header, 6);
                return new Bitmap(new MemoryStream(ReadExactly(stream, length)));
            }
        }

        static int Clamp(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        TcpClient Link(Camera camera)
        {
            if (!IsConnected) throw new InvalidOperationException("not connected");
            return _links[(int)camera];
        }

        static NetworkStream Send(TcpClient link, params byte[] command)
        {
            NetworkStream stream = link.GetStream();
            stream.Write(command, 0, command.Length);
            return stream;
        }

        /// <summary>Sends the command and reads its acknowledgement, '#' and the command letter.</summary>
        void Command(Camera camera, params byte[] command)
        {
            TcpClient link = Link(camera);
            lock (link)
            {
                byte[] reply = ReadExactly(Send(link, command), 2);
                if (reply[0] != '#' || reply[1] != command[0]) throw new IOException("no acknowledgement");
            }
        }

        static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int c = stream.ReadByte(); c != '\n'; c = stream.ReadByte())
            {
                if (c < 0) throw new IOException("link closed");
                if (c != '\r') line.Append((char)c);
            }
            return line.ToString();
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) throw new IOException("link closed");
                read += n;
            }
            return buffer;
        }
    }
}
