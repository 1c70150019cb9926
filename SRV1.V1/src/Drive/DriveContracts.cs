/*
 * Defines the contract identifier and data contracts for the drive service: its enabled flag and
 * the request bodies for the rotate, motor and distance-per-second operations.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace SRV1.Drive
{
    public sealed class Contract
    {
        /// <summary>
        /// Names the service's own contract, which DriveService serves alongside the generic drive
        /// contract.
        /// </summary>
        [DataMember] public const string Identifier = "http://schemas.robotlab.example/2010/10/drive.html";
    }

    /// <summary>
    /// DriveState
    /// </summary>
    [DataContract]
    public class DriveState
    {
        /// <summary>
        /// Starts as false, because that is the default for bool.
        /// </summary>
        private bool _isEnabled;

        [DataMember]
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
    }

    /// <summary>
    /// Rotate degrees of the robot
    /// </summary>
    [DataContract]
    public class RotateDegreesRequest
    {
        private int _rotateDegrees;

        [DataMember]
        public int RotateDegrees
        {
            get { return _rotateDegrees; }
            set { _rotateDegrees = value; }
        }
    }

    /// <summary>
    /// set motor speed
    /// </summary>
    [DataContract]
    public class DriveMotorRequest
    {
        /// <summary>
        /// DriveMotorHandler passes these three values to the controller unchanged; Duration uses
        /// the same milliseconds that the other handlers compute.
        /// </summary>
        private int _leftSpeed;
        private int _rightSpeed;
        private int _duration;

        [DataMember]
        public int LeftSpeed 
        {
            get { return _leftSpeed; }
            set { _leftSpeed = value; }
        }

        [DataMember]
        public int RightSpeed 
        {
            get { return _rightSpeed; }
            set { _rightSpeed = value; }
        }

        [DataMember]
        public int Duration 
        {
            get { return _duration; }
            set { _duration = value; }
        }

    }

    [DataContract]
    public class DriveDistancePerSecondRequest
    {
        private int _duration;
        /// <summary>
        /// DriveDistancePerSecondHandler multiplies this by 45 and divides by 41 in integers to get
        /// one motor power for both wheels, and passes Duration through unchanged.
        /// </summary>
        private int _cmPerMilliSec;

        [DataMember]
        public int CmPerMilliSec
        {
            get { return _cmPerMilliSec; }
            set { _cmPerMilliSec = value; }
        }

        [DataMember]
        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
    }
}
