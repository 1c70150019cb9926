/*
 * Defines the SRV-1 drive contract and the port a caller uses to talk to it. The two CreateService
 * overloads build a ServiceInfoType tagged with the contract identifier, attach any partners, and
 * post a Create request to a constructor service. Each returns the response port right away, so
 * the caller must receive on that port to learn whether creation succeeded. CombinedOperationsPort
 * exposes two operation ports together: one for this drive contract and one for the common
 * robotics drive contract.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using W3C.Soap;
using Microsoft.Robotics.Services.Drive.Proxy;
namespace SRV1.Drive.Proxy
{
    /// <summary>
	/// Drive Contract class
	/// </summary>
	[Description("New Drive service for SRV-1")]
	[XmlType(IncludeInSchema = false)]
	[DisplayName("SRV-1 Drive")]
	public class Contract {

        /// <summary>
        /// Both the create requests and the port metadata are keyed on this contract URI, so it
        /// must match the URI the drive service declares.
        /// </summary>
        public const string Identifier = "http://schemas.teltatia.edu/2010/10/drive.html";


        #region Constructors

        /// <summary>
        /// Create drive instance
        /// </summary>
        /// <param name="constructorServicePort">The Constructor Port for the Creating DSS Service</param>
        /// <param name="service">Service URI</param>
        /// <param name="partners">Service partners</param>
        /// <returns>Create response port</returns>
        public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            // The caller gets this port back before the service exists, and the CreateResponse or
            // a fault arrives on it later.
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, service);
            // A caller can pass an explicit null array, and then no partner list is set; an empty
            // array gives an empty list.
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            // Post only queues the request and returns, so creation runs asynchronously.
            constructorServicePort.Post(create);
            return response;
        }

        /// <summary>
        /// Create drive instance
        /// </summary>
        /// <param name="constructorServicePort">The Constructor Port for the Creating DSS Service</param>
        /// <param name="partners">Service partners</param>
        /// <returns>Create response port</returns>
        public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            // Unlike the other overload, no service URI is given here, only the contract
            // identifier.
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            constructorServicePort.Post(create);
            return response;
        }

        #endregion

    }

    /// <summary>
    /// Combined operations port for the drive service
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort {

		/// <summary>
		/// Receives the operations defined by this drive contract.
		/// </summary>
		public DriveOperations DriveOperations;
		/// <summary>
		/// Receives operations from the common robotics drive contract, so clients written against
		/// the generic drive can use the same service.
		/// </summary>
		public Microsoft.Robotics.Services.Drive.Proxy.DriveOperations RoboticsCommonDriveOperations;

        #region Constructors

        /// <summary>
        /// Default constructor for type
        /// </summary>
		public CombinedOperationsPort() : base()
        {
			this.DriveOperations = new DriveOperations(); 
			this.RoboticsCommonDriveOperations = new Microsoft.Robotics.Services.Drive.Proxy.DriveOperations();
			// Both ports are created before Initialize, so the metadata points at real ports, and
			// each is registered under its own contract identifier.
			this.Initialize(new DssOperationsPortMetadata[]{ 
				new DssOperationsPortMetadata(DriveOperations, Contract.Identifier, "DriveOperations", ""),
				new DssOperationsPortMetadata(RoboticsCommonDriveOperations, Microsoft.Robotics.Services.Drive.Proxy.Contract.Identifier, "RoboticsCommonDriveOperations", null),
			});
        }
        #endregion

    }
}
