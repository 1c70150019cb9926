/*
 * Converts the SRV1 drive and camera message and state types to and from their Proxy counterparts,
 * so the runtime can turn a value of one form into the other. Register hands each converter to
 * TransformBase, keyed by the type it reads. Proxy-side inputs go through AddProxyTransform and
 * the other side goes through AddSourceTransform. Every converter builds a new target object,
 * casts its untyped argument to the expected input type, and copies the fields across one by one.
 * Byte-array frames are copied into fresh arrays, so the two objects never share a frame buffer.
 */
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;

namespace Dss.Transforms.TransformSRV1
{
	/// <summary>
	/// Statically defined runtime transformations
	/// </summary>
	public class Transforms : TransformBase
	{
		/// <summary>
		/// The static constructor runs once, before any static member of the class is first used,
		/// so the table below is filled before any converter can be looked up.
		/// </summary>
		static Transforms()
		{
			Register();
		}

		/// <summary>
		/// Register all transformations in this class. This method is invoked
		/// automatically when this assembly is loaded but can be invoked earlier
		/// to force all transformation classes to be statically contstructed.
		/// </summary>
		public static void Register()
		{
			// The lines come in pairs, one for each direction of a type. The key passed in is
			// always the type the converter reads, not the one it returns. A new message type
			// needs both lines and both converter methods, or conversion works only one way.
			TransformBase.AddProxyTransform(typeof(SRV1.Drive.Proxy.DriveState), new Transform(SRV1_Drive_Proxy_DriveState_TO_SRV1_Drive_DriveState));
			TransformBase.AddSourceTransform(typeof(SRV1.Drive.DriveState), new Transform(SRV1_Drive_DriveState_TO_SRV1_Drive_Proxy_DriveState));
			TransformBase.AddProxyTransform(typeof(SRV1.Drive.Proxy.DriveMotorRequest), new Transform(SRV1_Drive_Proxy_DriveMotorRequest_TO_SRV1_Drive_DriveMotorRequest));
			TransformBase.AddSourceTransform(typeof(SRV1.Drive.DriveMotorRequest), new Transform(SRV1_Drive_DriveMotorRequest_TO_SRV1_Drive_Proxy_DriveMotorRequest));
			TransformBase.AddProxyTransform(typeof(SRV1.Drive.Proxy.DriveDistancePerSecondRequest), new Transform(SRV1_Drive_Proxy_DriveDistancePerSecondRequest_TO_SRV1_Drive_DriveDistancePerSecondRequest));
			TransformBase.AddSourceTransform(typeof(SRV1.Drive.DriveDistancePerSecondRequest), new Transform(SRV1_Drive_DriveDistancePerSecondRequest_TO_SRV1_Drive_Proxy_DriveDistancePerSecondRequest));
			TransformBase.AddProxyTransform(typeof(SRV1.Drive.Proxy.RotateDegreesRequest), new Transform(SRV1_Drive_Proxy_RotateDegreesRequest_TO_SRV1_Drive_RotateDegreesRequest));
			TransformBase.AddSourceTransform(typeof(SRV1.Drive.RotateDegreesRequest), new Transform(SRV1_Drive_RotateDegreesRequest_TO_SRV1_Drive_Proxy_RotateDegreesRequest));
			TransformBase.AddProxyTransform(typeof(SRV1.Camera.Proxy.SRV1State), new Transform(SRV1_Camera_Proxy_SRV1State_TO_SRV1_Camera_SRV1State));
			TransformBase.AddSourceTransform(typeof(SRV1.Camera.SRV1State), new Transform(SRV1_Camera_SRV1State_TO_SRV1_Camera_Proxy_SRV1State));
			TransformBase.AddProxyTransform(typeof(SRV1.Camera.Proxy.QueryFrameResponse), new Transform(SRV1_Camera_Proxy_QueryFrameResponse_TO_SRV1_Camera_QueryFrameResponse));
			TransformBase.AddSourceTransform(typeof(SRV1.Camera.QueryFrameResponse), new Transform(SRV1_Camera_QueryFrameResponse_TO_SRV1_Camera_Proxy_QueryFrameResponse));
			TransformBase.AddProxyTransform(typeof(SRV1.Camera.Proxy.QueryFrameRequest), new Transform(SRV1_Camera_Proxy_QueryFrameRequest_TO_SRV1_Camera_QueryFrameRequest));
			TransformBase.AddSourceTransform(typeof(SRV1.Camera.QueryFrameRequest), new Transform(SRV1_Camera_QueryFrameRequest_TO_SRV1_Camera_Proxy_QueryFrameRequest));
			TransformBase.AddProxyTransform(typeof(SRV1.Camera.Proxy.UpdateFrameRequest), new Transform(SRV1_Camera_Proxy_UpdateFrameRequest_TO_SRV1_Camera_UpdateFrameRequest));
			TransformBase.AddSourceTransform(typeof(SRV1.Camera.UpdateFrameRequest), new Transform(SRV1_Camera_UpdateFrameRequest_TO_SRV1_Camera_Proxy_UpdateFrameRequest));
		}
		/// <summary>
		/// Every converter follows the same pattern: it creates the target, casts the argument and
		/// copies the fields. An argument of the wrong type throws InvalidCastException at the
		/// cast. A null argument passes the cast but throws NullReferenceException at the first
		/// field read.
		/// </summary>
		public static object SRV1_Drive_Proxy_DriveState_TO_SRV1_Drive_DriveState(object transformFrom)
		{
			SRV1.Drive.DriveState transformTo = new SRV1.Drive.DriveState();
			SRV1.Drive.Proxy.DriveState transformFromTyped = (SRV1.Drive.Proxy.DriveState) transformFrom;
			// The drive state carries only the enabled flag, so this single copy is the whole
			// conversion.
			transformTo.IsEnabled = transformFromTyped.IsEnabled;
			return transformTo;
		}

