/*
 * Gives callers a typed way to create the service and send it messages. Contract.CreateService
 * posts a Create request to the constructor service and hands back the port where the outcome will
 * arrive. The Get, Subscribe and InitController classes bind each operation to its body and
 * response port types. AForgeNetOperations groups them with the standard lookup and drop
 * operations into one port set. Every helper there builds a request, wraps it, posts it and
 * returns the response port without waiting, so callers must receive on that port to get the
 * result or a Fault.
 */
namespace ExampleSRV1App.Proxy
{
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Ccr.Core;
    using System.Collections.Generic;
    using Microsoft.Dss.Core.DsspHttp;
    using System;
    using W3C.Soap;
    using System.Xml.Serialization;
    using Microsoft.Dss.Core.Attributes;
    using System.ComponentModel;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Services.Constructor;
    
    
    /// <summary>
    /// Holds the contract identifier that names this service type, and static helpers that ask a
    /// constructor service to start an instance of it.
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    [DisplayName("ExampleSRV1App")]
    [Description("Provides acces to the Surveyor SRV-1 controller service")]
    public class Contract
    {
        
        /// <summary>
        /// DSS Contract Identifier for ExampleSRV1App
        /// </summary>
        public const string Identifier = "http://schemas.teltatia.edu/2010/09/examplesrv1app.html";
        
