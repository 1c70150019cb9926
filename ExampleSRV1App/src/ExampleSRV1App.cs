/*
 * Runs a DSS service that ties together a blob tracker, a world map, a localizer, a vision UI and
 * a drive. On start it asks the world map to parse a map file and paints the result, then
 * subscribes to blob-tracker notifications. Each processed image is stored, painted, and starts
 * two concurrent iterators: one asks the localizer for a heat map and paints it, the other makes
 * random small turns and a short drive. Map, blob image and heat map live in one shared state
 * object that Get returns as it stands. Two geometry helpers estimate range from a blob's pixel
 * height and intersect two circles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

using W3C.Soap;

using AForgeNetController;

using Microsoft.Robotics.Services.Sample.BlobTracker.Proxy;
using Microsoft.Robotics.Services.Sample.SimpleVision;
using Microsoft.Robotics.Services.Drive.Proxy;

using WorldMap.Proxy;
using Localize;

namespace ExampleSRV1App
{
    [DisplayName("ExampleSRV1App")]
    [Description("Provides acces to the Surveyor SRV-1 controller service")]
    [Contract(Contract.Identifier)]
    class AForgeNetService : DsspServiceBase
    {
        
        #region Declarations

        [ServiceState]
        AForgeNetState _state = new AForgeNetState();

        /// <summary>
        /// Multiple instances may run, each with its own state, partners and notification port.
        /// </summary>
        [ServicePort("/ExampleSRV1App", AllowMultipleInstances = true)]
        AForgeNetOperations _mainPort = new AForgeNetOperations();

        [Partner("http://schemas.microsoft.com/xw/2004/10/dssp.html:SubscriptionManager", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();
        
        [Partner("Drive", Contract = Microsoft.Robotics.Services.Drive.Proxy.Contract.Identifier,
            CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        DriveOperations _srv1DrivePort = new DriveOperations();

        [Partner("BlobTracker", Contract = Microsoft.Robotics.Services.Sample.BlobTracker.Proxy.Contract.Identifier,
            CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        BlobTrackerOperations _blobPort = new BlobTrackerOperations();
        /// <summary>
        /// Not a partner: the blob tracker posts its notifications here after Start subscribes it,
        /// so it needs its own port apart from _blobPort.
        /// </summary>
        BlobTrackerOperations _blobNotify = new BlobTrackerOperations();

        [Partner("UI", Contract = Microsoft.Robotics.Services.Sample.SimpleVision.Contract.Identifier,
            CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        SimpleVisionOperations _uiPort = new SimpleVisionOperations();

        [Partner("WorldMap", Contract = WorldMap.Proxy.Contract.Identifier,
         CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        private WorldMapOperations _worldmapPort = new WorldMapOperations();

        [Partner("Localize", Contract = Localize.Contract.Identifier,
            CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        private LocalizeOperations _localizePort = new LocalizeOperations();

        /// <summary>
        /// Static, so every instance shares one controller, and each InitController request
        /// replaces it.
        /// </summary>
        internal static AForgeNetController.AForgeNetController Srv1Controller = null;
        #endregion

        #region Constructor
        public AForgeNetService(DsspServiceCreationPort creationPort) : base(creationPort)
        {
        }
        #endregion
        #region Service Handlers
        protected override void Start()
        {
            base.Start();

            // Runs as its own task, so the map request does not hold up the subscription and
            // receiver set up below.
            SpawnIterator(ParseXML);

            _blobPort.Subscribe(_blobNotify);
            // The persistent receiver (true) keeps handling every ImageProcessed notification, not
            // just the first.
            Activate(Arbiter.Receive<ImageProcessed>(true, _blobNotify, OnImageProcessed));

        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            // Posts the live state object itself, so later handlers can change the map, image or
            // heat map it holds.
            get.ResponsePort.Post(_state);
            yield break;
        }
        [ServiceHandler(ServiceHandlerBehavior.Teardown)]
        public IEnumerator<ITask> DropHandler(DsspDefaultDrop drop)
        {
            DefaultDropHandler(drop);
            yield break;
        }
        /// <summary>
        /// Pinhole range estimate: a blob 0.2413 tall seen measY pixels high in a 240-pixel frame
        /// with the given vertical view angle. The vertical offset of meanY from the frame centre
        /// adds a perpendicular term. Example: measY 30, meanY 180 gives range 57.912/(60·0.3751) ≈
        /// 2.573 and offset 60/240·2·2.573·0.3751 ≈ 0.483, so distance ≈ 2.618. A measY of zero
        /// makes the range infinite.
        /// </summary>
        private double getDistance(double measY, double meanY){
            double blobHeight = 0.2413;
            double vfov = 41.1221 * (Math.PI/180);
            int cameraResolutionHeight = 240;
            double range = (cameraResolutionHeight * blobHeight) / (2.0 * measY * Math.Tan(vfov/2));
            double distance = Math.Sqrt((range * range) + Math.Pow((meanY - (cameraResolutionHeight/2))/cameraResolutionHeight*2.0*range*Math.Tan(vfov/2), 2));
            return distance;
        }
        /// <summary>
        /// Returns the two intersection points as [x, y, x, y]. Example: centres (0,0) and (8,0),
        /// both radius 5, give a = 4 and h = 3, so the points are (4,3) and (4,-3). Circles too far
        /// apart both get the midpoint of the centres. When one circle lies inside the other, all
        /// four values stay zero. Coincident centres with equal radii divide by zero and give NaN.
        /// </summary>
        private double[] circle_circle_intersection(double x0, double y0, double r0, double x1, double y1, double r1){
            double[] ret = new double[4];
            double a, b, c, dx, dy, dist, mx, my;
            dx = x1-x0;
            dy = y1-y0;
            dist = Math.Sqrt((dy*dy) + (dx*dx));
            if(dist > (r0 + r1)){
                ret[0] = (x0 + x1)/2;
                ret[1] = (y0 + y1)/2;
                ret[2] = (x0 + x1)/2;
                ret[3] = (y0 + y1)/2;
                return ret;
            }if(dist < Math.Abs(r0 - r1)){
                return ret;
            }else{
                // a is the distance from centre 0 along the centre line to the chord through both
                // points, and h is half that chord's length.
                a = ((r0 * r0) - (r1 * r1) + (dist * dist)) / (2.0 * dist);
                double x2, y2, h, rx, ry;
                x2 = x0 + (dx * a/dist);
                y2 = y0 + (dy * a/dist);
                h = Math.Sqrt((r0*r0) - (a*a));
                rx = -dy * (h/dist);
                ry = dx * (h/dist);
                ret[0] = x2 + rx;
                ret[1] = y2 + ry;
                ret[2] = x2 - rx;
                ret[3] = y2 - ry;
                return ret;
            }
        }
        private void getHypothesis(FoundBlob[] blobs){
        }
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> InitControllerHandler(InitController initController)
        {
            Srv1Controller = new AForgeNetController.AForgeNetController();
            initController.ResponsePort.Post(DefaultSubmitResponseType.Instance);
            yield break;
        }
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> ReadMapHandler(ReadMap readMap)
        {
            // Runs the ParseXML steps inside this handler, so the reply waits until the map has
            // been read or has failed. The reply is sent in both cases.
            IEnumerator<ITask> parse = ParseXML();
            while (parse.MoveNext())
                yield return parse.Current;
            readMap.ResponsePort.Post(DefaultUpdateResponseType.Instance);
        }
        [ServiceHandler]
        public void SubscribeHandler(Subscribe subscribe)
        {
            SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort);
        }
        public IEnumerator<ITask> ParseXML(){
            // On a fault, MapState keeps whatever value it held before, which is null if no
            // earlier read succeeded.
            yield return Arbiter.Choice(_worldmapPort.ParseXML(new WorldMap.Proxy.ParseXMLRequest("C:\\MRDS\\map.user.config.xml")),
                delegate(WorldMap.Proxy.ParseXMLResponse r) { _state.MapState = r.map; },
                delegate(Fault f) { Console.WriteLine("ExSRV1 did not get map from worldmap"); });
            // After a fault no map has been read yet: there is nothing to print or paint.
            if (_state.MapState == null)
                yield break;
            Console.WriteLine("Depth::" + _state.MapState.RoomState.depth);

            // Posted without waiting for a reply from the UI.
            _uiPort.PaintMap(new PaintMapRequestType(_state.MapState));
            yield break;
        }
        private void OnImageProcessed(ImageProcessed imageProcessed)
        {
            // LocalizeRobot reads the blob image from the state, so it must be stored before that
            // iterator is spawned.
            _state.BlobImage = imageProcessed;
            _uiPort.PaintBlobs(new PaintBlobsRequestType(imageProcessed));
            
            // Both iterators run concurrently, and a new pair starts on every notification. Moves
            // from one image can therefore overlap with those from the next.
            SpawnIterator(LocalizeRobot);
            SpawnIterator(NavigateRobot);
        }

        public IEnumerator<ITask> LocalizeRobot()
        {
            // A null image is only logged, and the request below is still sent with it.
            if (_state.BlobImage == null)
            {
                Console.WriteLine("\nBlob Image null\n");
            }
            // The localizer gets the latest blob image together with the current map. A reply
            // replaces the stored heat map and paints it.
            yield return Arbiter.Choice(_localizePort.GetLocation(new GetLocationRequestType(_state.BlobImage, _state.MapState)),
            delegate(GetLocationResponse loc)
            {
                _state.HeatMap = loc.heatMap;
                _uiPort.PaintRobot(new PaintRobotRequestType(_state.HeatMap));
            },
          delegate(Fault f) { Console.WriteLine("ERROR - receiving location : " + f.ToString()); }
          );
        }

        /// <summary>
        /// Both requests are posted without waiting for their replies, so the drive request is sent
        /// before the rotation has finished. A zero value skips that request.
        /// </summary>
        private void moveRobot(double rotation, double translation)
        {
            RotateDegreesRequest rotate = new RotateDegreesRequest();
            DriveDistanceRequest translate = new DriveDistanceRequest();
            rotate.Degrees = rotation;
            translate.Distance = translation;
            translate.Power = 0.25;
            if (rotation != 0)
            {
                _srv1DrivePort.RotateDegrees(rotate);
            }
            if (translation != 0)
            {
                _srv1DrivePort.DriveDistance(translate);
            }

        }

        public IEnumerator<ITask> NavigateRobot()
        {
            Random rand = new Random();
            // NextDouble is in [0,1), so truncation gives 0 to 5 steps of 10 degrees, up to 50
            // degrees in all.
            int rotationSteps = (int)(rand.NextDouble() * 6);
            for (int i = 0; i < rotationSteps; i++)
                moveRobot(10, 0);
            // Drives a random distance in [0, 0.1) at the 0.25 power set in moveRobot.
            moveRobot(0, rand.NextDouble() * .1);
            yield break;
        }
        #endregion
    }

    #region Schema

    
    /// <summary>
    /// A single contract must be declared per service
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// Service contract
        /// </summary>
        [DataMember]
        public const string Identifier = "http://schemas.teltatia.edu/2010/09/examplesrv1app.html";
    }

    /// <summary>
    /// The state that this service stores
    /// </summary>
    [DataContract]
    public class AForgeNetState
    {
        /// <summary>
        /// Public fields back the DataMember properties below and are read and written directly as
        /// well.
        /// </summary>
        public WorldMapState _mapState;
        public List<Location> _robotLocations;
        public List<Heat> _heatMap;
        public ImageProcessed _blobImage;

        [Description("map state")]
        [DataMember]
        public WorldMapState MapState
        {
            get { return _mapState; }
            set { _mapState = value; }
        }

        [DataMember]
        [Description("location array")]
        public List<Location> RobotLocations
        {
            get { return _robotLocations; }
            set { _robotLocations = value; }
        }

        [DataMember]
        [Description("Heat Map array")]
        public List<Heat> HeatMap
        {
            get { return _heatMap; }
            set { _heatMap = value; }
        }

        [Description("blob image")]
        [DataMember]
        public ImageProcessed BlobImage
        {
            get { return _blobImage; }
            set { _blobImage = value; }
        }
    }

    /// <summary>
    /// Has no members: InitController carries no data.
    /// </summary>
    [DataContract]
    public class InitControllerRequest
    {
    }
    #endregion

    #region Operations

    /// <summary>
    /// Main Operations Port for AForgeNet service
    /// </summary>
    [ServicePort]
    public class AForgeNetOperations : PortSet<DsspDefaultLookup, 
        DsspDefaultDrop, 
        Get, 
        Subscribe, 
        InitController,
        ReadMap
    >
    {
    }

    /// <summary>
    /// Not listed in AForgeNetOperations, so the main port has no handler for it.
    /// </summary>
    [DisplayName("ChangeState")]
    [Description("Changes or indicates a change for the SRV-1 brick.")]
    public class Replace : Replace<AForgeNetState, PortSet<DefaultReplaceResponseType, Fault>>{ }
    #endregion

    /// <summary>
    /// ReadMapHandler ignores this request body; it always reads from the world map.
    /// </summary>
    [Description("Read map from WorldMap and send that to UI")]
    public class ReadMap : Update<ReadMapRequestType, PortSet<DefaultUpdateResponseType, Fault>>
    {}

    [DataContract,DataMemberConstructor]
    public class ReadMapRequestType
    {
        [DataMember, Description("Read map from WorldMap")]
        public WorldMapState map;

        /// <summary>
        /// A parameterless constructor is kept for serialization along with the one that sets the
        /// map.
        /// </summary>
        public ReadMapRequestType() { }
        public ReadMapRequestType(WorldMapState _wmapstate) { map = _wmapstate; }
    }

    public class Get : Get<GetRequestType, PortSet<AForgeNetState, Fault>>
    {
        public Get() { }

        public Get(GetRequestType body) : base(body) { }

        public Get(GetRequestType body, PortSet<AForgeNetState, Fault> responsePort) : base(body, responsePort) { }
    }

    public class InitController : Submit<InitControllerRequest, DsspResponsePort<DefaultSubmitResponseType>>
    {
        /// <summary>
        /// Always sends a fresh empty body, so callers need not build one.
        /// </summary>
        public InitController() : base(new InitControllerRequest())
        {
        }
    }

    /// <summary>
    /// SubscribeHandler adds subscribers to the subscription manager partner.
    /// </summary>
    public class Subscribe : Subscribe<SubscribeRequestType, DsspResponsePort<SubscribeResponseType>, AForgeNetOperations>
    {
        public Subscribe() { }

        public Subscribe(SubscribeRequestType body) : base(body) { }
    }
}