		/// <summary>
		/// This is the reverse of the converter above and copies the same single flag.
		/// </summary>
		public static object SRV1_Drive_DriveState_TO_SRV1_Drive_Proxy_DriveState(object transformFrom)
		{
			SRV1.Drive.Proxy.DriveState transformTo = new SRV1.Drive.Proxy.DriveState();
			SRV1.Drive.DriveState transformFromTyped = (SRV1.Drive.DriveState) transformFrom;
			transformTo.IsEnabled = transformFromTyped.IsEnabled;
			return transformTo;
		}

		/// <summary>
		/// The left speed, right speed and duration are copied unchanged. The converter does no
		/// clamping or range check, so out-of-range speeds pass through as they are.
		/// </summary>
		public static object SRV1_Drive_Proxy_DriveMotorRequest_TO_SRV1_Drive_DriveMotorRequest(object transformFrom)
		{
			SRV1.Drive.DriveMotorRequest transformTo = new SRV1.Drive.DriveMotorRequest();
			SRV1.Drive.Proxy.DriveMotorRequest transformFromTyped = (SRV1.Drive.Proxy.DriveMotorRequest) transformFrom;
			transformTo.LeftSpeed = transformFromTyped.LeftSpeed;
			transformTo.RightSpeed = transformFromTyped.RightSpeed;
			transformTo.Duration = transformFromTyped.Duration;
			return transformTo;
		}

		/// <summary>
		/// This is the reverse of the motor request converter, with the same three fields and no
		/// changes to their values.
		/// </summary>
		public static object SRV1_Drive_DriveMotorRequest_TO_SRV1_Drive_Proxy_DriveMotorRequest(object transformFrom)
		{
			SRV1.Drive.Proxy.DriveMotorRequest transformTo = new SRV1.Drive.Proxy.DriveMotorRequest();
			SRV1.Drive.DriveMotorRequest transformFromTyped = (SRV1.Drive.DriveMotorRequest) transformFrom;
			transformTo.LeftSpeed = transformFromTyped.LeftSpeed;
			transformTo.RightSpeed = transformFromTyped.RightSpeed;
			transformTo.Duration = transformFromTyped.Duration;
			return transformTo;
		}

		/// <summary>
		/// The rate and duration are copied with no scaling or unit conversion, so both sides must
		/// read CmPerMilliSec in the same unit.
		/// </summary>
		public static object SRV1_Drive_Proxy_DriveDistancePerSecondRequest_TO_SRV1_Drive_DriveDistancePerSecondRequest(object transformFrom)
		{
			SRV1.Drive.DriveDistancePerSecondRequest transformTo = new SRV1.Drive.DriveDistancePerSecondRequest();
			SRV1.Drive.Proxy.DriveDistancePerSecondRequest transformFromTyped = (SRV1.Drive.Proxy.DriveDistancePerSecondRequest) transformFrom;
			transformTo.CmPerMilliSec = transformFromTyped.CmPerMilliSec;
			transformTo.Duration = transformFromTyped.Duration;
			return transformTo;
		}

		/// <summary>
		/// This is the reverse of the converter above and carries the same two fields unchanged.
		/// </summary>
		public static object SRV1_Drive_DriveDistancePerSecondRequest_TO_SRV1_Drive_Proxy_DriveDistancePerSecondRequest(object transformFrom)
		{
			SRV1.Drive.Proxy.DriveDistancePerSecondRequest transformTo = new SRV1.Drive.Proxy.DriveDistancePerSecondRequest();
			SRV1.Drive.DriveDistancePerSecondRequest transformFromTyped = (SRV1.Drive.DriveDistancePerSecondRequest) transformFrom;
			transformTo.CmPerMilliSec = transformFromTyped.CmPerMilliSec;
			transformTo.Duration = transformFromTyped.Duration;
			return transformTo;
		}