        /// <summary>
        /// Create ExampleSRV1App Service
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            // A new response port per call keeps each creation's reply separate; the caller
            // receives a CreateResponse or a Fault on it.
            DsspResponsePort<CreateResponse> resultPort = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, service);
            // Calling with no partners gives an empty array, not null, so PartnerList becomes an
            // empty list; only an explicit null argument leaves PartnerList unset.
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Create create = new Create(serviceInfo, resultPort);
            // Posting returns at once and creation completes later, so the returned port stays
            // empty until the constructor service answers.
            constructorServicePort.Post(create);
            return resultPort;
        }
        
        /// <summary>
        /// Create ExampleSRV1App Service
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> resultPort = new DsspResponsePort<CreateResponse>();
            // Same as the overload above, except that the service name is passed as null rather
            // than chosen by the caller.
            ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, null);
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            Create create = new Create(serviceInfo, resultPort);
            constructorServicePort.Post(create);
            return resultPort;
        }
    }
    
    /// <summary>
    /// AForgeNet Get Operation
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, PortSet<AForgeNetState, Fault>>
    {
        
        /// <summary>
        /// Wraps a Get request whose reply is an AForgeNetState snapshot on success or a Fault on
        /// failure.
        /// </summary>
        public Get() : 
                base()
        {
        }
        
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body) : 
                base(body)
        {
        }
        
        /// <summary>
        /// Use this constructor to send the state or Fault reply to a port the caller already
        /// listens on.
        /// </summary>
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, PortSet<AForgeNetState, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// AForgeNet Subscribe Operation
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    public class Subscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<SubscribeRequestType, DsspResponsePort<SubscribeResponseType>, AForgeNetOperations>
    {
        
        /// <summary>
        /// Wraps a subscription request; the third type argument makes notifications arrive as
        /// AForgeNetOperations messages.
        /// </summary>
        public Subscribe() : 
                base()
        {
        }
        
        public Subscribe(SubscribeRequestType body) : 
                base(body)
        {
        }
        
        public Subscribe(SubscribeRequestType body, DsspResponsePort<SubscribeResponseType> responsePort) : 
                base(body, responsePort)
        {
        }
        
        /// <summary>
        /// The notification port passed here receives the service's later notifications, separate
        /// from the one-time subscribe reply on responsePort.
        /// </summary>
        public Subscribe(SubscribeRequestType body, DsspResponsePort<SubscribeResponseType> responsePort, AForgeNetOperations notificationPort) : 
                base(body, responsePort, notificationPort)
        {
        }
    }
    
    /// <summary>
    /// AForgeNet InitController Operation
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    public class InitController : Submit<InitControllerRequest, DsspResponsePort<DefaultSubmitResponseType>>
    {
        
        /// <summary>
        /// Sends InitControllerRequest as a Submit operation, whose success reply is
        /// DefaultSubmitResponseType; a failure arrives as a Fault on the same response port.
        /// </summary>
        public InitController() : 
                base()
        {
        }
        
        public InitController(InitControllerRequest body) : 
                base(body)
        {
        }
        
        public InitController(InitControllerRequest body, DsspResponsePort<DefaultSubmitResponseType> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// AForgeNet Operations Port
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    public class AForgeNetOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Subscribe, InitController>
    {
        
        /// <summary>
        /// Posting any of the five operation types into this port set routes it to the port for
        /// that type, where the service's handlers pick it up; the helpers below are shortcuts for
        /// building and posting each one.
        /// </summary>
        public AForgeNetOperations()
        {
        }
        
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            // Each call makes its own request body and operation, so concurrent callers never
            // share a response port.
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// The out overloads also hand back the posted operation, which gives access to its body
        /// and response port after posting.
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            operation = new DsspDefaultLookup(body);
            Post(operation);
            // The two-type response port converts to a CCR Choice, which runs one of its handlers
            // for whichever of the success reply or Fault arrives.
            return operation.ResponsePort;
        }
        
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body)
        {
            // A null body is replaced with a default request, so the posted operation always
            // carries a body.
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body, out DsspDefaultLookup operation)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            }
            operation = new DsspDefaultLookup(body);
            Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// The drop helpers follow the same pattern as lookup; the reply is DefaultDropResponseType
        /// or a Fault.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            operation = new DsspDefaultDrop(body);
            Post(operation);
            return operation.ResponsePort;
        }
        
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body, out DsspDefaultDrop operation)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            }
            operation = new DsspDefaultDrop(body);
            Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Returns the port on which the service's AForgeNetState, or a Fault, will arrive; the
        /// state is not yet available when this method returns.
        /// </summary>
        public virtual PortSet<AForgeNetState, Fault> Get()
        {
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            Get op = new Get(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Get(out Get operation)
        {
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            operation = new Get(body);
            Post(operation);
            return operation.ResponsePort;
        }
        
        public virtual PortSet<AForgeNetState, Fault> Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            Get op = new Get(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, out Get operation)
        {
            if ((body == null))
            {
                body = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            }
            operation = new Get(body);
            Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// Subscribes notificationPort to the service's notifications; each type in types is turned
        /// into a filter string, so only those notification kinds are requested.
        /// </summary>
        public virtual DsspResponsePort<SubscribeResponseType> Subscribe(Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types)
        {
            SubscribeRequestType body = new SubscribeRequestType();
            Subscribe op = new Subscribe(body);
            // The notification port is attached to the operation before posting, because the
            // service reads it when it handles the request.
            op.NotificationPort = notificationPort;
            // A null types leaves TypeFilter unset, while calling with no types gives a
            // zero-length array and so an empty TypeFilter.
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    // For example, types = { typeof(Get) } gives a one-element TypeFilter holding
                    // the description that DsspServiceBase produces for Get.
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Same as the overload above, but also returns the posted operation and a Choice over the
        /// reply.
        /// </summary>
        public virtual Choice Subscribe(Microsoft.Ccr.Core.IPort notificationPort, out Subscribe operation, params System.Type[] types)
        {
            SubscribeRequestType body = new SubscribeRequestType();
            operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(operation);
            return operation.ResponsePort;
        }
        
        public virtual DsspResponsePort<SubscribeResponseType> Subscribe(SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, params System.Type[] types)
        {
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            Subscribe op = new Subscribe(body);
            op.NotificationPort = notificationPort;
            if ((types != null))
            {
                // A non-null types array replaces any TypeFilter already set on body: with
                // body.TypeFilter = { "x" } and no types given, the filter becomes a zero-length
                // array.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Subscribe(SubscribeRequestType body, Microsoft.Ccr.Core.IPort notificationPort, out Subscribe operation, params System.Type[] types)
        {
            if ((body == null))
            {
                body = new SubscribeRequestType();
            }
            operation = new Subscribe(body);
            operation.NotificationPort = notificationPort;
            if ((types != null))
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; (i < types.Length); i = (i + 1))
                {
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            Post(operation);
            return operation.ResponsePort;
        }
        
        /// <summary>
        /// InitControllerRequest carries no fields, so every InitController overload sends an
        /// equivalent request; the reply is DefaultSubmitResponseType or a Fault.
        /// </summary>
        public virtual DsspResponsePort<DefaultSubmitResponseType> InitController()
        {
            InitControllerRequest body = new InitControllerRequest();
            InitController op = new InitController(body);
            Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Returns a Choice over the submit reply together with the posted operation, for callers
        /// that wait with a CCR arbiter.
        /// </summary>
        public virtual Choice InitController(out InitController operation)
        {
            InitControllerRequest body = new InitControllerRequest();
            operation = new InitController(body);
            Post(operation);
            return operation.ResponsePort;
        }
        
        public virtual DsspResponsePort<DefaultSubmitResponseType> InitController(InitControllerRequest body)
        {
            // Null is replaced by a new request; because the type is empty, this matches what a
            // caller-supplied body sends.
            if ((body == null))
            {
                body = new InitControllerRequest();
            }
            InitController op = new InitController(body);
            Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice InitController(InitControllerRequest body, out InitController operation)
        {
            if ((body == null))
            {
                body = new InitControllerRequest();
            }
            operation = new InitController(body);
            Post(operation);
            return operation.ResponsePort;
        }
    }
}
