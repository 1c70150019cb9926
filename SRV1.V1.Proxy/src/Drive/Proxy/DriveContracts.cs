/*
 * Defines the messages a client uses to talk to a drive service. DriveState carries one enabled
 * flag, and three request bodies carry integer speed, duration and rotation values. The operation
 * types pair a request body with the port its reply arrives on. Each of the four body types copies
 * itself field by field in CopyTo, builds Clone on CopyTo, and writes or reads its fields on a
 * binary stream in one fixed order. Get answers with a DriveState or a SOAP fault, while
 * DriveMotor and DriveDistancePerSecond are submits that answer with a default submit response or
 * a fault. No values are range-checked here, so any int passes through.
 */
namespace SRV1.Drive.Proxy {
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;
    using Microsoft.Ccr.Core;
    
    
    /// <summary>
    /// State returned by Get. The XML root and data contract attributes use the same namespace as
    /// the other types, so XML and DSS serialization name it consistently.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.robotlab.example/2010/10/drive.html", ElementName="DriveState")]
    [DataContractAttribute(Namespace="http://schemas.robotlab.example/2010/10/drive.html")]
    public class DriveState : IDssSerializable, System.ICloneable {
        
        /// <summary>
        /// Defaults to false, so a freshly constructed DriveState reports disabled until IsEnabled
        /// is set.
        /// </summary>
        private bool _IsEnabled;
        
        [DataMemberAttribute(Order=-1)]
        public bool IsEnabled {
            get {
                return this._IsEnabled;
            }
            set {
                this._IsEnabled = value;
            }
        }
        
        /// <summary>
        /// Casts before copying, so a target that is not a DriveState throws InvalidCastException.
        /// A null target passes the cast and then throws NullReferenceException on the assignment.
        /// The source is left unchanged.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target) {
            DriveState typedTarget = ((DriveState)(target));
            typedTarget._IsEnabled = this._IsEnabled;
        }
        
        /// <summary>
        /// Clone relies on CopyTo, so a field added to the class but not to CopyTo is silently lost
        /// in every clone.
        /// </summary>
        public virtual object Clone() {
            DriveState newCopy = new DriveState();
            this.CopyTo(newCopy);
            return newCopy;
        }
        