		/// <summary>
		/// The angle is copied as is and is not wrapped or limited to any range. For example, 720
		/// stays 720.
		/// </summary>
		public static object SRV1_Drive_Proxy_RotateDegreesRequest_TO_SRV1_Drive_RotateDegreesRequest(object transformFrom)
		{
			SRV1.Drive.RotateDegreesRequest transformTo = new SRV1.Drive.RotateDegreesRequest();
			SRV1.Drive.Proxy.RotateDegreesRequest transformFromTyped = (SRV1.Drive.Proxy.RotateDegreesRequest) transformFrom;
			transformTo.RotateDegrees = transformFromTyped.RotateDegrees;
			return transformTo;
		}

		/// <summary>
		/// This is the reverse of the rotate converter and copies the single angle field unchanged.
		/// </summary>
		public static object SRV1_Drive_RotateDegreesRequest_TO_SRV1_Drive_Proxy_RotateDegreesRequest(object transformFrom)
		{
			SRV1.Drive.Proxy.RotateDegreesRequest transformTo = new SRV1.Drive.Proxy.RotateDegreesRequest();
			SRV1.Drive.RotateDegreesRequest transformFromTyped = (SRV1.Drive.RotateDegreesRequest) transformFrom;
			transformTo.RotateDegrees = transformFromTyped.RotateDegrees;
			return transformTo;
		}

		/// <summary>
		/// The camera state holds a timestamp, a size and an optional raw frame. Only the frame
		/// needs special handling, because it is an array.
		/// </summary>
		public static object SRV1_Camera_Proxy_SRV1State_TO_SRV1_Camera_SRV1State(object transformFrom)
		{
			SRV1.Camera.SRV1State transformTo = new SRV1.Camera.SRV1State();
			SRV1.Camera.Proxy.SRV1State transformFromTyped = (SRV1.Camera.Proxy.SRV1State) transformFrom;

			transformTo.TimeStamp = transformFromTyped.TimeStamp;
			transformTo.Size = transformFromTyped.Size;
			// A fresh array of the same length receives the bytes. For example, a 1000-byte frame
			// yields a new 1000-byte array, and later writes to either array leave the other
			// untouched. ByteLength equals Length for a byte array, so BlockCopy copies every
			// element.
			if (transformFromTyped.Frame != null)
			{
				int length2= transformFromTyped.Frame.Length;
				byte[] tmp2= new byte[length2];
				System.Buffer.BlockCopy(transformFromTyped.Frame, 0, tmp2, 0, System.Buffer.ByteLength(transformFromTyped.Frame));
				transformTo.Frame = tmp2;
			}
			else
			{
				// A missing frame stays missing on the target instead of becoming an empty array.
				transformTo.Frame = null;
			}

			return transformTo;
		}

		public static object SRV1_Camera_SRV1State_TO_SRV1_Camera_Proxy_SRV1State(object transformFrom)
		{
			SRV1.Camera.Proxy.SRV1State transformTo = new SRV1.Camera.Proxy.SRV1State();
			SRV1.Camera.SRV1State transformFromTyped = (SRV1.Camera.SRV1State) transformFrom;

			transformTo.TimeStamp = transformFromTyped.TimeStamp;
			transformTo.Size = transformFromTyped.Size;
			// The frame is read once into a local, and the null check and copy both use that
			// local.
			byte[] tmp4= transformFromTyped.Frame;
			// Unlike the opposite direction, there is no else branch here. When the source frame
			// is null, the target keeps whatever Frame value its constructor gave it.
			if (tmp4 != null)
			{
				int length3= tmp4.Length;
				byte[] tmp5= new byte[length3];
				System.Buffer.BlockCopy(tmp4, 0, tmp5, 0, System.Buffer.ByteLength(tmp4));
				transformTo.Frame = tmp5;
			}

			return transformTo;
		}

		/// <summary>
		/// The frame response is converted like the camera state, plus one extra field, the format.
		/// </summary>
		public static object SRV1_Camera_Proxy_QueryFrameResponse_TO_SRV1_Camera_QueryFrameResponse(object transformFrom)
		{
			SRV1.Camera.QueryFrameResponse transformTo = new SRV1.Camera.QueryFrameResponse();
			SRV1.Camera.Proxy.QueryFrameResponse transformFromTyped = (SRV1.Camera.Proxy.QueryFrameResponse) transformFrom;

