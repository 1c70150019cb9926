/*
 * Defines the data contracts and the port set for a camera service: frame query requests and
 * responses, a frame update request, and the state that Get returns. A frame travels as a raw byte
 * array together with its pixel size and a timestamp, and the query types add a format Guid. The
 * port set combines the default lookup and drop operations, the local Get, which answers with
 * SRV1State or a Fault, and the subscribe, update-frame and query-frame operations of the WebCam
 * proxy contract.
 */
using System;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using System.Drawing;

namespace SRV1.Camera
{
    /// <summary>
    /// Holds the identifier string that names this camera service's contract.
    /// </summary>
    public sealed class Contract
    {
        [DataMember]
        public const string Identifier = "http://schemas.robotlab.example/2010/09/srv1.html";
    }

    /// <summary>
    /// QueryFrameResponse
    /// </summary>
    [DataContract]
    public class QueryFrameResponse
    {
        /// <summary>
        /// Returns one frame's bytes together with the timestamp, size and format Guid that go with
        /// them.
        /// </summary>
        private DateTime _timeStamp;
        private Guid _format;
        private byte[] _frame;
        private Size _size;

        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        [DataMember]
        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        [DataMember]
        public byte[] Frame
        {
            get { return _frame; }
            set { _frame = value; }
        }

        [DataMember]
        public Guid Format
        {
            get { return _format; }
            set { _format = value; }
        }
    }

    /// <summary>
    /// QueryFrame
    /// </summary>
    [DataContract]
    public class QueryFrameRequest
    {
        /// <summary>
        /// Asks for a frame by size, format and timestamp; unlike the response, it carries no image
        /// bytes.
        /// </summary>
        private DateTime _timeStamp;
        private Guid _format;
        private Size _size;

        [DataMember]
        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        [DataMember]
        public Guid Format
        {
            get { return _format; }
            set { _format = value; }
        }

        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
    }

    /// <summary>
    /// Update
    /// </summary>
    [DataContract]
    public class UpdateFrameRequest
    {
        /// <summary>
        /// Carries only a timestamp.
        /// </summary>
        private DateTime _timeStamp;

        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
    }

    /// <summary>
    /// SRV1State
    /// </summary>
    [DataContract]
    public class SRV1State
    {
        /// <summary>
        /// State returned by Get: frame bytes with their size and timestamp, and no format field.
        /// </summary>
        byte[] _frame;
        DateTime _timeStamp;
        Size _size;

        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        [DataMember]
        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        [DataMember]
        public byte[] Frame
        {
            get { return _frame; }
            set { _frame = value; }
        }
    }

    /// <summary>
    /// SRV1 Main Port Definition
    /// </summary>
    [ServicePort]
    public class SRV1Operations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get,
        Microsoft.Robotics.Services.WebCam.Proxy.Subscribe, 
        Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrame, 
        Microsoft.Robotics.Services.WebCam.Proxy.QueryFrame>
    {
    }

    /// <summary>
    /// SRV1 Get Operation
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<SRV1State, Fault>>
    {
        /// <summary>
        /// The three constructors mirror the base Get: empty, body only, or body with an explicit
        /// response port that receives SRV1State or a Fault.
        /// </summary>
        public Get()
        {
        }
        public Get(GetRequestType body)
            : base(body)
        {
        }
        public Get(GetRequestType body, PortSet<SRV1State, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// SRV1 Subscribe Operation
    /// </summary>
    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        /// <summary>
        /// Has the same three constructor forms; the port set above uses the WebCam proxy's
        /// Subscribe type rather than this one.
        /// </summary>
        public Subscribe()
        {
        }
        public Subscribe(SubscribeRequestType body) : base(body) { }
        public Subscribe(SubscribeRequestType body, PortSet<SubscribeResponseType, Fault> responsePort)
            : base(body, responsePort) { }
    }
}
