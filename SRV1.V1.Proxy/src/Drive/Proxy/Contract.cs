/*
 * Names the drive service contract, starts instances of it through the DSS constructor service and
 * groups its operation ports. CreateService only posts a Create message and returns the response
 * port at once, so the caller must receive on that port to learn whether creation succeeded.
 * CombinedOperationsPort exposes this contract's operations and the common robotics drive
 * operations together.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services;
using Microsoft.Dss.Services.Constructor;
using W3C.Soap;
using drive = Microsoft.Robotics.Services.Drive.Proxy;





namespace SRV1.Drive.Proxy
{
    [XmlType(IncludeInSchema = false)]
    [DisplayName("SRV-1 Drive")]
    [Description("Drive service for new SRV-1 service")]
    public class Contract
    {
        public const string Identifier = "http://schemas.robotlab.example/2010/10/drive.html";

        /// <summary>
        /// When partners is null, PartnerList stays unset; otherwise the array is copied into a new
        /// list.
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> responsePort = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, service);
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, responsePort);
            constructorServicePort.Post(create);
            return responsePort;
        }

        /// <summary>
        /// Same as the overload above, but passes null in place of the service string.
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> responsePort = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, responsePort);
            constructorServicePort.Post(create);
            return responsePort;

        }
    }

    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        public DriveOperations DriveOperations = new DriveOperations();
        public drive.DriveOperations RoboticsCommonDriveOperations = new drive.DriveOperations();

        /// <summary>
        /// Registers each port under the contract it answers to: this service's identifier for
        /// DriveOperations, the common drive contract's for RoboticsCommonDriveOperations.
        /// </summary>
        public CombinedOperationsPort()
        {
            DssOperationsPortMetadata[] portMetadata = new DssOperationsPortMetadata[]
            {
                new DssOperationsPortMetadata(DriveOperations, Contract.Identifier, "DriveOperations", ""),
                new DssOperationsPortMetadata(RoboticsCommonDriveOperations, drive.Contract.Identifier, "RoboticsCommonDriveOperations", null),
            };
            Initialize(portMetadata);
        }
    }

}
