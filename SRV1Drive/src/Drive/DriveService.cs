/*
 * Exposes an SRV-1 robot as a DSS drive service that answers both its own contract and the generic
 * differential two-wheel drive contract. The power, speed, rotate, distance and stop requests on
 * the alternate port become calls on one static controller that all service instances share, and
 * each request is acknowledged once that call returns. Timed motions get a fixed or computed run
 * time in milliseconds. Get returns the state, subscriptions are handed to the subscription
 * manager partner, and the constructor opens the controller connection when it is not yet
 * connected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using drive = Microsoft.Robotics.Services.Drive.Proxy;
using AForgeNetController;
using SRV1.Properties;

namespace SRV1.Drive
{
    [DisplayName("SRV-1 Drive")]
    [Description("New Drive service for SRV-1")]
    [Contract(Contract.Identifier)]
    class DriveService : DsspServiceBase
    {
        /// <summary>
        /// State served by both Get handlers; nothing in this service writes to it after
        /// construction.
        /// </summary>
        [ServiceState]
        DriveState _state = new DriveState();

        [ServicePort("/Drive", AllowMultipleInstances = true)]
        DriveOperations _mainPort = new DriveOperations();

        [SubscriptionManagerPartner]
        Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort _submgrPort = new Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort();

        // this is an alternate servive port that we will define in this service
        [AlternateServicePort(AlternateContract = drive.Contract.Identifier)]
        Microsoft.Robotics.Services.Drive.Proxy.DriveOperations _driveDifferentialTwoWheelPort = new Microsoft.Robotics.Services.Drive.Proxy.DriveOperations();

        /// <summary>
        /// Static, so every instance created through the multi-instance port drives the same robot
        /// connection.
        /// </summary>
        private static AForgeNetController.AForgeNetController _srv1 = new AForgeNetController.AForgeNetController();

        public DriveService(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
            // Connect to SRV1
            if (!_srv1.IsConnected)
            {
                // An earlier instance may already have connected the shared controller; the
                // address comes from the application settings.
                _srv1.Connect(Settings.Default.IpAddress);
            }
        }

        protected override void Start()
        {
            base.Start();
        }

        [ServiceHandler(PortFieldName = "_driveDifferentialTwoWheelPort")]
        public virtual IEnumerator<ITask> DriveDifferentialTwoWheelGetHandler(drive.Get get)
        {
            // A clone is posted, cast to the generic two-wheel state that DriveState derives from,
            // so the reply matches the generic contract's Get response type.
            get.ResponsePort.Post((drive.DriveDifferentialTwoWheelState)_state.Clone());
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Unlike the generic Get, this posts the state object itself rather than a clone.
            get.ResponsePort.Post(_state);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(PortFieldName = "_driveDifferentialTwoWheelPort")]
        public virtual void DriveDifferentialTwoWheelReliableSubscribeHandler(drive.ReliableSubscribe reliablesubscribe)
        {
            LogInfo("Generic Drive Reliable Subscription from: " + reliablesubscribe.Body.Subscriber);
            // SubscribeHelper registers the subscriber with the subscription manager partner,
            // which answers on the request's response port.
            SubscribeHelper(_submgrPort, reliablesubscribe.Body, reliablesubscribe.ResponsePort);
        }

        [ServiceHandler(PortFieldName = "_driveDifferentialTwoWheelPort")]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        // shortcut for binding a single handler to both a port field and port set member
        public virtual IEnumerator<ITask> DriveDifferentialTwoWheelSubscribeHandler(drive.Subscribe subscribe)
        {
            LogInfo("Generic Drive Subscription from: " + subscribe.Body.Subscriber);
            SubscribeHelper(_submgrPort, subscribe.Body, subscribe.ResponsePort);
            yield break;
        }

        [ServiceHandler(PortFieldName = "_driveDifferentialTwoWheelPort")]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> DriveDifferentialTwoWheelEnableDriveHandler(drive.EnableDrive enabledrive)
        {
            // Acknowledged without any motor command or state change.
            enabledrive.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(PortFieldName = "_driveDifferentialTwoWheelPort")]
        public virtual IEnumerator<ITask> DriveDifferentialTwoWheelSetDrivePowerHandler(drive.SetDrivePower setdrivepower)
        {
            const int duration = 500;
            // Wheel power is scaled by 100 and truncated toward zero, e.g. 0.5 becomes 50 and
            // -0.257 becomes -25; both wheels then run for the fixed 500 ms.
            int leftPower = (int)(setdrivepower.Body.LeftWheelPower * 100);
            int rightPower = (int)(setdrivepower.Body.RightWheelPower * 100);
            _srv1.Motor(leftPower, rightPower, duration);

            setdrivepower.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        [ServiceHandler(PortFieldName = "_driveDifferentialTwoWheelPort")]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> DriveDifferentialTwoWheelSetDriveSpeedHandler(drive.SetDriveSpeed setdrivespeed)
        {
            const int duration = 500;
            // Speeds get the same scaling as power, so a speed of 0.3 becomes 30, run for 500 ms.
            int leftSpeed = (int)(setdrivespeed.Body.LeftWheelSpeed * 100);
            int rightSpeed = (int)(setdrivespeed.Body.RightWheelSpeed * 100);
            _srv1.Motor(leftSpeed, rightSpeed, duration);

            setdrivespeed.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(PortFieldName = "_driveDifferentialTwoWheelPort")]
        public virtual IEnumerator<ITask> DriveDifferentialTwoWheelRotateDegreesHandler(drive.RotateDegrees rotatedegrees)
        {
            // Positive degrees spin the wheels in opposite directions at magnitude 48, left
            // backward; a negative angle flips both signs to turn the other way.
            int left = -48;
            int right = 48;
            if (rotatedegrees.Body.Degrees < 0)
            {
                left *= -1;
                right *= -1;
            }
            // (180 degrees / 1 seccond) + (0 degrees / 1 second)
            float ms = (float)Math.Abs(rotatedegrees.Body.Degrees) / 180;
            // At the assumed rate, 90 degrees gives 90 / 180 = 0.5, times 1000 = 500 ms; -270
            // gives 1500 ms with the flipped wheel signs.
            ms *= 1000;
            _srv1.Motor(left, right, (int)ms);
            rotatedegrees.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        [ServiceHandler(PortFieldName = "_driveDifferentialTwoWheelPort")]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> DriveDifferentialTwoWheelDriveDistanceHandler(drive.DriveDistance drivedistance)
        {
            int power = drivedistance.Body.Distance < 0 ? -45 : 45;
            // The distance's size is divided by an assumed speed of 0.41 per second at power 45,
            // so 1.0 gives about 2439 ms; a negative distance drives backward for as long.
            double ms = Math.Abs(drivedistance.Body.Distance) / 0.41 * 1000;
            // Both wheels get the same power so the robot moves straight; the int cast drops the
            // fraction, so 2439.02 ms becomes 2439.
            _srv1.Motor(power, power, (int)ms);
            drivedistance.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Exclusive on the generic port, so it never runs alongside other handlers there; on the
        /// main port it runs concurrently.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_driveDifferentialTwoWheelPort")]
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> DriveDifferentialTwoWheelAllStopHandler(drive.AllStop allstop)
        {
            _srv1.StopMotors();

            allstop.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }
    }
}
