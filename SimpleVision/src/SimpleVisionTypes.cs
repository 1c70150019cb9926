/*
 * Defines the service's public surface: the contract identifier, the state, and the port with its
 * message types. The port accepts lookup, drop, get and subscribe, plus three update messages that
 * carry a processed blob image, a world map or a list of robot location estimates to paint.
 * SimpleVisionState keeps the latest of each together with the polling interval and the fixed
 * 320x240 image size. ColorRect pairs a rectangle with a fill colour for the map drawing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.Attributes;
using blobtracker = Microsoft.Robotics.Services.Sample.BlobTracker.Proxy;

namespace Microsoft.Robotics.Services.Sample.SimpleVision
{
	/// <summary>
	/// Simple Vision Contract
    /// used when other services need to consume this service
	/// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// Vision Contract Identifer
        /// </summary>
        public const string Identifier = "http://schemas.microsoft.com/robotics/2007/05/simplevision.user.html";
    }

    /// <summary>
    /// Vision State
    /// </summary>
    [DataContract()]
    [Description("Identifies the vision service state.")]
    public class SimpleVisionState
    {
        /// <summary>
        /// Polling interval for the webcam service (in ms).
        /// </summary>
        [DataMember]
        [Description("Indicates the polling interval for the webcam service (in ms).")]
        public int WebCamPollingIntervalInMs;

        /// <summary>
        /// Image Width.
        /// </summary>
        [DataMember]
        [Description("Specifies the image width.")]
        public const int ImageWidth = 320;

        /// <summary>
        /// Image Height.
        /// </summary>
        [DataMember]
        [Description("Specifies the image height.")]
        public const int ImageHeight = 240;

        /// <summary>
        /// Public backing fields for the four properties below; the data members are the
        /// properties, each getting and setting its field directly.
        /// </summary>
        public Bitmap _blobBmp;
        public List<blobtracker.FoundBlob> _blobArray;
        public WorldMap.Proxy.WorldMapState _mapState;
        public List<Localize.Heat> _robotLocationsState;

        [DataMember]
        [Description("blob image")]
        public Bitmap BlobBmp
        {
            get { return _blobBmp; }
            set { _blobBmp = value; }
        }

        [DataMember]
        [Description("blob array")]
        public List<blobtracker.FoundBlob> BlobArray
        {
            get { return _blobArray; }
            set { _blobArray = value; }
        }

        [DataMember]
        [Description("map state")]
        public WorldMap.Proxy.WorldMapState MapState
        {
            get { return _mapState; }
            set { _mapState = value; }
        }

        [DataMember]
        [Description("location array")]
        public List<Localize.Heat> RobotLocationsState
        {
            get { return _robotLocationsState; }
            set { _robotLocationsState = value; }
        }
    }

    /// <summary>
    /// Simple Vision Service Port Declaration
    /// </summary>
    [ServicePort]
    public class SimpleVisionOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Subscribe, PaintBlobs, PaintMap, PaintRobot>
	{
        /// <summary>
        /// Each paint helper posts its update and returns the port where the answer or a Fault
        /// arrives.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> PaintBlobs(PaintBlobsRequestType body)
        {
            PaintBlobs op = new PaintBlobs();
            op.Body = body;
            Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> PaintMap(PaintMapRequestType body)
        {
            PaintMap op = new PaintMap();
            op.Body = body;
            Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<DefaultUpdateResponseType, W3C.Soap.Fault> PaintRobot(PaintRobotRequestType body)
        {
            PaintRobot op = new PaintRobot();
            op.Body = body;
            Post(op);
            return op.ResponsePort;
        }
	}

    
    /// <summary>
    /// Each paint message is an update whose response port yields either a default update response
    /// or a SOAP fault.
    /// </summary>
    [Description("Paints blobs on UI")]
    public class PaintBlobs : Update<PaintBlobsRequestType, PortSet<DefaultUpdateResponseType, W3C.Soap.Fault>>
    {   
    }
    /// <summary>
    /// The empty constructor lets the serializer build the request; the other sets its one field.
    /// </summary>
    [DataContract]
    [DataMemberConstructor]
    public class PaintBlobsRequestType
    {
        [DataMember]
        [Description("Blob image from ExampleSRV1App")]
        public blobtracker.ImageProcessed blobImage;
        public PaintBlobsRequestType()
        {
        }
        public PaintBlobsRequestType(blobtracker.ImageProcessed _blobImage)
        {
            blobImage = _blobImage;
        }
    }


    /// <summary>
    /// Carries a whole world map state, the same type the form reads for the room, goal and
    /// markers.
    /// </summary>
    [Description("Paints Map on UI")]
    public class PaintMap : Update<PaintMapRequestType, PortSet<DefaultUpdateResponseType, W3C.Soap.Fault>>
    {
    }
    [DataContract]
    [DataMemberConstructor]
    public class PaintMapRequestType
    {
        [DataMember]
        [Description("Map from WorldMap through ExampleSRV1 service")]
        public WorldMap.Proxy.WorldMapState map;
        public PaintMapRequestType()
        {
        }
        public PaintMapRequestType(WorldMap.Proxy.WorldMapState _map)
        {
            map = _map;
        }
    }

    /// <summary>
    /// Carries the full list of location estimates; the form draws one coloured square per entry.
    /// </summary>
    [Description("Paints Robot on UI")]
    public class PaintRobot : Update<PaintRobotRequestType, PortSet<DefaultUpdateResponseType, W3C.Soap.Fault>>
    {
    }
    [DataContract]
    [DataMemberConstructor]
    public class PaintRobotRequestType
    {
        [DataMember]
        [Description("Robot location from Localize service through ExampleSRV1 service")]
        public List<Localize.Heat> robotLocations;
        public PaintRobotRequestType()
        {
        }
        public PaintRobotRequestType(List<Localize.Heat> _robotLocations)
        {
            robotLocations = _robotLocations;
        }
    }

    /// <summary>
	/// Simple Vision Get Operation
	/// </summary>
    [Description("Gets the current state of the vision tracking service.")]
    public class Get : Get<GetRequestType, PortSet<SimpleVisionState, W3C.Soap.Fault>>
	{
    }

    /// <summary>
    /// Simple Vision Subscribe Operation
    /// </summary>
    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, W3C.Soap.Fault>>{
    }

    /// <summary>
    /// Robot shown on the UI
    /// </summary>
    public class Robot
    {
    }

    /// <summary>
    /// Rectangle with a fill color
    /// </summary>
    public class ColorRect
    {
        /// <summary>
        /// The pixel rectangle and fill colour that picMap_Paint uses for one robot square.
        /// </summary>
        public Rectangle rect;
        public Color color;
        public ColorRect()
        {
        }
        public ColorRect(Rectangle _rect, Color _color)
        {
            rect = _rect;
            color = _color;
        }
    }
}
