/*
 * Serves the robot's left camera image as a webcam service, both on its own port and on the
 * generic webcam contract. The constructor connects the static controller if it reports no
 * connection. Start then runs a timer that fetches a frame every 1000 ms and, when the fetch
 * succeeds, notifies subscribers. QueryFrame fetches a fresh frame on request and returns it PNG
 * encoded. TakeFrame is the one place frames are fetched; it writes the image size and time into
 * the state, which Get returns and Replace overwrites. TakeFrame runs both on the timer's thread
 * and inside concurrent handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using webcam = Microsoft.Robotics.Services.WebCam.Proxy;
using SRV1.Properties;

namespace SRV1.Camera
{
    [DisplayName("SRV1 Camera Service")]
    [Description("New SRV1 Camera service")]
    [Contract(Contract.Identifier)]
    [AlternateContract(webcam.Contract.Identifier)]
    class CameraService : DsspServiceBase
    {
        /// <summary>
        /// A new frame is taken from the robot and announced to subscribers this often.
        /// </summary>
        const int FrameIntervalInMs = 1000;

        [ServiceState]
        SRV1State _state = new SRV1State();

        [ServicePort("/SRV1Camera", AllowMultipleInstances = true)]
        SRV1Operations _mainPort = new SRV1Operations();

        [AlternateServicePort(AlternateContract = webcam.Contract.Identifier)]
        webcam.WebCamOperations _webCamPort = new webcam.WebCamOperations();

        [SubscriptionManagerPartner]
        SubscriptionManagerPort _submgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// The robot link, shared with the drive service.
        /// </summary>
        static AForgeNetController.AForgeNetController _srv1 = new AForgeNetController.AForgeNetController();

        Timer _frameTimer;

        public CameraService(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
            if (!_srv1.IsConnected)
            {
                _srv1.Connect(Settings.Default.IpAddress);
            }
            _state.CameraDeviceName = "SRV-1 left camera";
        }

        protected override void Start()
        {
            base.Start();
            // A due time of 0 takes the first frame at once, then one every FrameIntervalInMs. The
            // timer is kept in a field so that it stays referenced while the service runs.
            _frameTimer = new Timer(delegate { NotifyNewFrame(); }, null, 0, FrameIntervalInMs);
        }

        /// <summary>
        /// Takes a frame from the robot and tells the subscribers that a new frame came.
        /// </summary>
        void NotifyNewFrame()
        {
            if (TakeFrame() != null)
            {
                // The notification carries only the frame time that TakeFrame just recorded, not
                // the image, so a subscriber that wants the pixels must send QueryFrame.
                SendNotification(_submgrPort, new webcam.UpdateFrame(new webcam.UpdateFrameRequest(_state.LastFrameUpdate)));
            }
        }

        /// <summary>
        /// Takes the robot's current left frame and records its size and time in the state.
        /// </summary>
        Bitmap TakeFrame()
        {
            Bitmap frame;
            // Any exception from the controller turns into null and leaves the state untouched.
            // The timer then skips the notification, and QueryFrame answers with a fault.
            try
            {
                frame = _srv1.GetLeftImage();
            }
            catch (Exception)
            {
                return null;
            }
            _state.ImageSize = frame.Size;
            _state.LastFrameUpdate = DateTime.Now;
            return frame;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(PortFieldName = "_webCamPort")]
        public virtual IEnumerator<ITask> GetHandler(webcam.Get get)
        {
            // The state object itself is posted, not a copy.
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// Answers with the robot's current left frame, PNG encoded.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        [ServiceHandler(PortFieldName = "_webCamPort")]
        public virtual IEnumerator<ITask> QueryFrameHandler(webcam.QueryFrame query)
        {
            Bitmap frame = TakeFrame();
            if (frame == null)
            {
                query.ResponsePort.Post(new W3C.Soap.Fault { Reason = "no frame from the robot" });
                yield break;
            }
            // The response carries the PNG bytes, the bitmap's size, the PNG format id for
            // decoding, and the time TakeFrame stored.
            MemoryStream png = new MemoryStream();
            frame.Save(png, ImageFormat.Png);
            webcam.QueryFrameResponse response = new webcam.QueryFrameResponse();
            response.Frame = png.ToArray();
            response.Size = frame.Size;
            response.Format = ImageFormat.Png.Guid;
            response.TimeStamp = _state.LastFrameUpdate;
            query.ResponsePort.Post(response);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_webCamPort")]
        public virtual IEnumerator<ITask> ReplaceHandler(webcam.Replace replace)
        {
            // Exclusive, so no concurrent handler reads the state while the request body is copied
            // into it.
            replace.Body.CopyTo(_state);
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_webCamPort")]
        public virtual IEnumerator<ITask> SubscribeHandler(webcam.Subscribe subscribe)
        {
            // Subscribers registered here receive the UpdateFrame notifications sent by the timer.
            SubscribeHelper(_submgrPort, subscribe.Body, subscribe.ResponsePort);
            yield break;
        }
    }
}