			transformTo.TimeStamp = transformFromTyped.TimeStamp;
			transformTo.Size = transformFromTyped.Size;
			// The same rule applies here: a non-null frame becomes an independent copy of equal
			// length, and a null frame stays null.
			if (transformFromTyped.Frame != null)
			{
				int length5= transformFromTyped.Frame.Length;
				byte[] tmp8= new byte[length5];
				System.Buffer.BlockCopy(transformFromTyped.Frame, 0, tmp8, 0, System.Buffer.ByteLength(transformFromTyped.Frame));
				transformTo.Frame = tmp8;
			}
			else
			{
				transformTo.Frame = null;
			}
			// Format is a separate field and does not depend on the frame, so it is copied whether
			// or not a frame is present.
			transformTo.Format = transformFromTyped.Format;

			return transformTo;
		}

		/// <summary>
		/// This is the reverse of the response converter. As in the state converter, a null frame
		/// leaves the target's Frame as its constructor set it.
		/// </summary>
		public static object SRV1_Camera_QueryFrameResponse_TO_SRV1_Camera_Proxy_QueryFrameResponse(object transformFrom)
		{
			SRV1.Camera.Proxy.QueryFrameResponse transformTo = new SRV1.Camera.Proxy.QueryFrameResponse();
			SRV1.Camera.QueryFrameResponse transformFromTyped = (SRV1.Camera.QueryFrameResponse) transformFrom;

			transformTo.TimeStamp = transformFromTyped.TimeStamp;
			transformTo.Size = transformFromTyped.Size;
			byte[] tmp10= transformFromTyped.Frame;
			if (tmp10 != null)
			{
				int length6= tmp10.Length;
				// The byte copy gives the proxy response its own buffer, so changing the returned
				// frame cannot alter the frame of the source response.
				byte[] tmp11= new byte[length6];
				System.Buffer.BlockCopy(tmp10, 0, tmp11, 0, System.Buffer.ByteLength(tmp10));
				transformTo.Frame = tmp11;
			}
			transformTo.Format = transformFromTyped.Format;

			return transformTo;
		}

		/// <summary>
		/// A frame request carries no image data, only the wanted size, the format and the
		/// timestamp, so a plain field copy is enough.
		/// </summary>
		public static object SRV1_Camera_Proxy_QueryFrameRequest_TO_SRV1_Camera_QueryFrameRequest(object transformFrom)
		{
			SRV1.Camera.QueryFrameRequest transformTo = new SRV1.Camera.QueryFrameRequest();
			SRV1.Camera.Proxy.QueryFrameRequest transformFromTyped = (SRV1.Camera.Proxy.QueryFrameRequest) transformFrom;
			transformTo.Size = transformFromTyped.Size;
			transformTo.Format = transformFromTyped.Format;
			transformTo.TimeStamp = transformFromTyped.TimeStamp;
			return transformTo;
		}

		/// <summary>
		/// This is the reverse of the request converter and copies the same three fields.
		/// </summary>
		public static object SRV1_Camera_QueryFrameRequest_TO_SRV1_Camera_Proxy_QueryFrameRequest(object transformFrom)
		{
			SRV1.Camera.Proxy.QueryFrameRequest transformTo = new SRV1.Camera.Proxy.QueryFrameRequest();
			SRV1.Camera.QueryFrameRequest transformFromTyped = (SRV1.Camera.QueryFrameRequest) transformFrom;
			transformTo.Size = transformFromTyped.Size;
			transformTo.Format = transformFromTyped.Format;
			transformTo.TimeStamp = transformFromTyped.TimeStamp;
			return transformTo;
		}

		/// <summary>
		/// The update request carries only a timestamp, so that one field is the whole conversion.
		/// </summary>
		public static object SRV1_Camera_Proxy_UpdateFrameRequest_TO_SRV1_Camera_UpdateFrameRequest(object transformFrom)
		{
			SRV1.Camera.UpdateFrameRequest transformTo = new SRV1.Camera.UpdateFrameRequest();
			SRV1.Camera.Proxy.UpdateFrameRequest transformFromTyped = (SRV1.Camera.Proxy.UpdateFrameRequest) transformFrom;
			transformTo.TimeStamp = transformFromTyped.TimeStamp;
			return transformTo;
		}

		/// <summary>
		/// This is the last reverse converter. It matches the Proxy UpdateFrameRequest entry
		/// registered last in Register.
		/// </summary>
		public static object SRV1_Camera_UpdateFrameRequest_TO_SRV1_Camera_Proxy_UpdateFrameRequest(object transformFrom)
		{
			SRV1.Camera.Proxy.UpdateFrameRequest transformTo = new SRV1.Camera.Proxy.UpdateFrameRequest();
			SRV1.Camera.UpdateFrameRequest transformFromTyped = (SRV1.Camera.UpdateFrameRequest) transformFrom;
			transformTo.TimeStamp = transformFromTyped.TimeStamp;
			return transformTo;
		}
	}
}
