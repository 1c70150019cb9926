/*
 * Stand-in for the MRDS runtime: the generic Drive, Motor and WebCam contracts (proxy side) as the
 * project's code uses them.
 */
using System;
using System.Drawing;
using System.IO;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Robotics.Services.Motor.Proxy
{
    /// <summary>
    /// Only Radius is carried here; the library's wheeled motor state has further members, which
    /// this stub leaves out and CopyTo does not copy.
    /// </summary>
    [DataContract]
    public class WheeledMotorState : IDssSerializable, ICloneable
    {
        [DataMember] public double Radius;

        public virtual void CopyTo(IDssSerializable target) { ((WheeledMotorState)target).Radius = Radius; }

        public virtual object Clone()
        {
            WheeledMotorState clone = new WheeledMotorState();
            CopyTo(clone);
            return clone;
        }
    }
}

namespace Microsoft.Robotics.Services.Drive.Proxy
{
    using Microsoft.Robotics.Services.Motor.Proxy;

    public sealed class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/robotics/2006/05/drive.html";
    }

    public enum DriveStage { InitialRequest, Started, Completed, Canceled }

    public enum DriveRequestOperation { NotSpecified, SetDrivePower, SetDriveSpeed, DriveDistance, RotateDegrees, AllStop }

    [DataContract]
    public class DriveDifferentialTwoWheelState : IDssSerializable, ICloneable
    {
        [DataMember] public DateTime TimeStamp { get; set; }
        [DataMember] public WheeledMotorState LeftWheel { get; set; }
        [DataMember] public WheeledMotorState RightWheel { get; set; }
        [DataMember] public double DistanceBetweenWheels { get; set; }
        [DataMember] public bool IsEnabled { get; set; }
        [DataMember] public DriveStage DriveDistanceStage { get; set; }
        [DataMember] public DriveStage RotateDegreesStage { get; set; }
        [DataMember] public DriveRequestOperation DriveState { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            DriveDifferentialTwoWheelState to = (DriveDifferentialTwoWheelState)target;
            to.TimeStamp = TimeStamp;
            to.LeftWheel = LeftWheel == null ? null : (WheeledMotorState)LeftWheel.Clone();
            to.RightWheel = RightWheel == null ? null : (WheeledMotorState)RightWheel.Clone();
            to.DistanceBetweenWheels = DistanceBetweenWheels;
            to.IsEnabled = IsEnabled;
            to.DriveDistanceStage = DriveDistanceStage;
            to.RotateDegreesStage = RotateDegreesStage;
            to.DriveState = DriveState;
        }

        public virtual object Clone()
        {
            DriveDifferentialTwoWheelState clone = new DriveDifferentialTwoWheelState();
            CopyTo(clone);
            return clone;
        }
    }

    [DataContract]
    public class RotateDegreesRequest
    {
        [DataMember] public double Degrees { get; set; }
        [DataMember] public double Power { get; set; }
        public RotateDegreesRequest() { }
        public RotateDegreesRequest(double degrees, double power) { Degrees = degrees; Power = power; }
    }

    [DataContract]
    public class DriveDistanceRequest
    {
        [DataMember] public double Distance { get; set; }
        [DataMember] public double Power { get; set; }
        public DriveDistanceRequest() { }
        public DriveDistanceRequest(double distance, double power) { Distance = distance; Power = power; }
    }

    [DataContract]
    public class SetDrivePowerRequest
    {
        [DataMember] public double LeftWheelPower { get; set; }
        [DataMember] public double RightWheelPower { get; set; }
        public SetDrivePowerRequest() { }
        public SetDrivePowerRequest(double left, double right) { LeftWheelPower = left; RightWheelPower = right; }
    }

    [DataContract]
    public class SetDriveSpeedRequest
    {
        [DataMember] public double LeftWheelSpeed { get; set; }
        [DataMember] public double RightWheelSpeed { get; set; }
        public SetDriveSpeedRequest() { }
        public SetDriveSpeedRequest(double left, double right) { LeftWheelSpeed = left; RightWheelSpeed = right; }
    }

    [DataContract]
    public class EnableDriveRequest
    {
        [DataMember] public bool Enable { get; set; }
        public EnableDriveRequest() { }
        public EnableDriveRequest(bool enable) { Enable = enable; }
    }

    [DataContract] public class AllStopRequest { }

    public class Get : Get<GetRequestType, PortSet<DriveDifferentialTwoWheelState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
    }

    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        public Subscribe() { }
        public Subscribe(SubscribeRequestType body) : base(body) { }
    }

    public class ReliableSubscribe : Subscribe<ReliableSubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        public ReliableSubscribe() { }
        public ReliableSubscribe(ReliableSubscribeRequestType body) : base(body) { }
    }

    public class Update : Update<DriveDifferentialTwoWheelState, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public Update() { }
        public Update(DriveDifferentialTwoWheelState body) : base(body) { }
    }

    public class EnableDrive : Update<EnableDriveRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public EnableDrive() { }
        public EnableDrive(EnableDriveRequest body) : base(body) { }
    }

    public class SetDrivePower : Update<SetDrivePowerRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetDrivePower() { }
        public SetDrivePower(SetDrivePowerRequest body) : base(body) { }
    }

    public class SetDriveSpeed : Update<SetDriveSpeedRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetDriveSpeed() { }
        public SetDriveSpeed(SetDriveSpeedRequest body) : base(body) { }
    }

    public class RotateDegrees : Update<RotateDegreesRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public RotateDegrees() { }
        public RotateDegrees(RotateDegreesRequest body) : base(body) { }
    }

    public class DriveDistance : Update<DriveDistanceRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public DriveDistance() { }
        public DriveDistance(DriveDistanceRequest body) : base(body) { }
    }

    public class AllStop : Update<AllStopRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public AllStop() { }
        public AllStop(AllStopRequest body) : base(body) { }
    }

    /// <summary>
    /// Helper methods exist here only for RotateDegrees and DriveDistance. The library's generated
    /// port set offers a helper for each of its operations, so other operations must be built and
    /// posted by hand against this stub.
    /// </summary>
    public class DriveOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Subscribe, ReliableSubscribe, Update,
        EnableDrive, SetDrivePower, SetDriveSpeed, RotateDegrees, DriveDistance, AllStop>
    {
        public virtual PortSet<DefaultUpdateResponseType, Fault> RotateDegrees(RotateDegreesRequest body)
        {
            RotateDegrees op = new RotateDegrees(body);
            Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<DefaultUpdateResponseType, Fault> DriveDistance(DriveDistanceRequest body)
        {
            DriveDistance op = new DriveDistance(body);
            Post(op);
            return op.ResponsePort;
        }
    }
}

