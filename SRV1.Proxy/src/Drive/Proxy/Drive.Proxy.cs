/*
 * Gives callers a typed client for a drive service by turning method calls into DSSP operation
 * messages. Each method builds a request body, wraps it in the matching operation, posts that
 * operation into this port set, and returns the operation's own response port, where the reply or
 * a Fault later arrives. Every operation has up to four overloads: with or without a
 * caller-supplied body, and returning either the typed response port or a Choice plus the posted
 * operation through an out parameter. No state is kept between calls, so the methods can be called
 * in any order and from separate callers.
 */
namespace SRV1.Drive.Proxy {
    /// <summary>
    /// The type parameters list the message types this port set accepts, and Post routes each
    /// operation to the port for its type. The attribute keeps the class out of XML schemas
    /// exported for the serializable types.
    /// </summary>
    [System.Xml.Serialization.XmlType(IncludeInSchema = false)]
    public class DriveOperations : Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup, Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop, SRV1.Drive.Proxy.Get, Microsoft.Robotics.Services.Drive.Proxy.Subscribe, Microsoft.Robotics.Services.Drive.Proxy.AllStop, Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe, Microsoft.Robotics.Services.Drive.Proxy.EnableDrive, Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees, Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower, Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed, Microsoft.Robotics.Services.Drive.Proxy.DriveDistance> {

