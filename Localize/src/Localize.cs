using System;
using System.Collections.Generic;
using System.ComponentModel;
using W3C.Soap;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Robotics.Services.Sample.BlobTracker.Proxy;
using WorldMap.Proxy;
using ExampleSRV1App.Proxy;
using System.Drawing;

namespace Localize
{
    [DisplayName("Localize")]
    [Description("Localize service (no description provided)")]
    [Contract(Contract.Identifier)]
    class LocalizeService : DsspServiceBase
    {
        [ServiceState]
        LocalizeState _state = new LocalizeState();

        /// <summary>
        /// More than one instance may run, and each keeps its own state.
        /// </summary>
        [ServicePort("/Localize", AllowMultipleInstances=true)]
        LocalizeOperations _mainPort = new LocalizeOperations();

        [SubscriptionManagerPartner]
        SubscriptionManagerPort _submgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// The partner is created whenever this service starts.
        /// </summary>
        [Partner("ExSRV", Contract = ExampleSRV1App.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        AForgeNetOperations _aForgeNetServicePort = new AForgeNetOperations();

        public LocalizeService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        protected override void Start()
        {
            base.Start();
            Console.WriteLine("\n\nStarted Localize\n\n");
        }

        [ServiceHandler]
        public void SubscribeHandler (Subscribe subscribe)
        {
            base.SubscribeHelper (_submgrPort, subscribe.Body, subscribe.ResponsePort);
        }

        /// <summary>
        /// Returns positions in MarkerState order. These indices line up with the list from
        /// getMarkerLocations, which walks the same collection.
        /// </summary>
        private List<int> getIndices(Color c)
        {
            List<int> ret = new List<int>();
            int i = 0;
            foreach (Marker m in this._state.MapState.MarkerState)
            {
                if (m.color.Equals(c)) ret.Add(i);
                i++;
            }
            return ret;
        }
        private List<Point2> getMarkerLocations()
        {
            List<Point2> ret = new List<Point2>();
            foreach (Marker m in this._state.MapState.MarkerState)
            {
                ret.Add(m.pos);
            }
            return ret;
        }

        /// <summary>
        /// Converts a blob's vertical pixel extent into a distance from the camera. realsize is
        /// taken as the object's true height.
        /// </summary>
        private double getDistance(double minY, double maxY)
        {
            double h = maxY - minY;
            double hc = (maxY + minY) / 2;
            double realsize = 0.2413;
            double dfov = 0.7175415074091607;
            int ext = 240;
            // Pinhole estimate from a 240-pixel-tall image with vertical field of view dfov. With
            // tan(dfov/2) ≈ 0.3746, a 40-pixel-high blob gives d ≈ 240 * 0.2413 / (2 * 40 *
            // 0.3746) ≈ 1.93. A zero-height blob (minY == maxY) divides by zero and yields
            // infinity.
            double d = ext * realsize / (2 * h * Math.Tan(dfov / 2));
            // Corrects for the blob being off the image centre. The vertical offset of the blob
            // centre hc from row 120 is turned into a lateral distance at depth d. That offset is
            // combined with d by Pythagoras. A blob centred at row 120 returns d unchanged.
            double dgc = Math.Sqrt(d * d + Math.Pow((hc - (ext) / 2) / (ext) * 2 * d * Math.Tan(dfov / 2), 2));
            return dgc;
        }

        private List<double> getDistances() {
            List<double> ret = new List<double>();
            foreach (FoundBlob blob in this._state.BlobArray)
            {
                // Small blobs get 0 rather than being dropped. This keeps the list index-aligned
                // with BlobArray, because getLocations reads distances[i] for blob i. The Area >
                // 10 filter here must match the one in getLocations.
                if (blob.Area > 10) ret.Add(getDistance(blob.MinY, blob.MaxY));
                else ret.Add(0);
            }
            return ret;
        }

        /// <summary>
        /// Converts the vote grid into heat entries. With mean set it returns one averaged peak
        /// position; otherwise it returns every voted cell with its count as colorval.
        /// </summary>
        private List<Heat> getHypothesis(int[,] hypothesis, int max, bool mean)
        {
            int height = hypothesis.GetLength(0);
            int width = hypothesis.GetLength(1);
            List<Heat> ret = new List<Heat>();

            if (mean)
            {
                double sum_x = 0;
                double sum_y = 0;
                int count = 0;
                for (int i = 0; i < height; i++)
                {
                    for (int j = 0; j < width; j++)
                    {
                        if (hypothesis[i, j] == max)
                        {
                            count++;
                            sum_x += j;
                            sum_y += i;
                        }
                    }
                }
                // Averages the coordinates of every cell that reached max, giving a single
                // centroid with weight 1. If count were 0 the result would be NaN, but callers
                // only pass a max that was actually reached.
                ret.Add(new Heat(new Location(sum_x / count, sum_y / count), 1));
            }
            else
            {
                for (int i = 0; i < height; i++)
                {
                    for (int j = 0; j < width; j++)
                    {
                        // Zero-vote cells are omitted, so the list holds only cells with at least
                        // one vote. Location uses column j as x and row i as y.
                        if (hypothesis[i,j] > 0)
                            ret.Add(new Heat(new Location(j, i), hypothesis[i, j]));
                    }
                }
            }
            
            
            return ret;
        }

        private List<Heat> getLocations()
        {
            //step 1:  Create bitmap representing probability of current location
            double wid = this._state.MapState.RoomState.width;
            double depth = this._state.MapState.RoomState.depth;

            double binsize = 0.01;//divide room into 1cm bins            

            double margin = 0.1;
            // Grid size in cells. Truncation drops any part-bin, so a 3.005-wide room at 0.01 per
            // bin gives 300 columns. A cost of height * width * markers is paid per qualifying
            // blob.
            int height = (int)(depth / binsize);
            int width = (int)(wid / binsize);
            List<Point2> markers = this.getMarkerLocations();

            List<double> distances = getDistances();

            //create a bitmap os probabilities of current position
            int[,] hypothesis = new int[height, width];
            // new int[,] is already zero-filled, so this loop only restates the starting value.
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    hypothesis[i, j] = 0;
                }
            }

            int max = 0;

            for (int i = 0; i < this._state.BlobArray.Count; i++)
            {
                FoundBlob blob = this._state.BlobArray[i];
                // Same threshold as in getDistances. It skips the blobs whose distance slot holds
                // 0.
                if (blob.Area > 10)
                {
                    // A blob whose colour matches no marker yields no indices and adds nothing.
                    List<int> indices = getIndices (blob.BlobColor);
                    for (int x = 0; x < height; x++)
                    {
                        for (int y = 0; y < width; y++)
                        {
                            // Several markers can share a colour. Each one adds its own ring, so a
                            // single blob can raise a cell by more than one.
                            foreach (int index in indices)
                            {
                                Point2 currentMarker = markers[index];
                                // x runs over rows and is compared with marker.y, and y runs over
                                // columns and is compared with marker.x. Both are scaled by
                                // binsize, so the grid is in the same units as the room and marker
                                // positions.
                                double dist = System.Math.Sqrt(((x * binsize - currentMarker.y) * (x * binsize - currentMarker.y)) + ((y * binsize - currentMarker.x) * (y * binsize - currentMarker.x)));
                                // A cell is counted when its distance to the marker lies within
                                // ±10% of the measured distance. This forms a ring around each
                                // marker. With a measured distance of 2.0 the ring spans 1.8 to
                                // 2.2.
                                if (dist <= margin * distances[i] + distances[i] && dist >= distances[i] - margin * distances[i])
                                {
                                    hypothesis[x, y] += 1;
                                }
                            }
                            // max is updated for every cell on every qualifying blob. Because
                            // counts only grow, it ends as the highest count anywhere in the grid.
                            if (max < hypothesis[x, y]) max = hypothesis[x, y];
                        }
                    }
                }
            }


            // null, not an empty list, is returned when no cell got a vote. This happens with no
            // qualifying blobs or no matching markers, and callers receive it as the heat map.
            if (max > 0)
                return this.getHypothesis(hypothesis, max, false);
            else return null;


        }


