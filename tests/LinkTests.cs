using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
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
            // The duration of 1234 is divided by 10 to 123, since the SVS counts in 10 ms units.
            Harness.WaitForLine(mark, l => l == "motor 20 -20 123");
            link.StopMotors();
            Harness.WaitForLine(mark, l => l == "stop");

            Assert.Contains("SRV-1", link.GetVersion());
            Bitmap image = link.GetLeftImage();
            Assert.Equal(new Size(320, 240), image.Size);
            Color red = image.GetPixel(55, 100);
            // (55, 100) lies inside the red marker, and the loose bounds allow for JPEG loss.
            Assert.True(red.R > 200 && red.G < 60 && red.B < 60, red.ToString());
        }

        /// <summary>
        /// Where no robot answers, each failed attempt asks the user; Cancel ends the attempts and
        /// leaves the link unconnected.
        /// </summary>
        [Fact]
        public void ConnectWhereNoRobotAnswersEndsWhenTheUserCancels()
        {
            Harness.Start();
            AForgeNetController.AForgeNetController link = new AForgeNetController.AForgeNetController();
            Task connect = Task.Run(() => link.Connect("127.0.0.2"));
            try
            {
                Form box = Harness.OpenForm(f => f.GetType().Name == "MessageBoxForm");
                box.Invoke((MethodInvoker)delegate { box.DialogResult = DialogResult.Cancel; });
                Assert.True(connect.Wait(10000), "Connect did not return");
                Assert.False(link.IsConnected);
            }
            finally
            {
                link.Connect("127.0.0.1");
            }
        }
    }
}
