/*
 * Stand-in for the robotics runtime's sample blob tracker (BlobTracker proxy and service). It takes
 * each new frame of its webcam partner (dropping those that come while one is processed), finds for each colour bin of blobtracker.bins.xml the
 * pixels inside the bin's RGB range, reports them as one blob (area, bounds, mean, colour) and
 * notifies its subscribers with ImageProcessed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;
using webcam = Microsoft.Robotics.Services.WebCam.Proxy;

namespace Microsoft.Robotics.Services.Sample.BlobTracker.Proxy
{
    public sealed class Contract
    {
        public const string Identifier = "urn:stand-in:blobtracker";
    }

    [DataContract]
    public class FoundBlob
    {
        [DataMember] public string Name;
        [DataMember] public Color BlobColor;
        [DataMember] public double Area;
        [DataMember] public double MeanX, MeanY;
        [DataMember] public double MinX, MaxX, MinY, MaxY;
    }

    [DataContract]
    public class ImageResult
    {
        [DataMember] public DateTime TimeStamp;
        [DataMember] public List<FoundBlob> Results = new List<FoundBlob>();
    }

    public class ImageProcessed : Update<ImageResult, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public ImageProcessed() { }
        public ImageProcessed(ImageResult body) : base(body) { }
    }

    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>> { }

    public class BlobTrackerOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Subscribe, ImageProcessed>
    {
        /// <summary>
        /// The types are ignored here, so the request carries no TypeFilter, whereas the runtime's
        /// generated proxy turns them into the request's type filter.
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort, params Type[] types)
        {
            Subscribe op = new Subscribe();
            op.NotificationPort = notificationPort;
            Post(op);
            return op.ResponsePort;
        }
    }

    [Contract(Contract.Identifier)]
    class BlobTrackerService : DsspServiceBase
    {
        class Bin
        {
            public string Name;
            public Color Color;
            public int RedMin, RedMax, GreenMin, GreenMax, BlueMin, BlueMax;
        }

        [ServicePort("/BlobTracker")]
        BlobTrackerOperations _mainPort = new BlobTrackerOperations();

        [SubscriptionManagerPartner]
        SubscriptionManagerPort _submgrPort = new SubscriptionManagerPort();

        [Partner("WebCam", Contract = webcam.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        webcam.WebCamOperations _webCamPort = new webcam.WebCamOperations();
        webcam.WebCamOperations _webCamNotify = new webcam.WebCamOperations();

        List<Bin> _bins;
        int _busy;

        public BlobTrackerService(DsspServiceCreationPort creationPort) : base(creationPort) { }

        protected override void Start()
        {
            string file = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "blobtracker.bins.xml");
            _bins = XDocument.Load(file).Root.Elements("bin").Select(b => new Bin
            {
                Name = (string)b.Attribute("name"),
                Color = Color.FromName((string)b.Attribute("color")),
                RedMin = (int)b.Attribute("redMin"), RedMax = (int)b.Attribute("redMax"),
                GreenMin = (int)b.Attribute("greenMin"), GreenMax = (int)b.Attribute("greenMax"),
                BlueMin = (int)b.Attribute("blueMin"), BlueMax = (int)b.Attribute("blueMax"),
            }).ToList();
            base.Start();
            _webCamPort.Subscribe(_webCamNotify);
            Activate(Arbiter.Receive<webcam.UpdateFrame>(true, _webCamNotify, delegate
            {
                if (Interlocked.Exchange(ref _busy, 1) == 0) SpawnIterator(ProcessFrame);
            }));
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public void SubscribeHandler(Subscribe subscribe)
        {
            SubscribeHelper(_submgrPort, subscribe.Body, subscribe.ResponsePort);
        }

        IEnumerator<ITask> ProcessFrame()
        {
            yield return Arbiter.Choice(_webCamPort.QueryFrame(),
                delegate (webcam.QueryFrameResponse frame)
                {
                    Bitmap image = new Bitmap(new MemoryStream(frame.Frame));
                    ImageResult result = new ImageResult { TimeStamp = frame.TimeStamp, Results = FindBlobs(image) };
                    SendNotification(_submgrPort, new ImageProcessed(result));
                },
                delegate (Fault f) { Console.WriteLine("BlobTracker: no frame: " + f); });
            _busy = 0;
        }

        List<FoundBlob> FindBlobs(Bitmap image)
        {
            FoundBlob[] blobs = _bins.Select(bin => new FoundBlob { Name = bin.Name, BlobColor = bin.Color, MinX = image.Width, MinY = image.Height }).ToArray();
            BitmapData data = image.LockBits(new Rectangle(Point.Empty, image.Size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            image.UnlockBits(data);
            for (int y = 0; y < data.Height; y++)
            {
                for (int x = 0; x < data.Width; x++)
                {
                    int at = y * data.Stride + 3 * x;
                    int b = pixels[at], g = pixels[at + 1], r = pixels[at + 2];
                    for (int i = 0; i < _bins.Count; i++)
                    {
                        Bin bin = _bins[i];
                        if (r < bin.RedMin || r > bin.RedMax || g < bin.GreenMin || g > bin.GreenMax || b < bin.BlueMin || b > bin.BlueMax)
                            continue;
                        FoundBlob blob = blobs[i];
                        blob.Area++;
                        blob.MeanX += x;
                        blob.MeanY += y;
                        blob.MinX = Math.Min(blob.MinX, x);
                        blob.MaxX = Math.Max(blob.MaxX, x);
                        blob.MinY = Math.Min(blob.MinY, y);
                        blob.MaxY = Math.Max(blob.MaxY, y);
                    }
                }
            }
            foreach (FoundBlob blob in blobs.Where(b => b.Area > 0))
            {
                blob.MeanX /= blob.Area;
                blob.MeanY /= blob.Area;
            }
            return blobs.Where(b => b.Area > 0).ToList();
        }
    }
}
