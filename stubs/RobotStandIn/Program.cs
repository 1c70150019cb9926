/*
 * Stand-in for the SRV-1 robot (the device): listens on 127.0.0.1:10001 (left camera board, which
 * also drives the motors) and 127.0.0.1:10002 (right camera board), answers the SRV-1 commands
 * that the SVS client sends, prints one line per motor command, and serves as its camera frame
 * the image file given on its command line (a plain grey frame without one).
 *   usage: RobotStandIn.exe [image-file]
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RobotStandIn
{
    public static class Program
    {
        static byte[] _frame;
        static readonly object _console = new object();

        public static void Main(string[] args)
        {
            Bitmap image = args.Length > 0 ? new Bitmap(args[0]) : Grey(320, 240);
            MemoryStream jpeg = new MemoryStream();
            image.Save(jpeg, ImageFormat.Jpeg);
            _frame = jpeg.ToArray();
            TcpListener left = Listen(10001);
            TcpListener right = Listen(10002);
            Print("robot listening on 127.0.0.1:10001 and 127.0.0.1:10002");
            new Thread(() => Accept(right)) { IsBackground = true }.Start();
            Accept(left);
        }

        static Bitmap Grey(int width, int height)
        {
            Bitmap grey = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(grey)) g.Clear(Color.Gray);
            return grey;
        }

        static TcpListener Listen(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            return listener;
        }

        static void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Print(string line)
        {
            lock (_console)
            {
                Console.WriteLine(line);
                Console.Out.Flush();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                try
                {
                    for (int c = stream.ReadByte(); c >= 0; c = stream.ReadByte())
                    {
                        byte[] reply = Answer((char)c, stream);
                        stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (IOException) { }
            }
        }

        static byte[] Answer(char command, Stream stream)
        {
            switch (command)
            {
                case 'V':
                    return Encoding.ASCII.GetBytes("##Version - SRV-1 robot stand-in\n");
                case 'M':
                    int left = (sbyte)stream.ReadByte(), right = (sbyte)stream.ReadByte(), duration = stream.ReadByte();
                    Print("motor " + left + " " + right + " " + duration);
                    break;
                case 'q':
                    stream.ReadByte();
                    break;
                // Each frame here is the one JPEG read at start-up, with resolution character '3',
                // whatever quality or resolution commands came before, since those commands are
                // only acknowledged; a real SRV-1 camera's frames follow the quality and
                // resolution it was set to.
                case 'I':
                    MemoryStream frame = new MemoryStream();
                    frame.Write(Encoding.ASCII.GetBytes("##IMJ3"), 0, 6);
                    frame.Write(BitConverter.GetBytes(_frame.Length), 0, 4);
                    frame.Write(_frame, 0, _frame.Length);
                    return frame.ToArray();
                case '7': case '8': case '9': case '4': case '5': case '6': case '1': case '2': case '3': case '0': case '.':
                    Print(command == '5' ? "stop" : "motor command " + command);
                    break;
            }
            return new byte[] { (byte)'#', (byte)command };
        }
    }
}
