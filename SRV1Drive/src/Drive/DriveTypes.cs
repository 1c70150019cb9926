/*
 * Declares the contract identifier, the state type, the main port set and the Get and Subscribe
 * message types used by the drive service. The state adds nothing to the generic two-wheel drive
 * state. The port set accepts the generic drive messages alongside its own Get, so handlers bound
 * to both ports can receive them here too.
 */
using System;
using AForgeNetController;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using drive = Microsoft.Robotics.Services.Drive.Proxy;

namespace SRV1.Drive
{
    public sealed class Contract
    {
        [DataMember]
        public const string Identifier = "http://schemas.teltatia.edu/2010/10/drive.html";
    }

    [DataContract]
    public class DriveState : drive.DriveDifferentialTwoWheelState
    {
    }

    /// <summary>
    /// Lookup and Drop use the DSS default message types.
    /// </summary>
    [ServicePort]
    public class DriveOperations : PortSet<
        DsspDefaultLookup, DsspDefaultDrop,
        Get, drive.Subscribe, drive.AllStop, drive.ReliableSubscribe,
        drive.EnableDrive, drive.RotateDegrees, drive.SetDrivePower,
        drive.SetDriveSpeed, drive.DriveDistance>
    {
    }

    /// <summary>
    /// Get replies with the service's own DriveState or a Fault.
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<DriveState, Fault>>
    {
        public Get()
        {
        }

        public Get(GetRequestType body)
            : base(body)
        {
        }

        public Get(GetRequestType body, PortSet<DriveState, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }

    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        public Subscribe()
        {
        }

        public Subscribe(SubscribeRequestType body)
            : base(body)
        {
        }

        public Subscribe(SubscribeRequestType body, PortSet<SubscribeResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
}
