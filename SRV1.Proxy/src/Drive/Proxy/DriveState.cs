/*
 * Declares the proxy's drive state, which adds nothing to the generic two-wheel differential drive
 * state but is serialized under its own contract namespace and XML root, and a Get message whose
 * response port carries either that state or a Fault.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using System.Xml.Serialization;
using W3C.Soap;
using drive = Microsoft.Robotics.Services.Drive.Proxy;

namespace SRV1.Drive.Proxy
{
    /// <summary>
    /// The SRV-1 drive state as the proxy sees it: the generic differential-drive state.
    /// </summary>
    [DataContract(Namespace = "http://schemas.teltatia.edu/2010/10/drive.html")]
    [XmlRoot(Namespace = "http://schemas.teltatia.edu/2010/10/drive.html", ElementName = "DriveState")]
    public class DriveState : drive.DriveDifferentialTwoWheelState
    {
    }

    [XmlType(IncludeInSchema = false)]
    public class Get : Get<GetRequestType, PortSet<DriveState, Fault>>
    {
        public Get()
        {
        }

        public Get(GetRequestType body)
            : base(body)
        {
        }

        /// <summary>
        /// Lets the caller supply the port it will wait on for the DriveState or Fault reply.
        /// </summary>
        public Get(GetRequestType body, PortSet<DriveState, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
}