        /// <summary>
        /// BinaryWriter writes a bool as a single byte, and Deserialize must read exactly that one
        /// byte back.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer) {
            writer.Write(_IsEnabled);
        }
        
        /// <summary>
        /// Fills this instance in place and returns it rather than a new object. If the stream is
        /// already exhausted, ReadBoolean throws EndOfStreamException.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader) {
            this._IsEnabled = reader.ReadBoolean();
            return this;
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.robotlab.example/2010/10/drive.html", ElementName="DriveMotorRequest")]
    [DataContractAttribute(Namespace="http://schemas.robotlab.example/2010/10/drive.html")]
    public class DriveMotorRequest : IDssSerializable, System.ICloneable {
        
        private int _LeftSpeed;
        
        private int _RightSpeed;
        
        private int _Duration;
        
        [DataMemberAttribute(Order=-1)]
        public int LeftSpeed {
            get {
                return this._LeftSpeed;
            }
            set {
                this._LeftSpeed = value;
            }
        }
        
        [DataMemberAttribute(Order=-1)]
        public int RightSpeed {
            get {
                return this._RightSpeed;
            }
            set {
                this._RightSpeed = value;
            }
        }
        
        [DataMemberAttribute(Order=-1)]
        public int Duration {
            get {
                return this._Duration;
            }
            set {
                this._Duration = value;
            }
        }
        
        /// <summary>
        /// Same cast and null rules as DriveState.CopyTo, and it overwrites all three target
        /// fields.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target) {
            DriveMotorRequest typedTarget = ((DriveMotorRequest)(target));
            typedTarget._LeftSpeed = this._LeftSpeed;
            typedTarget._RightSpeed = this._RightSpeed;
            typedTarget._Duration = this._Duration;
        }
        
        public virtual object Clone() {
            DriveMotorRequest newCopy = new DriveMotorRequest();
            this.CopyTo(newCopy);
            return newCopy;
        }
        
        /// <summary>
        /// Writes LeftSpeed, RightSpeed, then Duration, each as four little-endian bytes. For
        /// example, LeftSpeed 100 is written as 64 00 00 00. Deserialize must keep this order, or
        /// the left and right speeds swap on the receiving side.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer) {
            writer.Write(_LeftSpeed);
            writer.Write(_RightSpeed);
            writer.Write(_Duration);
        }
        
        /// <summary>
        /// Reads back in the exact order Serialize wrote the fields, overwriting this instance and
        /// returning it.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader) {
            this._LeftSpeed = reader.ReadInt32();
            this._RightSpeed = reader.ReadInt32();
            this._Duration = reader.ReadInt32();
            return this;
        }
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.robotlab.example/2010/10/drive.html", ElementName="DriveDistancePerSecondRequest")]
    [DataContractAttribute(Namespace="http://schemas.robotlab.example/2010/10/drive.html")]
    public class DriveDistancePerSecondRequest : IDssSerializable, System.ICloneable {
        
        private int _CmPerMilliSec;
        
        private int _Duration;
        
        [DataMemberAttribute(Order=-1)]
        public int CmPerMilliSec {
            get {
                return this._CmPerMilliSec;
            }
            set {
                this._CmPerMilliSec = value;
            }
        }
        
        [DataMemberAttribute(Order=-1)]
        public int Duration {
            get {
                return this._Duration;
            }
            set {
                this._Duration = value;
            }
        }
        
        /// <summary>
        /// Throws on a target of another type, like the other CopyTo methods.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target) {
            DriveDistancePerSecondRequest typedTarget = ((DriveDistancePerSecondRequest)(target));
            typedTarget._CmPerMilliSec = this._CmPerMilliSec;
            typedTarget._Duration = this._Duration;
        }
        
        public virtual object Clone() {
            DriveDistancePerSecondRequest newCopy = new DriveDistancePerSecondRequest();
            this.CopyTo(newCopy);
            return newCopy;
        }
        
        /// <summary>
        /// The field order here must match Deserialize below.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer) {
            writer.Write(_CmPerMilliSec);
            writer.Write(_Duration);
        }
        
        public virtual object Deserialize(BinaryReader reader) {
            this._CmPerMilliSec = reader.ReadInt32();
            this._Duration = reader.ReadInt32();
            return this;
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.robotlab.example/2010/10/drive.html", ElementName="RotateDegreesRequest")]
    [DataContractAttribute(Namespace="http://schemas.robotlab.example/2010/10/drive.html")]
    public class RotateDegreesRequest : IDssSerializable, System.ICloneable {
        
        private int _RotateDegrees;
        
        [DataMemberAttribute(Order=-1)]
        public int RotateDegrees {
            get {
                return this._RotateDegrees;
            }
            set {
                this._RotateDegrees = value;
            }
        }
        
        public virtual void CopyTo(IDssSerializable target) {
            RotateDegreesRequest typedTarget = ((RotateDegreesRequest)(target));
            typedTarget._RotateDegrees = this._RotateDegrees;
        }
        
        public virtual object Clone() {
            RotateDegreesRequest newCopy = new RotateDegreesRequest();
            this.CopyTo(newCopy);
            return newCopy;
        }
        
        /// <summary>
        /// Four little-endian bytes, read back by ReadInt32 in Deserialize.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer) {
            writer.Write(_RotateDegrees);
        }
        
        public virtual object Deserialize(BinaryReader reader) {
            this._RotateDegrees = reader.ReadInt32();
            return this;
        }
    }
    
    /// <summary>
    /// IncludeInSchema=false keeps this operation wrapper out of generated XML schemas. It only
    /// binds GetRequestType to a response port that receives either a DriveState or a Fault.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Get : Get<GetRequestType, PortSet<DriveState, W3C.Soap.Fault>> {
        
        public Get() {
        }
        
        public Get(GetRequestType body) : 
                base(body) {
        }
        
        /// <summary>
        /// Lets the caller supply the response port, for example one it is already receiving on.
        /// The shorter overloads leave port creation to the base class.
        /// </summary>
        public Get(GetRequestType body, PortSet<DriveState, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// Submit operation carrying a DriveMotorRequest. Success arrives as DefaultSubmitResponseType
    /// on the response port and failure as a Fault.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class DriveMotor : Submit<DriveMotorRequest, PortSet<DefaultSubmitResponseType, W3C.Soap.Fault>> {
        
        public DriveMotor() {
        }
        
        public DriveMotor(DriveMotorRequest body) : 
                base(body) {
        }
        
        /// <summary>
        /// Passes a caller-supplied port through to the base, so the reply is posted there.
        /// </summary>
        public DriveMotor(DriveMotorRequest body, PortSet<DefaultSubmitResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// Submit operation carrying a DriveDistancePerSecondRequest, with the same success-or-fault
    /// response port shape as DriveMotor.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class DriveDistancePerSecond : Submit<DriveDistancePerSecondRequest, PortSet<DefaultSubmitResponseType, W3C.Soap.Fault>> {
        
        public DriveDistancePerSecond() {
        }
        
        public DriveDistancePerSecond(DriveDistancePerSecondRequest body) : 
                base(body) {
        }
        
        /// <summary>
        /// Same as DriveMotor's port overload: the reply goes to the port given here.
        /// </summary>
        public DriveDistancePerSecond(DriveDistancePerSecondRequest body, PortSet<DefaultSubmitResponseType, W3C.Soap.Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
}