        /// <summary>
        /// Sends a lookup with a freshly built empty request. The returned port set receives either
        /// a LookupResponse or a Fault, so the caller must receive on it to learn which one came
        /// back.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.LookupResponse, W3C.Soap.Fault> DsspDefaultLookup() {
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            // The operation is posted before its response port is returned, so the request is
            // already queued when the caller gets the port. Each call creates its own operation,
            // so replies to separate calls land on separate ports and never mix.
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Posts the same message as the parameterless overload. It also hands the created
        /// operation back through operation, so the caller keeps a reference to exactly what was
        /// posted. The response port is returned as a Choice through the port set's implicit
        /// conversion, so one receiver pair can handle the success branch and the Fault branch.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultLookup(out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation) {
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.LookupResponse, W3C.Soap.Fault> DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body) {
            // A null body is replaced with a default request, so passing null yields the same
            // message as the parameterless overload instead of an operation with no body.
            if (body == null) {
                body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// This combines the two patterns above: a caller-supplied body, with null replaced by a
        /// default, and the out parameter plus Choice return.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body, out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation) {
            if (body == null) {
                body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Posts a drop request with a default body. The reply port receives a
        /// DefaultDropResponseType on success or a Fault otherwise.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop() {
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// The out overload returns the posted drop operation and a Choice over its response port,
        /// in the same way as the lookup Choice overload.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultDrop(out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation) {
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body) {
            // A null drop body is swapped for a default one before the operation is built, so the
            // posted message always carries a body.
            if (body == null) {
                body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Accepts a body, with null allowed, and returns both the operation and a Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body, out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation) {
            if (body == null) {
                body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Requests the current state. Unlike the other operations here, the message type and the
        /// reply type are this namespace's own Get and DriveState, so a successful reply carries
        /// that state type rather than a generic drive state.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<SRV1.Drive.Proxy.DriveState, W3C.Soap.Fault> Get() {
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            SRV1.Drive.Proxy.Get operation = new SRV1.Drive.Proxy.Get(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Returns the posted Get operation through the out parameter, together with a Choice over
        /// its DriveState-or-Fault response port.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Get(out SRV1.Drive.Proxy.Get operation) {
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            operation = new SRV1.Drive.Proxy.Get(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        public virtual Microsoft.Ccr.Core.PortSet<SRV1.Drive.Proxy.DriveState, W3C.Soap.Fault> Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) {
            // If body is null, a default GetRequestType is substituted, so this overload then
            // behaves exactly like Get().
            if (body == null) {
                body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            SRV1.Drive.Proxy.Get operation = new SRV1.Drive.Proxy.Get(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Same null handling as the previous overload, combined with the out parameter and Choice
        /// return.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, out SRV1.Drive.Proxy.Get operation) {
            if (body == null) {
                body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            operation = new SRV1.Drive.Proxy.Get(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Subscribes notificationPort to the service's notifications. The port is stored on the
        /// operation itself rather than in the request body. The reply on the returned port only
        /// confirms or faults the subscription; the notifications themselves arrive on
        /// notificationPort.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> Subscribe(Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types) {
            Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            Microsoft.Robotics.Services.Drive.Proxy.Subscribe operation = new Microsoft.Robotics.Services.Drive.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            // Only a non-null types array produces a filter. A null array leaves TypeFilter as the
            // new body created it. Calling with no types at all passes an empty array, not null,
            // which gives a zero-length TypeFilter.
            if (types != null) {
                body.TypeFilter = new string[types.Length];
                // Builds one filter string per type, in the same order, using the framework's
                // description of that type. For example, Subscribe(port, typeof(A), typeof(B))
                // gives a TypeFilter with two entries: A's description at index 0 and B's at index
                // 1.
                for (int i = 0; i < types.Length; i++) {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Same filtering as the first Subscribe overload. The posted Subscribe operation is also
        /// returned through operation, and its response port is returned as a Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Subscribe(Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.Drive.Proxy.Subscribe operation, params System.Type[] types) {
            Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            operation = new Microsoft.Robotics.Services.Drive.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null) {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }

        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types) {
            // A null body is replaced with a new subscribe request, so the filter and notification
            // port are always attached to a real body.
            if (body == null) {
                body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            }
            Microsoft.Robotics.Services.Drive.Proxy.Subscribe operation = new Microsoft.Robotics.Services.Drive.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            // When types is non-null, this replaces any TypeFilter the caller already put on body,
            // and that includes the empty array produced when no types are listed. A caller-built
            // filter therefore survives only when types is passed explicitly as null.
            if (types != null) {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Combines the caller-supplied body, the same null and filter handling as above, and the
        /// out-plus-Choice return shape.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.Drive.Proxy.Subscribe operation, params System.Type[] types) {
            if (body == null) {
                body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            // Here too, a non-null types array, even an empty one, overwrites the body's existing
            // TypeFilter.
            if (types != null) {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Posts a stop request with a default AllStopRequest body. Success comes back as a
        /// DefaultUpdateResponseType and failure as a Fault, the same reply shape as the other
        /// drive commands below.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> AllStop() {
            Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
            Microsoft.Robotics.Services.Drive.Proxy.AllStop operation = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Returns the posted AllStop operation and a Choice over its reply, so the caller can wait
        /// for either the acknowledgement or the Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice AllStop(out Microsoft.Robotics.Services.Drive.Proxy.AllStop operation) {
            Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
            operation = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> AllStop(Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body) {
            // A null stop request is replaced with a default one, so passing null still posts a
            // stop.
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.AllStop operation = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Accepts a body, with null defaulted, and returns both the operation and a Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice AllStop(Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body, out Microsoft.Robotics.Services.Drive.Proxy.AllStop operation) {
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Works like Subscribe but posts a ReliableSubscribe message built from a
        /// ReliableSubscribeRequestType. The reply is still a SubscribeResponseType or a Fault, and
        /// notifications go to notificationPort.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> ReliableSubscribe(Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types) {
            Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe operation = new Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            // Same filter rule as Subscribe: null types leaves the filter unset, an empty array
            // gives an empty filter, and each listed type adds one description in order.
            if (types != null) {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// The out overload of ReliableSubscribe. The filter is built the same way, and the
        /// operation and a Choice are both handed back.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice ReliableSubscribe(Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe operation, params System.Type[] types) {
            Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            operation = new Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null) {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }

        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> ReliableSubscribe(Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types) {
            // A null body becomes a fresh reliable-subscribe request before the notification port
            // and filter are attached.
            if (body == null) {
                body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            }
            Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe operation = new Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            // Overwrites any TypeFilter already on the supplied body whenever types is non-null,
            // so pass null for types to keep a filter the caller built.
            if (types != null) {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Combines the supplied body, the null default, the filter overwrite rule and the
        /// out-plus-Choice return.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice ReliableSubscribe(Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe operation, params System.Type[] types) {
            if (body == null) {
                body = new Microsoft.Dss.ServiceModel.Dssp.ReliableSubscribeRequestType();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.ReliableSubscribe(body);
            operation.NotificationPort = notificationPort;
            if (types != null) {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++) {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Wraps the enable flag in an EnableDriveRequest and posts it. The reply is an update
        /// acknowledgement or a Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> EnableDrive(bool enable) {
            Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest body = new Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest(enable);
            Microsoft.Robotics.Services.Drive.Proxy.EnableDrive operation = new Microsoft.Robotics.Services.Drive.Proxy.EnableDrive(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Same request built from the flag, with the posted operation and a Choice over its reply
        /// returned.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice EnableDrive(bool enable, out Microsoft.Robotics.Services.Drive.Proxy.EnableDrive operation) {
            Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest body = new Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest(enable);
            operation = new Microsoft.Robotics.Services.Drive.Proxy.EnableDrive(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> EnableDrive(Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest body) {
            // With a null body, the request comes from the parameterless EnableDriveRequest
            // constructor, so the flag sent is whatever that constructor sets, not a value chosen
            // by the caller.
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.EnableDrive operation = new Microsoft.Robotics.Services.Drive.Proxy.EnableDrive(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Accepts a prebuilt enable request, with null defaulted as above, and returns the
        /// operation and a Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice EnableDrive(Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest body, out Microsoft.Robotics.Services.Drive.Proxy.EnableDrive operation) {
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.EnableDrive(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Passes degrees and power straight into the request in that order. Nothing here checks or
        /// clamps their ranges, so any limits on them come from whatever handles the message.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> RotateDegrees(double degrees, double power) {
            Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest body = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest(degrees, power);
            Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees operation = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Same rotate request, with the posted operation returned through operation and the reply
        /// port returned as a Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice RotateDegrees(double degrees, double power, out Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees operation) {
            Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest body = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest(degrees, power);
            operation = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> RotateDegrees(Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest body) {
            // A null rotate body is replaced with a parameterless request, so the angle and power
            // sent are that constructor's values.
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees operation = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Accepts a prebuilt rotate request, with null defaulted, and returns both the operation
        /// and a Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice RotateDegrees(Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest body, out Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees operation) {
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// The left value goes first and the right value second into the request, so swapping the
        /// arguments swaps which wheel gets which power. The values are sent unchanged.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> SetDrivePower(double leftWheelPower, double rightWheelPower) {
            Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest body = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest(leftWheelPower, rightWheelPower);
            Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Same power request in left-then-right order, plus the posted operation and a Choice over
        /// its reply.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice SetDrivePower(double leftWheelPower, double rightWheelPower, out Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower operation) {
            Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest body = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest(leftWheelPower, rightWheelPower);
            operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> SetDrivePower(Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest body) {
            // A null power body becomes a parameterless SetDrivePowerRequest, so both wheel values
            // are that constructor's defaults.
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Accepts a prebuilt power request, with null defaulted, and returns the operation and a
        /// Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice SetDrivePower(Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest body, out Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower operation) {
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Builds a speed request with the left wheel value first and the right wheel value second,
        /// passed through unchanged. The reply uses the same update-or-Fault shape as the power
        /// command.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> SetDriveSpeed(double leftWheelSpeed, double rightWheelSpeed) {
            Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest body = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest(leftWheelSpeed, rightWheelSpeed);
            Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// The out overload of SetDriveSpeed, returning the posted operation and a Choice over its
        /// reply.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice SetDriveSpeed(double leftWheelSpeed, double rightWheelSpeed, out Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed operation) {
            Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest body = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest(leftWheelSpeed, rightWheelSpeed);
            operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> SetDriveSpeed(Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest body) {
            // A null speed body is replaced with a parameterless SetDriveSpeedRequest before
            // posting.
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Accepts a prebuilt speed request, with null defaulted, and returns both the operation
        /// and a Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice SetDriveSpeed(Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest body, out Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed operation) {
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Packs distance and power into the request in that order, without validation. The reply
        /// port receives a DefaultUpdateResponseType or a Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> DriveDistance(double distance, double power) {
            Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest(distance, power);
            Microsoft.Robotics.Services.Drive.Proxy.DriveDistance operation = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistance(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// Same distance request, with the posted operation and a Choice over its reply returned to
        /// the caller.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DriveDistance(double distance, double power, out Microsoft.Robotics.Services.Drive.Proxy.DriveDistance operation) {
            Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest(distance, power);
            operation = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistance(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> DriveDistance(Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest body) {
            // A null distance body becomes a parameterless DriveDistanceRequest, so the distance
            // and power sent are that constructor's values.
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.DriveDistance operation = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistance(body);
            base.Post(operation);
            return operation.ResponsePort;
        }

        /// <summary>
        /// The last overload follows the same pattern as the rest: default a null body, build and
        /// post the operation, then return it through operation with a Choice over its reply.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DriveDistance(Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest body, out Microsoft.Robotics.Services.Drive.Proxy.DriveDistance operation) {
            if (body == null) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistance(body);
            base.Post(operation);
            return operation.ResponsePort;
        }
    }
}
