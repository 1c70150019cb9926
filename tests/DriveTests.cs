extern alias v1;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using Xunit;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using v1proxy = v1::SRV1.Drive.Proxy;
using v2proxy = SRV1.Drive.Proxy;

namespace SRV1.Tests
{
    public class DriveTests
    {
        [Fact]
        public void Version1TurnsRequestsIntoMotorCommandsAndNotifiesEnable()
        {
            Harness.Start();
            string service = Harness.Created(v1proxy.Contract.CreateService(DssEnvironment.ConstructorPort));
            v1proxy.DriveOperations port = DssEnvironment.ServiceForwarder<v1proxy.DriveOperations>(service);

            int mark = Harness.Mark();
            v1proxy.DriveMotorRequest motor = new v1proxy.DriveMotorRequest();
            motor.LeftSpeed = 30;
            motor.RightSpeed = 31;
            motor.Duration = 1500;
            Harness.Answer(port.DriveMotor(motor));
            // The speeds pass unchanged, and the duration of 1500 is divided by 10 to 150, since
            // the SVS counts in 10 ms units.
            Harness.WaitForLine(mark, l => l == "motor 30 31 150");
            Harness.Answer(port.RotateDegrees(-45, 0.5));
            // A negative angle puts the left wheel forward: -45 gives 48 -48, whereas version 2's
            // 90 gives -48 48.
            Harness.WaitForLine(mark, l => l == "motor 48 -48 50");

            // A client of the generic drive contract, as the app is, reaches the same handlers.
            drive.DriveOperations generic = DssEnvironment.ServiceForwarder<drive.DriveOperations>(service);
            // The generic request sets no power, yet the line expected is the same one that
            // version 2 prints for DriveDistance(-1.0, 0.5).
            Harness.Answer(generic.DriveDistance(new drive.DriveDistanceRequest { Distance = -1.0 }));
            Harness.WaitForLine(mark, l => l == "motor -45 -45 243");

            v1proxy.DriveOperations notifications = new v1proxy.DriveOperations();
            Harness.Answer(port.Subscribe(notifications));
            drive.Update update = null;
            ManualResetEvent notified = new ManualResetEvent(false);
            // The receiver is not persistent, so only the first Update is taken.
            Arbiter.Receive<drive.Update>(false, notifications, u => { update = u; notified.Set(); }).Start(null);
            Harness.Answer(port.EnableDrive(true));
            Assert.True(notified.WaitOne(10000));
            Assert.True(update.Body.IsEnabled);
            // The notification reports the drive as enabled, while the test expects Get to still
            // report it as disabled.
            Assert.False(Harness.Answer(port.Get()).IsEnabled);
        }

        [Fact]
        public void Version2AnswersEachRequestAndDrivesTheRobot()
        {
            Harness.Start();
            string service = Harness.Created(v2proxy.Contract.CreateService(DssEnvironment.ConstructorPort));
            v2proxy.DriveOperations port = DssEnvironment.ServiceForwarder<v2proxy.DriveOperations>(service);

            int mark = Harness.Mark();
            Harness.Answer(port.SetDrivePower(0.5, -0.75));
            // Powers are scaled by 100 to speeds, so 0.5 gives 50 and -0.75 gives -75.
            Harness.WaitForLine(mark, l => l == "motor 50 -75 50");
            Harness.Answer(port.DriveDistance(1.0, 0.5));
            Harness.WaitForLine(mark, l => l == "motor 45 45 243");
            Harness.Answer(port.DriveDistance(-1.0, 0.5));
            // Only the sign of the distance changes the line: both speeds flip while the duration
            // stays 243.
            Harness.WaitForLine(mark, l => l == "motor -45 -45 243");
            Harness.Answer(port.RotateDegrees(90, 0.5));
            Harness.WaitForLine(mark, l => l == "motor -48 48 50");

            v2proxy.DriveState state = Harness.Answer(port.Get());
            Assert.False(state.IsEnabled);
        }
    }
}