namespace Microsoft.Robotics.Services.WebCam.Proxy
{
    public sealed class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/robotics/2006/05/webcamservice.html";
    }

    [DataContract]
    public class Pose
    {
        [DataMember] public double X, Y, Z, Heading;
    }

    [DataContract]
    public class WebCamState : IDssSerializable, ICloneable
    {
        [DataMember] public string CameraDeviceName { get; set; }
        [DataMember] public Pose Pose { get; set; }
        [DataMember] public Size ImageSize { get; set; }
        [DataMember] public double ViewAngle { get; set; }
        [DataMember] public int Quality { get; set; }
        [DataMember] public DateTime LastFrameUpdate { get; set; }

        public virtual void CopyTo(IDssSerializable target)
        {
            WebCamState to = (WebCamState)target;
            to.CameraDeviceName = CameraDeviceName;
            to.Pose = Pose;
            to.ImageSize = ImageSize;
            to.ViewAngle = ViewAngle;
            to.Quality = Quality;
            to.LastFrameUpdate = LastFrameUpdate;
        }

        public virtual object Clone()
        {
            WebCamState clone = new WebCamState();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// Pose is neither written here nor read back in Deserialize, so a round trip leaves it as
        /// it was, unlike the generated proxies, which serialize every data member.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(CameraDeviceName ?? "");
            writer.Write(ImageSize.Width);
            writer.Write(ImageSize.Height);
            writer.Write(ViewAngle);
            writer.Write(Quality);
            writer.Write(LastFrameUpdate.ToBinary());
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            CameraDeviceName = reader.ReadString();
            ImageSize = new Size(reader.ReadInt32(), reader.ReadInt32());
            ViewAngle = reader.ReadDouble();
            Quality = reader.ReadInt32();
            LastFrameUpdate = DateTime.FromBinary(reader.ReadInt64());
            return this;
        }
    }

    [DataContract]
    public class QueryFrameRequest
    {
        [DataMember] public Guid Format { get; set; }
        [DataMember] public Size Size { get; set; }
    }

    [DataContract]
    public class QueryFrameResponse
    {
        [DataMember] public byte[] Frame { get; set; }
        [DataMember] public Size Size { get; set; }
        [DataMember] public Guid Format { get; set; }
        [DataMember] public DateTime TimeStamp { get; set; }
    }

    [DataContract]
    public class UpdateFrameRequest
    {
        [DataMember] public DateTime TimeStamp { get; set; }
        public UpdateFrameRequest() { }
        public UpdateFrameRequest(DateTime timeStamp) { TimeStamp = timeStamp; }
    }

    public class Get : Get<GetRequestType, PortSet<WebCamState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
    }

    public class Replace : Replace<WebCamState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
        public Replace(WebCamState body) : base(body) { }
    }

    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        public Subscribe() { }
        public Subscribe(SubscribeRequestType body) : base(body) { }
    }

    public class QueryFrame : Query<QueryFrameRequest, PortSet<QueryFrameResponse, Fault>>
    {
        public QueryFrame() { }
        public QueryFrame(QueryFrameRequest body) : base(body) { }
    }

    public class UpdateFrame : Update<UpdateFrameRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public UpdateFrame() { }
        public UpdateFrame(UpdateFrameRequest body) : base(body) { }
    }

    public class WebCamOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, Subscribe, QueryFrame, UpdateFrame>
    {
        public virtual PortSet<QueryFrameResponse, Fault> QueryFrame()
        {
            QueryFrame op = new QueryFrame(new QueryFrameRequest());
            Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort)
        {
            Subscribe op = new Subscribe(new SubscribeRequestType());
            op.NotificationPort = notificationPort;
            Post(op);
            return op.ResponsePort;
        }
    }
}
