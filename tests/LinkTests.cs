using System.Drawing;
using Xunit;

namespace SRV1.Tests
{
    public class LinkTests
    {
        [Fact]
        public void LinkDrivesTheMotorsAndReadsVersionAndImage()
        {
            Harness.Start();
            AForgeNetController.AForgeNetController link = new AForgeNetController.AForgeNetController();
            link.Connect("127.0.0.1");
            Assert.True(link.IsConnected);

            int mark = Harness.Mark();
            link.Motor(20, -20, 1234);
            Harness.WaitForLine(mark, l => l == "motor 20 -20 123");
            link.StopMotors();
            Harness.WaitForLine(mark, l => l == "stop");

            Assert.Contains("SRV-1", link.GetVersion());
            Bitmap image = link.GetLeftImage();
            Assert.Equal(new Size(320, 240), image.Size);
            Color red = image.GetPixel(55, 100);
            Assert.True(red.R > 200 && red.G < 60 && red.B < 60, red.ToString());
        }
    }
}
