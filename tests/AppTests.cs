using System.Linq;
using ExampleSRV1App;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using Xunit;
using proxy = ExampleSRV1App.Proxy;

namespace SRV1.Tests
{
    public class AppTests
    {
        /// <summary>
        /// The app reads the shipped map, localizes on each blob image of the robot's camera and
        /// drives the robot at random; its own operations are answered.
        /// </summary>
        [Fact]
        public void AppLocalizesOnBlobImagesAndNavigatesTheRobot()
        {
            Harness.Start();
            // Taken before the service exists, so the motor lines waited for below must be printed
            // after this app was created.
            int mark = Harness.Mark();
            string service = Harness.Created(proxy.Contract.CreateService(DssEnvironment.ConstructorPort));
            proxy.AForgeNetOperations proxyPort = DssEnvironment.ServiceForwarder<proxy.AForgeNetOperations>(service);
            AForgeNetOperations port = DssEnvironment.ServiceForwarder<AForgeNetOperations>(service);

            // These speed pairs are the ones DriveTests gets from RotateDegrees(90, 0.5) and
            // DriveDistance(1.0, 0.5); the trailing space lets any duration match.
            Harness.WaitForLine(mark, l => l.StartsWith("motor -48 48 "));
            Harness.WaitForLine(mark, l => l.StartsWith("motor 45 45 "));

            AForgeNetState state = null;
            // Polls every 500 ms, at most 60 times (about 30 s); if no heat map ever comes, the
            // asserts below fail on the last state read.
            for (int i = 0; i < 60 && (state == null || state.HeatMap == null); i++)
            {
                System.Threading.Thread.Sleep(500);
                Get get = new Get();
                port.Post(get);
                state = Harness.Answer(get.ResponsePort);
            }
            // A width of 3 and four markers come from the shipped map file, and the red blob comes
            // from the red marker in the Harness image.
            Assert.Equal(3, state.MapState.RoomState.width);
            Assert.Equal(4, state.MapState.MarkerState.Count);
            Assert.NotEmpty(state.HeatMap);
            Assert.Contains(state.BlobImage.Body.Results, b => b.BlobColor == System.Drawing.Color.Red);

            Harness.Answer(proxyPort.InitController());
            ReadMap readMap = new ReadMap();
            port.Post(readMap);
            Harness.Answer(readMap.ResponsePort);
        }

        /// <summary>
        /// An app started while the map can't be read has no map yet: it still answers ReadMap.
        /// </summary>
        [Fact]
        public void AppStartedWithoutTheMapStillAnswersReadMap()
        {
            Harness.Start();
            string map = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(AppTests).Assembly.Location), "map.user.config.xml");
            // Moved back in finally, even when an assert fails, so that later tests that read the
            // shipped map still find it.
            System.IO.File.Move(map, map + ".away");
            try
            {
                string service = Harness.Created(proxy.Contract.CreateService(DssEnvironment.ConstructorPort));
                AForgeNetOperations port = DssEnvironment.ServiceForwarder<AForgeNetOperations>(service);
                ReadMap readMap = new ReadMap();
                port.Post(readMap);
                Harness.Answer(readMap.ResponsePort);
            }
            finally
            {
                System.IO.File.Move(map + ".away", map);
            }
        }
    }
}