        /// <summary>
        /// This handler writes shared _state, so it runs exclusively: one request at a time.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> GetLocationHandler(GetLocation request)
        {
            // A request without a blob image or a map is answered with a Fault and leaves state
            // unchanged.
            if (request.Body.blobImage == null || request.Body.map == null)
            {
                request.ResponsePort.Post(new Fault());
            }
            else
            {

                //copy the FoundBlob array from the request
                List<FoundBlob> blobs = new List<FoundBlob>();
                // blobs may be the list held in state, its own copy, so Clear empties that copy
                // before it is refilled.
                if (this._state.BlobArray != null) blobs = this._state.BlobArray;
                List<FoundBlob> requestBlobs = request.Body.blobImage.Body.Results;
                blobs.Clear();
                foreach (FoundBlob blob in requestBlobs)
                    blobs.Add(blob);
                this._state.BlobArray = blobs;     //store it locally

                // Replaces the copy made above with a fresh copy of the request's list, so state
                // never holds the caller's Results list and the next request can't clear it.
                this._state.BlobArray = new List<FoundBlob>(request.Body.blobImage.Body.Results);
                this._state.MapState = request.Body.map;

                // getLocations reads BlobArray and MapState. Both must be assigned before this
                // call.
                List<Heat> heatMap = getLocations();
                this._state.HeatMap = heatMap;

                request.ResponsePort.Post(new GetLocationResponse(this._state.HeatMap));
            }
            yield break;
        }
    }

