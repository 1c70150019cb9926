/*
 * Declares the port that clients post drive requests to. It combines the standard drive proxy
 * operations with local Submit messages, each of which answers on a port carrying either a default
 * success response or a SOAP fault.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using SM=Microsoft.Dss.ServiceModel.Dssp;
using drive=Microsoft.Robotics.Services.Drive.Proxy;

using AForge.Robotics.Surveyor;

namespace SRV1.Drive
{
	/// <summary>
	/// The port routes each posted message by its type, so every operation type listed here must be
	/// distinct.
	/// </summary>
	[ServicePort]
	public class DriveOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, 
		Get,
		drive.Subscribe,
		drive.AllStop,
		drive.EnableDrive,
		drive.RotateDegrees,
		drive.SetDriveSpeed,
		drive.DriveDistance,
		drive.Update,
		drive.SetDrivePower,
		DriveMotor, DriveDistancePerSecond
		>
	{
	}

	public class Get : SM.Get<SM.GetRequestType, PortSet<DriveState, W3C.Soap.Fault>> {
		public Get() { }
		public Get(SM.GetRequestType body) : base(body) { }
	}

	/// <summary>
	/// The parameterless constructor creates the message without a body, and the other constructor
	/// attaches the request body.
	/// </summary>
	public class DriveMotor : SM.Submit<DriveMotorRequest, PortSet<SM.DefaultSubmitResponseType, W3C.Soap.Fault>> {
		public DriveMotor() { }
		public DriveMotor(DriveMotorRequest body) : base(body) { }
	}

	public class DriveDistancePerSecond : SM.Submit<DriveDistancePerSecondRequest, PortSet<SM.DefaultSubmitResponseType, W3C.Soap.Fault>> {
		public DriveDistancePerSecond() { }
		public DriveDistancePerSecond(DriveDistancePerSecondRequest body) : base(body) { }
	}

	public class RotateDegrees : SM.Submit<RotateDegreesRequest, PortSet<SM.DefaultSubmitResponseType, W3C.Soap.Fault>> {
		public RotateDegrees() { }
		public RotateDegrees(RotateDegreesRequest body) : base(body) { }
	}
}
