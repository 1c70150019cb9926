/*
 * The vision service: opens VisionForm on the UI thread, polls its webcam partner and shows each
 * frame as the camera view, and paints the blobs, the map and the robot's likely positions that
 * it is sent. Closing the window drops the service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using Microsoft.Ccr.Adapters.WinForms;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;
using blobtracker = Microsoft.Robotics.Services.Sample.BlobTracker.Proxy;
using webcam = Microsoft.Robotics.Services.WebCam.Proxy;

namespace Microsoft.Robotics.Services.Sample.SimpleVision
{
    [DisplayName("SimpleVision")]
    [Description("Shows the camera, the blobs and the map with the robot's likely positions.")]
    [Contract(Contract.Identifier)]
    class SimpleVisionService : DsspServiceBase
    {
        [ServiceState]
        SimpleVisionState _state = new SimpleVisionState();

        /// <summary>
        /// Only one instance may exist at this path.
        /// </summary>
        [ServicePort("/SimpleVision", AllowMultipleInstances = false)]
        SimpleVisionOperations _mainPort = new SimpleVisionOperations();

        [SubscriptionManagerPartner]
        SubscriptionManagerPort _submgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Binds to an existing service on the webcam contract, or creates one if none exists;
        /// PollWebCam queries it.
        /// </summary>
        [Partner("WebCam", Contract = webcam.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        webcam.WebCamOperations _webCamPort = new webcam.WebCamOperations();

        /// <summary>
        /// Assigned on the UI thread inside the RunForm delegate, so it stays null until the window
        /// exists. OnForm checks for that.
        /// </summary>
        VisionForm _form;
        Timer _pollTimer;

        public SimpleVisionService(DsspServiceCreationPort creationPort) : base(creationPort)
        {
            // Set before Start, which uses it as the timer period: 250 ms gives four frame queries
            // a second.
            _state.WebCamPollingIntervalInMs = 250;
        }

        protected override void Start()
        {
            base.Start();
            // The form is built on the WinForms thread and is handed the main port.
            WinFormsServicePort.Post(new RunForm(delegate
            {
                _form = new VisionForm(_mainPort);
                return _form;
            }));
            // The first poll runs at once and may finish before the form exists. OnForm then drops
            // the image, and later polls fill it in.
            _pollTimer = new Timer(delegate { PollWebCam(); }, null, 0, _state.WebCamPollingIntervalInMs);
        }

        void PollWebCam()
        {
            // Each poll sends its own query without waiting for earlier ones. A fault is ignored,
            // so the last image stays on screen.
            Activate(Arbiter.Choice(_webCamPort.QueryFrame(),
                delegate (webcam.QueryFrameResponse frame)
                {
                    // Decodes whatever encoding the camera returns, such as the camera service's
                    // PNG.
                    Bitmap image = new Bitmap(new MemoryStream(frame.Frame));
                    OnForm(delegate { _form.CameraImage = image; });
                },
                delegate (Fault f) { }));
        }

        /// <summary>
        /// Runs the call on the UI thread once the window is open.
        /// </summary>
        void OnForm(Handler call)
        {
            WinFormsServicePort.Post(new FormInvoke(delegate
            {
                // Calls posted before the window exists or after it closes are dropped, not run.
                if (_form != null && !_form.IsDisposed) call();
            }));
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            get.ResponsePort.Post(_state);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            SubscribeHelper(_submgrPort, subscribe.Body, subscribe.ResponsePort);
            yield break;
        }

        /// <summary>
        /// Draws each found blob in its colour within its bounds and shows that as the blob view.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> PaintBlobsHandler(PaintBlobs paint)
        {
            // Replaces the stored blobs with the ones in the message, then redraws all of them on
            // a black image of the state's fixed size.
            _state.BlobArray = paint.Body.blobImage.Body.Results;
            Bitmap bmp = new Bitmap(SimpleVisionState.ImageWidth, SimpleVisionState.ImageHeight);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                foreach (blobtracker.FoundBlob blob in _state.BlobArray)
                {
                    using (SolidBrush brush = new SolidBrush(blob.BlobColor))
                    {
                        // Min and Max are both inclusive, hence the +1: MinX 10 and MaxX 19 fill a
                        // rectangle 10 pixels wide.
                        g.FillRectangle(brush, (float)blob.MinX, (float)blob.MinY, (float)(blob.MaxX - blob.MinX + 1), (float)(blob.MaxY - blob.MinY + 1));
                    }
                }
            }
            _state.BlobBmp = bmp;
            // The form gets its own copy, so the UI thread never draws the bitmap held in the
            // state.
            Bitmap shown = new Bitmap(bmp);
            OnForm(delegate { _form.TestImage = shown; });
            paint.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> PaintMapHandler(PaintMap paint)
        {
            // The map is stored first, so Get reflects it even if the window is closed.
            _state.MapState = paint.Body.map;
            OnForm(delegate
            {
                _form.Map = _state.MapState;
                _form.Refresh();
            });
            paint.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> PaintRobotHandler(PaintRobot paint)
        {
            _state.RobotLocationsState = paint.Body.robotLocations;
            OnForm(delegate
            {
                _form.RobotLocations = _state.RobotLocationsState;
                _form.Refresh();
            });
            paint.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Closes the window, if it is still open, and ends the service.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Teardown)]
        public IEnumerator<ITask> DropHandler(DsspDefaultDrop drop)
        {
            // The timer stops first, so no further polls post frames to a closing window.
            _pollTimer.Dispose();
            // Closing goes through OnForm, so nothing happens if the window is already gone.
            OnForm(delegate { _form.Close(); });
            DefaultDropHandler(drop);
            yield break;
        }
    }
}