    /// <summary>
    /// LocalizeService Contract class
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// Service Contract Identifier
        /// </summary>
        [DataMember]
        public const String Identifier = "http://schemas.tempuri.org/2010/11/localize.html";
    }

    /// <summary>
    /// LocalizeService State
    /// </summary>
    [DataContract]
    public class LocalizeState
    {
        public List<FoundBlob> _blobArray;
        public WorldMapState _mapState;
        public List<Location> _locationArray;
        public List<Heat> _heatMap;

        [Description("blob array")]
        [DataMember]
        public List<FoundBlob> BlobArray
        {
            get => _blobArray;
            set => _blobArray = value;
        }

        [Description("map state")]
        [DataMember]
        public WorldMapState MapState
        {
            get
            {
                return _mapState;
            }
            set
            {
                _mapState = value;
            }
        }

        [DataMember, Description("location array")]
        public List<Location> LocationArray
        {
            get => _locationArray;
            set => _locationArray = value;
        }

        [DataMember, Description("Heat Map array")]
        public List<Heat> HeatMap
        {
            get => _heatMap;
            set => _heatMap = value;
        }
    }

    /// <summary>
    /// Simple Location container with double x and y fields.
    /// </summary>
    [DataContract]
    public class Location
    {
        /// <summary>
        /// x-coordinate
        /// </summary>
        [DataMember]
        public double x;

        /// <summary>
        /// y-coordinate
        /// </summary>
        [DataMember]
        public double y;

        /// <summary>
        /// Default Constructor. Initializes x and y values to 0.
        /// </summary>
        public Location()
        {
        }

        /// <summary>
        /// Convenient constructor to set x and y coordinates.
        /// </summary>
        /// <param name="_x">X coordinate</param>
        /// <param name="_y">Y coordinate</param>
        public Location(double _x, double _y)
        {
            x = _x;
            y = _y;
        }

    }

    /// <summary>
    /// Simple geometric container holding a location and int to represent its color in the heat map.
    /// </summary>
    [DataContract]
    public class Heat
    {
        /// <summary>
        /// location
        /// </summary>
        [DataMember]
        public Location l;

        /// <summary>
        /// colorval
        /// </summary>
        [DataMember]
        public int colorval;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public Heat()
        {
        }

        /// <summary>
        /// Convenient constructor to set the location and color value.
        /// </summary>
        /// <param name="_l">Location</param>
        /// <param name="_colorval">Int</param>
        public Heat(Location _l, int _colorval)
        {
            l = _l;
            colorval = _colorval;
        }

    }

    /// <summary>
    /// LocalizeService Main Operations Port
    /// </summary>
    [ServicePort]
    public class LocalizeOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Subscribe, GetLocation>
    {
        /// <summary>
        /// Posts a GetLocation request; the heat map or a Fault arrives on the returned port.
        /// </summary>
        public virtual PortSet<GetLocationResponse, Fault> GetLocation(GetLocationRequestType body)
        {
            if ((body == null))
            {
                body = new GetLocationRequestType();
            }
            GetLocation op = new GetLocation(body);
            Post(op);
            return op.ResponsePort;
        }
    }

    /// <summary>
    /// Request convience type
    /// </summary>
    public class GetLocation : Get<GetLocationRequestType, PortSet<GetLocationResponse, Fault>>
    {
        /// <summary>
        /// GetLocation Constructor
        /// </summary>
        public GetLocation() : 
                base()
        {
        }
        /// <summary>
        /// GetLocation Constructor
        /// </summary>
        public GetLocation(GetLocationRequestType body) : 
                base(body)
        {
        }
        /// <summary>
        /// GetLocation Constructor
        /// </summary>
        public GetLocation(GetLocationRequestType body, PortSet<GetLocationResponse, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// GetLocationRequest type
    /// </summary>
    [DataContract, DataMemberConstructor]
    public class GetLocationRequestType
    {
        [DataMember]
        public ImageProcessed blobImage;
        [DataMember]
        public WorldMapState map;

        public GetLocationRequestType() { }
        public GetLocationRequestType(ImageProcessed _blobImage, WorldMapState _map)
        {
            blobImage = _blobImage;
            map = _map;
        }
    }

    /// <summary>
    /// GetLocationResponse type
    /// </summary>
    [DataContract, DataMemberConstructor]
    public class GetLocationResponse
    {
        [DataMember]
        public List<Heat> heatMap;

        public GetLocationResponse() { }

        public GetLocationResponse(List<Heat> _heatMap)
        {
            heatMap = _heatMap;
        }
    }

    /// <summary>
    /// LocalizeService Get Operation
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<LocalizeState, Fault>>
    {
        /// <summary>
        /// Get Constructor
        /// </summary>
        public Get() : 
                base()
        {
        }
        /// <summary>
        /// Get Constructor
        /// </summary>
        public Get(GetRequestType body) : 
                base(body)
        {
        }
        /// <summary>
        /// Get Constructor
        /// </summary>
        public Get(GetRequestType body, PortSet<LocalizeState, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// LocalizeService Subscribe Operation
    /// </summary>
    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        /// <summary>
        /// Subscribe Constructor
        /// </summary>
        public Subscribe() : 
                base()
        {
        }
        /// <summary>
        /// Subscribe Constructor
        /// </summary>
        public Subscribe(SubscribeRequestType body) : 
                base(body)
        {
        }
        /// <summary>
        /// Subscribe Constructor
        /// </summary>
        public Subscribe(SubscribeRequestType body, PortSet<SubscribeResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
}
