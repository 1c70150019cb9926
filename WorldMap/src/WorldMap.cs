/*
 * Loads a room map from an XML file into a DSS service's state. The root's room element gives
 * width and depth, its goal element gives x and y, and each marker element under the root gives a
 * position and a colour name. Callers go through WorldMapOperations.ParseXML, which wraps the path
 * in a ParseXML operation, posts it and returns its response port. The exclusive handler reads the
 * file, builds a fresh WorldMapState, stores it and answers it in a ParseXMLResponse, or answers a
 * Fault. The remaining classes are the data contracts that this request and response carry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;

namespace WorldMap.Proxy
{
    [DisplayName("WorldMap")]
    [Description("Reads the room map: the room, the goal and the coloured markers")]
    [Contract(Contract.Identifier)]
    class WorldMapService : DsspServiceBase
    {
        /// <summary>
        /// The state starts empty, with no room, no goal and no markers, and is replaced as a whole
        /// only when a file has parsed completely.
        /// </summary>
        [ServiceState]
        WorldMapState _state = new WorldMapState();

        [ServicePort("/WorldMap", AllowMultipleInstances = true)]
        WorldMapOperations _mainPort = new WorldMapOperations();

        public WorldMapService(DsspServiceCreationPort creationPort) :
                base(creationPort)
        {
        }

        /// <summary>
        /// Reads the map file into the state and answers it; a file that can't be read or parsed
        /// answers a Fault. Where the path doesn't exist, the file of that name beside this
        /// assembly is read.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ParseXMLHandler(ParseXML parse)
        {
            string path = parse.Body.path;
            // A path that names no existing file falls back to its last segment, after the last
            // backslash or slash, in this assembly's folder. A missing C:\maps\room.xml is read as
            // room.xml there. A bare room.xml, where LastIndexOfAny gives -1 and so +1 gives 0,
            // stays whole.
            if (!File.Exists(path))
            {
                path = Path.Combine(Path.GetDirectoryName(typeof(WorldMapService).Assembly.Location),
                    path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1));
            }
            try
            {
                // Every read below sits inside the try. A missing room or goal element, a missing
                // attribute or a number that won't parse throws here and becomes the Fault, and
                // _state is left as it was.
                XElement map = XDocument.Load(path).Root;
                XElement room = map.Element("room");
                XElement goal = map.Element("goal");
                WorldMapState state = new WorldMapState();
                state.RoomState = new RoomState(Number(room, "width"), Number(room, "depth"));
                state.GoalState = new GoalState(Number(goal, "x"), Number(goal, "y"));
                // Each marker element directly under the root gives one Marker, and a file with
                // none gives an empty list. Color.FromName turns an unknown name into a colour
                // with ARGB value 0 instead of throwing.
                state.MarkerState = map.Elements("marker").Select(m => new Marker(
                    new Point2(Number(m, "x"), Number(m, "y")), Color.FromName((string)m.Attribute("color")))).ToList();
                _state = state;
                parse.ResponsePort.Post(new ParseXMLResponse(state));
            }
            catch (Exception e)
            {
                parse.ResponsePort.Post(Fault.FromException(e));
            }
            yield break;
        }

        /// <summary>
        /// Reads one attribute with the invariant culture, so "2.5" means two and a half whatever
        /// the machine's locale. A missing attribute casts to null, which double.Parse rejects with
        /// an exception.
        /// </summary>
        static double Number(XElement element, string name)
        {
            return double.Parse((string)element.Attribute(name), CultureInfo.InvariantCulture);
        }
    }

    public sealed class Contract
    {
        [DataMember]
        public const string Identifier = "http://schemas.teltatia.edu/2010/10/worldmap.html";
    }

    /// <summary>
    /// The whole map as one data contract. RoomState and GoalState stay null until the first
    /// successful parse.
    /// </summary>
    [DataContract]
    public class WorldMapState
    {
        [DataMember]
        public RoomState RoomState;
        [DataMember]
        public GoalState GoalState;
        [DataMember]
        public List<Marker> MarkerState = new List<Marker>();
    }

    [DataContract, DataMemberConstructor]
    public class RoomState
    {
        [DataMember]
        public double width;
        [DataMember]
        public double depth;

        public RoomState() { }
        public RoomState(double _width, double _depth) { width = _width; depth = _depth; }
    }

    [DataContract, DataMemberConstructor]
    public class GoalState
    {
        [DataMember]
        public double x;
        [DataMember]
        public double y;

        public GoalState() { }
        public GoalState(double _x, double _y) { x = _x; y = _y; }
    }

    [DataContract, DataMemberConstructor]
    public class Point2
    {
        [DataMember]
        public double x;
        [DataMember]
        public double y;

        public Point2() { }
        public Point2(double _x, double _y) { x = _x; y = _y; }
    }

    /// <summary>
    /// A coloured marker on a wall; its colour is made by name, as the blob tracker makes its blobs'.
    /// </summary>
    [DataContract, DataMemberConstructor]
    public class Marker
    {
        [DataMember]
        public Point2 pos;
        [DataMember]
        public Color color;

        public Marker() { }
        public Marker(Point2 _pos, Color _color) { pos = _pos; color = _color; }
    }

    [ServicePort]
    public class WorldMapOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, ParseXML>
    {
        /// <summary>
        /// Wraps the body in a ParseXML operation, posts it to this port set and hands back the
        /// operation's response port, where either a ParseXMLResponse or a Fault arrives. A null
        /// body becomes a request whose path is null.
        /// </summary>
        public virtual PortSet<ParseXMLResponse, Fault> ParseXML(ParseXMLRequest body)
        {
            if ((body == null))
            {
                body = new ParseXMLRequest();
            }
            ParseXML op = new ParseXML(body);
            Post(op);
            return op.ResponsePort;
        }
    }

    [Description("Reads the map file into the state")]
    public class ParseXML : Submit<ParseXMLRequest, PortSet<ParseXMLResponse, Fault>>
    {
        public ParseXML() { }
        public ParseXML(ParseXMLRequest body) : base(body) { }
    }

    [DataContract, DataMemberConstructor]
    public class ParseXMLRequest
    {
        [DataMember]
        public string path;

        public ParseXMLRequest() { }
        public ParseXMLRequest(string _path) { path = _path; }
    }

    [DataContract, DataMemberConstructor]
    public class ParseXMLResponse
    {
        [DataMember]
        public WorldMapState map;

        public ParseXMLResponse() { }
        public ParseXMLResponse(WorldMapState _map) { map = _map; }
    }
}
