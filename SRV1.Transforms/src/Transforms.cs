/*
 * Converts SRV1 drive and camera state objects between their service types and their proxy types
 * so the DSS transform framework can move them between the two forms. The static constructor calls
 * Register, which gives TransformBase four converter delegates: two turn proxy instances into
 * service instances and two go the other way. Each converter casts its object argument to the type
 * it expects, builds a new target and copies the fields across one at a time. Wheel states are
 * rebuilt through CopyTo, while camera fields are assigned directly.
 */
using System;
using SRV1.Drive;
using System.Collections.Generic;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.Core.Attributes;
using proxy=SRV1.Drive.Proxy;
using SRV1.Camera;
using SRV1.Camera.Proxy;

namespace Dss.Transforms.TransformSRV1
{
    public class Transforms : TransformBase
    {
        /// <summary>
        /// Runs once before the class is first used, so the converters are registered without
        /// anyone calling Register explicitly.
        /// </summary>
        static Transforms()
        {
            Register();
        }
        
        /// <summary>
        /// Each call pairs a type with the delegate that converts from it: AddProxyTransform is
        /// keyed on a proxy type and AddSourceTransform on a service type.
        /// </summary>
        public static void Register()
        {
            //Transform from proxy
            AddProxyTransform(typeof(proxy.DriveState),
                              new Transform(SRV1_Drive_Proxy_DriveState_TO_SRV1_Drive_DriveState));
            //Transform to proxy
            AddSourceTransform(typeof(DriveState),
                new Transform(SRV1_Drive_DriveState_TO_SRV1_Drive_Proxy_DriveState));
            //Transform from proxy
            AddProxyTransform(typeof(SRV1.Camera.Proxy.SRV1State),
                              new Transform(SRV1_Camera_Proxy_SRV1State_TO_SRV1_Camera_SRV1State));
            //Transform to proxy
            AddSourceTransform(typeof(SRV1.Camera.SRV1State),
                new Transform(SRV1_Camera_SRV1State_TO_SRV1_Camera_Proxy_SRV1State));
        }

        /// <summary>
        /// The cast throws InvalidCastException if the framework passes anything other than a proxy
        /// DriveState.
        /// </summary>
        public static object SRV1_Drive_Proxy_DriveState_TO_SRV1_Drive_DriveState(object transformFrom)
        {
            SRV1.Drive.DriveState source = new DriveState();
            proxy.DriveState from = (proxy.DriveState)transformFrom;
            source.TimeStamp = from.TimeStamp;
            // A non-null wheel is copied into a new WheeledMotorState, so the result holds its own
            // wheel object rather than the proxy's; a null wheel stays null.
            if (from.LeftWheel != null)
            {
                source.LeftWheel = new Microsoft.Robotics.Services.Motor.Proxy.WheeledMotorState();
                from.LeftWheel.CopyTo(source.LeftWheel);
            }
            else
            {
                source.LeftWheel = null;
            }
            if (from.RightWheel != null)
            {
                source.RightWheel = new Microsoft.Robotics.Services.Motor.Proxy.WheeledMotorState();
                from.RightWheel.CopyTo(source.RightWheel);
            }
            else
            {
                source.RightWheel = null;
            }
            source.DistanceBetweenWheels = from.DistanceBetweenWheels;
            source.IsEnabled = from.IsEnabled;
            source.DriveDistanceStage = from.DriveDistanceStage;
            source.RotateDegreesStage = from.RotateDegreesStage;
            source.DriveState = from.DriveState;
            return source;
        }

        /// <summary>
        /// The reverse of the proxy-to-service converter, with one difference: a null wheel has no
        /// else branch, so the proxy's wheel keeps whatever value its constructor gave it.
        /// </summary>
        public static object SRV1_Drive_DriveState_TO_SRV1_Drive_Proxy_DriveState(object transformFrom)
        {
            SRV1.Drive.Proxy.DriveState _return = new proxy.DriveState();
            DriveState from = (DriveState)transformFrom;
            _return.TimeStamp = from.TimeStamp;
            // Both state types use the motor proxy's WheeledMotorState for their wheels, so the
            // same type is copied on both sides.
            Microsoft.Robotics.Services.Motor.Proxy.WheeledMotorState leftWheel = from.LeftWheel;
            Microsoft.Robotics.Services.Motor.Proxy.WheeledMotorState left;
            if(leftWheel != null)
            {
                left = 
                    new Microsoft.Robotics.Services.Motor.Proxy.WheeledMotorState();
                leftWheel.CopyTo(left);
                _return.LeftWheel = left;
            }
            Microsoft.Robotics.Services.Motor.Proxy.WheeledMotorState rightWheel = from.RightWheel;
            if(rightWheel != null)
            {
                Microsoft.Robotics.Services.Motor.Proxy.WheeledMotorState right = 
                    new Microsoft.Robotics.Services.Motor.Proxy.WheeledMotorState();
                rightWheel.CopyTo(right);
                _return.RightWheel = right;
            }
            _return.DistanceBetweenWheels = from.DistanceBetweenWheels;
            _return.IsEnabled = from.IsEnabled;
            _return.DriveDistanceStage = from.DriveDistanceStage;
            _return.RotateDegreesStage = from.RotateDegreesStage;
            _return.DriveState = from.DriveState;
            return _return;
        }
        /// <summary>
        /// Camera fields are assigned as they stand; unlike the wheels, no nested object is
        /// rebuilt.
        /// </summary>
        public static object SRV1_Camera_Proxy_SRV1State_TO_SRV1_Camera_SRV1State(object transformFrom)
        {
            SRV1.Camera.SRV1State source = new SRV1.Camera.SRV1State();
            SRV1.Camera.Proxy.SRV1State from = (SRV1.Camera.Proxy.SRV1State)transformFrom;
            source.CameraDeviceName = from.CameraDeviceName;
            source.Pose = from.Pose;
            source.ImageSize = from.ImageSize;
            source.ViewAngle = from.ViewAngle;
            source.Quality = from.Quality;
            source.LastFrameUpdate = from.LastFrameUpdate;
            return source;
        }

        /// <summary>
        /// Mirrors the proxy-to-service camera converter field by field, and a wrong input type
        /// makes the cast throw.
        /// </summary>
        public static object SRV1_Camera_SRV1State_TO_SRV1_Camera_Proxy_SRV1State(object transformFrom)
        {
            SRV1.Camera.Proxy.SRV1State _return = new SRV1.Camera.Proxy.SRV1State();
            SRV1.Camera.SRV1State from = (SRV1.Camera.SRV1State)transformFrom;
            _return.CameraDeviceName = from.CameraDeviceName;
            _return.Pose = from.Pose;
            _return.ImageSize = from.ImageSize;
            _return.ViewAngle = from.ViewAngle;
            _return.Quality = from.Quality;
            _return.LastFrameUpdate = from.LastFrameUpdate;
            return _return;
        }
    }
}
