/*
 * Turns drive requests into timed left/right motor commands for one robot controller, and accepts
 * them both on the service's own port and on the generic drive contract. Every instance shares one
 * static controller, which the first constructor to run connects, so all handlers drive the same
 * robot. Subscriptions are handled exclusively, while motor handlers run concurrently. Each motor
 * handler scales its speed, power, distance or angle input to a motor power and a duration in
 * milliseconds, then makes one controller call, and answers the request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Ccr.Core;
using W3C.Soap;
using Microsoft.Dss.Services.SubscriptionManager;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using AForgeNetController;

namespace SRV1.Drive
{
    [DisplayName("SRV-1 Drive")]
    [Description("Drive service for new SRV-1 service")]
    [AlternateContract(drive.Contract.Identifier)]
    [Contract(Contract.Identifier)]
    class DriveService : DsspServiceBase
    {
        [ServiceState]
        DriveState _state = new DriveState();

        /// <summary>
        /// Receives messages of the generic drive contract; the handlers below that name this port
        /// take them, so clients written against that contract reach them.
        /// </summary>
        [AlternateServicePort(AlternateContract = drive.Contract.Identifier)]
        private drive.DriveOperations _driveAlternatePort = new drive.DriveOperations();

        /// <summary>
        /// The service's own port; more than one instance may be created at this path.
        /// </summary>
        [ServicePort("/SRV1Drive", AllowMultipleInstances = true)]
        DriveOperations _mainPort = new DriveOperations();

        [SubscriptionManagerPartner]
        SubscriptionManagerPort _submgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Static, so one connection is shared by every instance and by every concurrent handler.
        /// </summary>
        static AForgeNetController.AForgeNetController _srv1 = new AForgeNetController.AForgeNetController();

        public DriveService(DsspServiceCreationPort creationPort) :
            base(creationPort)
        {
            // Connects only when not yet connected, so later instances reuse the first connection;
            // the address comes from application settings.
            if (_srv1.IsConnected == false)
            {
                _srv1.Connect(SRV1.Properties.Settings.Default.IpAddress);
            }
        }

        protected override void Start()
        {
            base.Start();
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// Subscribe
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_driveAlternatePort")]
        public IEnumerator<ITask> SubscribeHandler(drive.Subscribe subscribe)
        {
            // Registers the subscriber with the subscription manager, which later delivers
            // notifications such as the one from EnableDriveHandler.
            SubscribeHelper(_submgrPort, subscribe.Body, subscribe.ResponsePort);
            yield break;
        }

        /// <summary>
        /// Passes the requested left and right speeds and the duration to the controller unchanged.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> DriveMotorHandler(DriveMotor motor)
        {
            // Sends the motor commands
            _srv1.Motor(motor.Body.LeftSpeed, motor.Body.RightSpeed, motor.Body.Duration);
            motor.ResponsePort.Post(DefaultSubmitResponseType.Instance);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> DriveDistancePerSecondHandler(DriveDistancePerSecond driveDistance)
        {
            // Scales speed to motor power by 45/41 in integer arithmetic, which truncates: 41
            // gives 45, while 10 gives 450/41 = 10. Both wheels get the same power, so the robot
            // drives straight.
            int motorCommand = ((driveDistance.Body.CmPerMilliSec * 45) / 41);
            _srv1.Motor(motorCommand, motorCommand, driveDistance.Body.Duration);
            driveDistance.ResponsePort.Post(DefaultSubmitResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Handles DriveDistance messages
        /// </summary>
        /// <param name="driveDistance"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_driveAlternatePort")]
        public virtual IEnumerator<ITask> DriveDistanceHandler(drive.DriveDistance driveDistance)
        {
            const double CM_PER_SEC_PER_MOTOR_POWER = 0.41;                    // moves 0.41 cm/sec per motor power
            
            int forwardMotorPower = driveDistance.Body.Distance < 0 ? -45 : 45;
            // Power is fixed at 45, backward for a negative distance, and the duration in
            // milliseconds is the distance's size divided by 0.41, times 1000: a distance of 1 or
            // -1 gives about 2439.02, which the cast truncates to 2439 ms.
            double duration = Math.Abs(driveDistance.Body.Distance) / CM_PER_SEC_PER_MOTOR_POWER * 1000;

            _srv1.Motor(forwardMotorPower, forwardMotorPower, (int)duration);
            driveDistance.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// EnableDrive Handler
        /// </summary>
        /// <param name="enableDrive"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_driveAlternatePort")]
        public virtual IEnumerator<ITask> EnableDriveHandler(drive.EnableDrive enableDrive)
        {
            // Builds a notification that reports the drive as enabled and sends it to every
            // subscriber.
            drive.Update update = new drive.Update();
       
            update.Body.IsEnabled = true;

            SendNotification<drive.Update>(_submgrPort, update);
            enableDrive.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// SetDriveSpeed Handler
        /// </summary>
        /// <param name="speed"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_driveAlternatePort")]
        public virtual IEnumerator<ITask> SetDriveSpeedHandler(drive.SetDriveSpeed speed)
        {
            // Speed requests run for a fixed 10000 ms; each wheel value is multiplied by 100 and
            // truncated, so 0.5 becomes 50 and 0.999 becomes 99.
            int duration = 10000;
            int leftPower = (int)(speed.Body.LeftWheelSpeed * 100.0);
            int rightPower = (int)(speed.Body.RightWheelSpeed * 100.0);

            _srv1.Motor(leftPower, rightPower, duration);
            speed.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// SetDrivePower Handler
        /// </summary>
        /// <param name="power"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_driveAlternatePort")]
        public virtual IEnumerator<ITask> SetDrivePowerHandler(drive.SetDrivePower power)
        {
            // Same scaling as SetDriveSpeedHandler: a power of 0.75 becomes motor power 75 for
            // 10000 ms.
            int duration = 10000;
            int leftPower = (int)(power.Body.LeftWheelPower * 100.0);
            int rightPower = (int)(power.Body.RightWheelPower * 100.0);

            _srv1.Motor(leftPower, rightPower, duration);
            power.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// AllStop Handler
        /// </summary>
        /// <param name="stop"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_driveAlternatePort")]
        public virtual IEnumerator<ITask> AllStopHandler(drive.AllStop stop)
        {
            _srv1.StopMotors();
            stop.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// RotateDegrees Handler
        /// </summary>
        /// <param name="rotateDegrees"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_driveAlternatePort")]
        public virtual IEnumerator<ITask> RotateDegreesHandler(drive.RotateDegrees rotateDegrees)
        {
            // For positive degrees the wheels turn in opposite directions at power 48, left
            // backward and right forward; a negative angle flips both signs so the robot turns the
            // other way.
            int left = -48;
            int right = 48;

            if (rotateDegrees.Body.Degrees < 0)
            {
                left *= -1;
                right *= -1;
            }

            // Takes 90 degrees per 1000 ms: 180 degrees gives 2000 ms, and -45 gives 500 ms,
            // because the sign is dropped here.
            float time = Math.Abs((float)rotateDegrees.Body.Degrees) / 90.0f;     // 90 degress per 1000ms
            time *= 1000;

            _srv1.Motor(left, right, (int)time);
            rotateDegrees.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }
    }

}
