/*
 * Bundles an SRV1 operations port and a WebCam operations port into one combined port, so one
 * service can be reached under either contract.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using SRV1.Camera.Proxy;

namespace SRV1.Camera.Proxy
{
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        public SRV1Operations SRV1Operations;
        public Microsoft.Robotics.Services.WebCam.Proxy.WebCamOperations WebCamOperations;

        public CombinedOperationsPort()
        {
            SRV1Operations = new SRV1Operations();
            WebCamOperations = new Microsoft.Robotics.Services.WebCam.Proxy.WebCamOperations();

            // Each entry links a port to its contract identifier and a name.
            DssOperationsPortMetadata[] portInfo = new DssOperationsPortMetadata[2];
            portInfo[0] = new DssOperationsPortMetadata(SRV1Operations, Contract.Identifier, "SRV1Operations", "");
            portInfo[1] = new DssOperationsPortMetadata(WebCamOperations, Microsoft.Robotics.Services.WebCam.Proxy.Contract.Identifier, "WebCamOperations", null);

            // Runs last, once both ports and their metadata exist.
            Initialize(portInfo);
        }
    }
}
