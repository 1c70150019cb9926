#pragma warning disable 1591


namespace SRV1.Drive.Proxy {
    
    /// <summary>
    /// Port set accepting the lookup, drop, get, subscribe and drive-command operations listed in
    /// its type arguments; posting any other message type to it will not compile through these
    /// helpers. The attribute keeps this type out of generated XML schemas, since it is a messaging
    /// surface and not a data contract.
    /// </summary>
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public class DriveOperations : Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup, Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop, Get, Microsoft.Robotics.Services.Drive.Proxy.Subscribe, Microsoft.Robotics.Services.Drive.Proxy.AllStop, Microsoft.Robotics.Services.Drive.Proxy.EnableDrive, Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees, Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed, Microsoft.Robotics.Services.Drive.Proxy.DriveDistance, Microsoft.Robotics.Services.Drive.Proxy.Update, Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower, DriveMotor, DriveDistancePerSecond> {
        
        /// <summary>
        /// Creates an empty port set with no receivers attached; messages posted before anything
        /// listens stay queued on their ports.
        /// </summary>
        public DriveOperations() {
        }
        
        /// <summary>
        /// Posts a lookup with a fresh, default request body and returns its response port; the
        /// reply arrives asynchronously as either a LookupResponse or a Fault, so the caller must
        /// receive on the returned port set to learn which.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.LookupResponse, W3C.Soap.Fault> DsspDefaultLookup() {
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Same as the parameterless lookup, but also hands the posted operation back through the
        /// out parameter, letting the caller keep a reference to it; the response port is returned
        /// as a Choice so it can be used directly in a receive arbiter.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultLookup(out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation) {
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Lookup with a caller-built body; a null body is replaced with a default one so the
        /// operation is never constructed around null.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.LookupResponse, W3C.Soap.Fault> DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body) {
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Caller-supplied body plus out operation; the null guard runs first so the out value
        /// always wraps a non-null body before being posted.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body, out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup operation) {
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultLookup(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts a drop request with a default body; the response port will carry either the
        /// default drop response or a Fault, and this method returns before either arrives.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop() {
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Drop variant that exposes the posted operation through the out parameter and returns its
        /// response port as a Choice for use in an arbiter.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultDrop(out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation) {
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Drop with a caller-provided body; null is swapped for a default DropRequestType so
        /// posting cannot fail on a missing body.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType, W3C.Soap.Fault> DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body) {
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop op = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Body-plus-out drop variant; the out parameter is assigned only after the null check, so
        /// it refers to the operation that was actually posted.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body, out Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop operation) {
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            operation = new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Requests the current drive state; the response port is typed so that a successful reply
        /// is a DriveState and a failure is a Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<DriveState, W3C.Soap.Fault> Get() {
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Get with an out parameter exposing the posted operation, returning the response as a
        /// Choice; the reply still arrives asynchronously after this method returns.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Get(out Get operation) {
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            operation = new Get(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Get with a caller-built request body; a null body becomes a new default GetRequestType
        /// before the operation is created.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<DriveState, W3C.Soap.Fault> Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) {
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Get taking both a body and an out parameter; the null check precedes construction so the
        /// posted operation always has a body.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, out Get operation) {
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            operation = new Get(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Builds a subscription that will deliver notifications to notificationPort, optionally
        /// narrowed to the given message types, and posts it; the returned port yields the
        /// subscribe response or a Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> Subscribe(Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types) {
            Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            Microsoft.Robotics.Services.Drive.Proxy.Subscribe op = new Microsoft.Robotics.Services.Drive.Proxy.Subscribe(body);
            // The notification port is attached before posting, because once posted the operation
            // may be handled at any time and a missing port would leave the subscriber with
            // nowhere to receive notifications.
            op.NotificationPort = notificationPort;
            // With params, a call with no types passes an empty array rather than null, which
            // still reaches this branch and sets an empty filter; only an explicit null skips it
            // and leaves TypeFilter as the new body had it.
            if ((types != null)) {
                // The filter array is sized to match the type list one-to-one, so index i of the
                // filter always describes types[i].
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1)) {
                    // Each Type is turned into the string form the service base uses for filters;
                    // for example Subscribe(port, typeof(A), typeof(B)) yields a two-element
                    // TypeFilter with A's description at 0 and B's at 1.
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(((System.Type)(types[i])));
                }
            }
            // Posting happens only after the filter is fully filled in, so the operation never
            // leaves this method with a partly built filter.
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Subscribe variant that returns the posted operation through the out parameter; the
        /// notification port and type filter are set up the same way before posting, and the
        /// response port is returned as a Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Subscribe(Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.Drive.Proxy.Subscribe operation, params System.Type[] types) {
            Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            operation = new Microsoft.Robotics.Services.Drive.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null)) {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1)) {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(((System.Type)(types[i])));
                }
            }
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Subscribe with a caller-built body; any TypeFilter already on that body is overwritten
        /// whenever types is non-null, including the empty array that a call with no types
        /// produces.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, W3C.Soap.Fault> Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types) {
            // A null body is replaced with a default SubscribeRequestType before the notification
            // port and filter are applied to it.
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            }
            Microsoft.Robotics.Services.Drive.Proxy.Subscribe op = new Microsoft.Robotics.Services.Drive.Proxy.Subscribe(body);
            op.NotificationPort = notificationPort;
            // Because the filter is written into the caller's body object, a body reused across
            // calls carries the most recently written filter into later operations.
            if ((types != null)) {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1)) {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(((System.Type)(types[i])));
                }
            }
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Body, out operation and type list combined; order is null guard, operation construction,
        /// notification port, filter, then post, so the out value is complete before anyone can
        /// handle it.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, out Microsoft.Robotics.Services.Drive.Proxy.Subscribe operation, params System.Type[] types) {
            if ((body == null)) {
                body = new Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null)) {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1)) {
                    body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(((System.Type)(types[i])));
                }
            }
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts a stop command with a default AllStopRequest; success comes back as the default
        /// update response, failure as a Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> AllStop() {
            Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
            Microsoft.Robotics.Services.Drive.Proxy.AllStop op = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Stop variant that exposes the posted AllStop operation through the out parameter and
        /// returns its response port as a Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice AllStop(out Microsoft.Robotics.Services.Drive.Proxy.AllStop operation) {
            Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
            operation = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Stop with a caller-built request; a null body is replaced by a default AllStopRequest
        /// rather than rejected.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> AllStop(Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.AllStop op = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Caller body plus out operation for the stop command; the out value is assigned after the
        /// null guard and before posting.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice AllStop(Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest body, out Microsoft.Robotics.Services.Drive.Proxy.AllStop operation) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.AllStopRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.AllStop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Wraps the enable flag in a request and posts it; for example EnableDrive(false) posts an
        /// EnableDrive operation whose body was built from false.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> EnableDrive(bool enable) {
            Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest body = new Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest(enable);
            Microsoft.Robotics.Services.Drive.Proxy.EnableDrive op = new Microsoft.Robotics.Services.Drive.Proxy.EnableDrive(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Enable variant with an out parameter exposing the posted operation; the flag is fixed
        /// into the body before posting.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice EnableDrive(bool enable, out Microsoft.Robotics.Services.Drive.Proxy.EnableDrive operation) {
            Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest body = new Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest(enable);
            operation = new Microsoft.Robotics.Services.Drive.Proxy.EnableDrive(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Enable with a caller-built body; when the body is null the replacement is built by the
        /// parameterless constructor, not from any flag, so its enable value is whatever that
        /// constructor sets.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> EnableDrive(Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest body) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.EnableDrive op = new Microsoft.Robotics.Services.Drive.Proxy.EnableDrive(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Body-plus-out enable variant with the same null fallback to a default-constructed
        /// request.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice EnableDrive(Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest body, out Microsoft.Robotics.Services.Drive.Proxy.EnableDrive operation) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.EnableDriveRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.EnableDrive(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Packs the rotation angle and power into a request in that order and posts it; for
        /// example RotateDegrees(90, 0.5) builds RotateDegreesRequest(90, 0.5). No range checks are
        /// made here.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> RotateDegrees(double degrees, double power) {
            Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest body = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest(degrees, power);
            Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees op = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Rotate variant returning the posted operation through the out parameter and its response
        /// port as a Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice RotateDegrees(double degrees, double power, out Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees operation) {
            Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest body = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest(degrees, power);
            operation = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Rotate with a caller-built body; null falls back to a default-constructed
        /// RotateDegreesRequest, so the angle and power are those of its parameterless constructor.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> RotateDegrees(Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest body) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees op = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Body-plus-out rotate variant; null guard, construction, then post.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice RotateDegrees(Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest body, out Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees operation) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegreesRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.RotateDegrees(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts separate left and right wheel speeds, passed to the request in that order;
        /// swapping the arguments swaps which side gets which speed. Values pass through unchecked.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> SetDriveSpeed(double leftWheelSpeed, double rightWheelSpeed) {
            Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest body = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest(leftWheelSpeed, rightWheelSpeed);
            Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed op = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Speed variant that hands the posted operation back through the out parameter.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice SetDriveSpeed(double leftWheelSpeed, double rightWheelSpeed, out Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed operation) {
            Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest body = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest(leftWheelSpeed, rightWheelSpeed);
            operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Speed with a caller-built body; a null body becomes a default SetDriveSpeedRequest
        /// before posting.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> SetDriveSpeed(Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest body) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed op = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Body-plus-out speed variant with the same null fallback.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice SetDriveSpeed(Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest body, out Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed operation) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeedRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDriveSpeed(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Packs distance and power, in that order, into a request and posts it; for example
        /// DriveDistance(1.0, 0.3) builds DriveDistanceRequest(1.0, 0.3).
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> DriveDistance(double distance, double power) {
            Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest(distance, power);
            Microsoft.Robotics.Services.Drive.Proxy.DriveDistance op = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistance(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Distance variant that returns the posted operation through the out parameter.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DriveDistance(double distance, double power, out Microsoft.Robotics.Services.Drive.Proxy.DriveDistance operation) {
            Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest(distance, power);
            operation = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistance(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Distance with a caller-built body; null falls back to a default-constructed
        /// DriveDistanceRequest.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> DriveDistance(Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest body) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.DriveDistance op = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistance(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Body-plus-out distance variant; the out value always holds the operation that was
        /// posted.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DriveDistance(Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest body, out Microsoft.Robotics.Services.Drive.Proxy.DriveDistance operation) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistanceRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.DriveDistance(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts an update carrying a freshly constructed two-wheel drive state as its body, so the
        /// state sent is whatever that constructor produces.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> Update() {
            Microsoft.Robotics.Services.Drive.Proxy.DriveDifferentialTwoWheelState body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDifferentialTwoWheelState();
            Microsoft.Robotics.Services.Drive.Proxy.Update op = new Microsoft.Robotics.Services.Drive.Proxy.Update(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Update variant exposing the posted operation through the out parameter.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Update(out Microsoft.Robotics.Services.Drive.Proxy.Update operation) {
            Microsoft.Robotics.Services.Drive.Proxy.DriveDifferentialTwoWheelState body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDifferentialTwoWheelState();
            operation = new Microsoft.Robotics.Services.Drive.Proxy.Update(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Update with a caller-supplied state; a null state is replaced by a default-constructed
        /// one.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> Update(Microsoft.Robotics.Services.Drive.Proxy.DriveDifferentialTwoWheelState body) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDifferentialTwoWheelState();
            }
            Microsoft.Robotics.Services.Drive.Proxy.Update op = new Microsoft.Robotics.Services.Drive.Proxy.Update(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Body-plus-out update variant with the same null fallback.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice Update(Microsoft.Robotics.Services.Drive.Proxy.DriveDifferentialTwoWheelState body, out Microsoft.Robotics.Services.Drive.Proxy.Update operation) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.DriveDifferentialTwoWheelState();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.Update(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts separate left and right wheel power values, in that order, with no clamping or
        /// validation here.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> SetDrivePower(double leftWheelPower, double rightWheelPower) {
            Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest body = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest(leftWheelPower, rightWheelPower);
            Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower op = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Power variant returning the posted operation through the out parameter.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice SetDrivePower(double leftWheelPower, double rightWheelPower, out Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower operation) {
            Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest body = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest(leftWheelPower, rightWheelPower);
            operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Power with a caller-built body; null becomes a default SetDrivePowerRequest.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault> SetDrivePower(Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest body) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest();
            }
            Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower op = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Body-plus-out power variant; null guard, construction, then post.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice SetDrivePower(Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest body, out Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower operation) {
            if ((body == null)) {
                body = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePowerRequest();
            }
            operation = new Microsoft.Robotics.Services.Drive.Proxy.SetDrivePower(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts this service's own motor request with a default body; unlike the update-style
        /// commands above, its reply is a submit response or a Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultSubmitResponseType, W3C.Soap.Fault> DriveMotor() {
            SRV1.Drive.Proxy.DriveMotorRequest body = new SRV1.Drive.Proxy.DriveMotorRequest();
            SRV1.Drive.Proxy.DriveMotor op = new SRV1.Drive.Proxy.DriveMotor(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Motor variant returning the posted operation through the out parameter and its response
        /// port as a Choice.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DriveMotor(out SRV1.Drive.Proxy.DriveMotor operation) {
            SRV1.Drive.Proxy.DriveMotorRequest body = new SRV1.Drive.Proxy.DriveMotorRequest();
            operation = new SRV1.Drive.Proxy.DriveMotor(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Motor with a caller-built DriveMotorRequest; null is replaced with a default one.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultSubmitResponseType, W3C.Soap.Fault> DriveMotor(SRV1.Drive.Proxy.DriveMotorRequest body) {
            if ((body == null)) {
                body = new SRV1.Drive.Proxy.DriveMotorRequest();
            }
            SRV1.Drive.Proxy.DriveMotor op = new SRV1.Drive.Proxy.DriveMotor(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Body-plus-out motor variant with the same null fallback.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DriveMotor(SRV1.Drive.Proxy.DriveMotorRequest body, out SRV1.Drive.Proxy.DriveMotor operation) {
            if ((body == null)) {
                body = new SRV1.Drive.Proxy.DriveMotorRequest();
            }
            operation = new SRV1.Drive.Proxy.DriveMotor(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Posts this service's own distance-per-second request with a default body; its reply is a
        /// submit response or a Fault.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultSubmitResponseType, W3C.Soap.Fault> DriveDistancePerSecond() {
            SRV1.Drive.Proxy.DriveDistancePerSecondRequest body = new SRV1.Drive.Proxy.DriveDistancePerSecondRequest();
            SRV1.Drive.Proxy.DriveDistancePerSecond op = new SRV1.Drive.Proxy.DriveDistancePerSecond(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Distance-per-second variant exposing the posted operation through the out parameter.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DriveDistancePerSecond(out SRV1.Drive.Proxy.DriveDistancePerSecond operation) {
            SRV1.Drive.Proxy.DriveDistancePerSecondRequest body = new SRV1.Drive.Proxy.DriveDistancePerSecondRequest();
            operation = new SRV1.Drive.Proxy.DriveDistancePerSecond(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Distance-per-second with a caller-built body; null becomes a default request.
        /// </summary>
        public virtual Microsoft.Ccr.Core.PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultSubmitResponseType, W3C.Soap.Fault> DriveDistancePerSecond(SRV1.Drive.Proxy.DriveDistancePerSecondRequest body) {
            if ((body == null)) {
                body = new SRV1.Drive.Proxy.DriveDistancePerSecondRequest();
            }
            SRV1.Drive.Proxy.DriveDistancePerSecond op = new SRV1.Drive.Proxy.DriveDistancePerSecond(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Body-plus-out distance-per-second variant; as in every helper here, the operation is
        /// posted before return and no reply is awaited.
        /// </summary>
        public virtual Microsoft.Ccr.Core.Choice DriveDistancePerSecond(SRV1.Drive.Proxy.DriveDistancePerSecondRequest body, out SRV1.Drive.Proxy.DriveDistancePerSecond operation) {
            if ((body == null)) {
                body = new SRV1.Drive.Proxy.DriveDistancePerSecondRequest();
            }
            operation = new SRV1.Drive.Proxy.DriveDistancePerSecond(body);
            this.Post(operation);
            return operation.ResponsePort;
        }
    }
}
