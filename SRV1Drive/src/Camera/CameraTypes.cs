using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using webcam = Microsoft.Robotics.Services.WebCam.Proxy;

namespace SRV1.Camera
{
    public sealed class Contract
    {
        [DataMember]
        public const string Identifier = "http://schemas.teltatia.edu/2010/10/srv1.html";
    }

    /// <summary>
    /// The camera's state is the generic webcam state.
    /// </summary>
    [DataContract]
    public class SRV1State : webcam.WebCamState
    {
    }

    /// <summary>
    /// The generic webcam operations, under this service's own contract.
    /// </summary>
    [ServicePort]
    public class SRV1Operations : PortSet<DsspDefaultLookup, DsspDefaultDrop,
        webcam.Subscribe, webcam.QueryFrame, webcam.UpdateFrame, webcam.Get, webcam.Replace>
    {
    }
}
