using System;
using System.Drawing;
using System.IO;
using Microsoft.Dss.Hosting;
using Xunit;
using camera = SRV1.Camera.Proxy;
using webcam = Microsoft.Robotics.Services.WebCam.Proxy;

namespace SRV1.Tests
{
    public class CameraTests
    {
        [Fact]
        public void QueryFrameReturnsTheRobotsImage()
        {
            Harness.Start();
            string service = Harness.Created(camera.Contract.CreateService(DssEnvironment.ConstructorPort));
            camera.SRV1Operations port = DssEnvironment.ServiceForwarder<camera.SRV1Operations>(service);

            webcam.QueryFrameResponse frame = Harness.Answer(port.QueryFrame());
            Bitmap image = new Bitmap(new MemoryStream(frame.Frame));
            Assert.Equal(Harness.Image.Size, image.Size);
            // (55, 100) lies in the red marker and (265, 100) in the blue one, while the other two
            // points are on grey; the tolerance of 30, summed over R, G and B, allows for JPEG
            // loss.
            foreach (Point p in new[] { new Point(55, 100), new Point(265, 100), new Point(160, 200), new Point(10, 10) })
            {
                Color want = Harness.Image.GetPixel(p.X, p.Y), got = image.GetPixel(p.X, p.Y);
                Assert.True(Math.Abs(want.R - got.R) + Math.Abs(want.G - got.G) + Math.Abs(want.B - got.B) < 30, p + ": " + got);
            }
        }
    }
}
