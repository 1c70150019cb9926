using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using System.ComponentModel;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Robotics.Services.WebCam.Proxy;

namespace SRV1.Camera.Proxy
{
    /// <summary>
    /// SRV1 Camera Contract class
    /// </summary>
    [DisplayName("SRV1 Camera Service")]
    [Description("New SRV1 Camera service")]
    [XmlType(IncludeInSchema=false)]
    public class Contract
    {
        /// <summary>
        /// SRV1 Camera DSS Service Contract
        /// </summary>
        public const string Identifier = "http://schemas.teltatia.edu/2010/10/srv1.html";

        /// <summary>
        /// Creates an instance of the service given a constructor port
        /// and any partners needed by the service.
        /// </summary>
        /// <param name="constructorServicePort">The destination port to issue the create request to
        /// (typically Microsoft.Dss.Services.Constructor)</param>
        /// <param name="partners">A list of partners needed by this service instance</param>
        /// <returns>A response port which can return a CreateResponse or a Fault</returns>
        /// <remarks>This returns a port that can be used for further orchestration.
        /// If a handler for the response or fault is desired then use "Arbiter.Activate" 
        /// to dispatch the handler"</remarks>
        public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();

            // Contract.Identifier is what the constructor uses to pick the service to start. It
            // must stay identical to the service's own contract identifier or creation faults. A
            // null second argument creates the instance without a friendly contact name.
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            // A null partner array leaves PartnerList as ServiceInfoType set it. A params call
            // with no partners gives an empty array and so an empty list.
            if (partners != null)
                serviceInfo.PartnerList = new List<PartnerType>(partners);

            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            // Creation is asynchronous. The CreateResponse or Fault arrives on response only after
            // the constructor service handles the Create message.
            constructorServicePort.Post(create);
            
            // The port is returned before any reply exists. Callers must activate a receiver on it
            // to learn whether creation succeeded.
            return response;
        }

        /// <summary>
        /// Creates an instance of the service given a constructor port,
        /// a friendly name used for configuration/storage purposes
        /// and any partners needed by the service.
        /// </summary>
        /// <param name="constructorServicePort">The destination port to issue the create request to
        /// (typically Microsoft.Dss.Services.Constructor)</param>
        /// <param name="service">Friendly contact name - used by configuration to associate this service instance</param>
        /// <param name="partners">A list of partners needed by this service instance</param>
        /// <returns>A response port which can return a CreateResponse or a Fault</returns>
        /// <remarks>This returns a port that can be used for further orchestration.
        /// If a handler for the response or fault is desired then use "Arbiter.Activate" 
        /// to dispatch the handler"</remarks>
        public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort constructorServicePort, string service, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();

            // The friendly name ties this instance to its configuration entry. Passing null
            // behaves like the overload without a name.
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, service);
            if (partners != null)
                serviceInfo.PartnerList = new List<PartnerType>(partners);

            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            constructorServicePort.Post(create);

            return response;
        }
    }
    
    /// <summary>
    /// SRV1 Camera Service Port
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    public class SRV1Operations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Microsoft.Robotics.Services.WebCam.Proxy.Subscribe, QueryFrame, UpdateFrame, Get, Replace>
    {
        #region Default Lookup Operations


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            LookupRequestType body = new LookupRequestType();
            // The default lookup needs no input, so an empty LookupRequestType is always sent
            // here.
            DsspDefaultLookup operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice DsspDefaultLookup(
            out DsspDefaultLookup operation)
        {
            LookupRequestType body = new LookupRequestType();
            // The operation is assigned to the out parameter before posting, so the caller can
            // read its response port and body afterward.
            operation = new DsspDefaultLookup(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(
            LookupRequestType body)
        {
            // Null is tolerated by substituting an empty request, which makes this overload behave
            // like the parameterless one.
            if (body == null)
                body = new LookupRequestType();
            DsspDefaultLookup operation = new DsspDefaultLookup(body);
            this.Post(operation);

            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice DsspDefaultLookup(
            LookupRequestType body,
            out DsspDefaultLookup operation)
        {
            if (body == null)
                body = new LookupRequestType();
            operation = new DsspDefaultLookup(body);
            this.Post(operation);

            return operation.ResponsePort;
        }

        #endregion

        #region Default Drop Operations


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            DropRequestType body = new DropRequestType();
            // Drop asks the service instance to shut down. Only the Fault or
            // DefaultDropResponseType on the returned port tells whether it did.
            DsspDefaultDrop operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice DsspDefaultDrop(
            out DsspDefaultDrop operation)
        {
            DropRequestType body = new DropRequestType();
            operation = new DsspDefaultDrop(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(
            DropRequestType body)
        {
            // A null body is replaced with an empty DropRequestType, so a drop is still sent.
            if (body == null)
                body = new DropRequestType();
            DsspDefaultDrop operation = new DsspDefaultDrop(body);
            this.Post(operation);

            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice DsspDefaultDrop(
            DropRequestType body,
            out DsspDefaultDrop operation)
        {
            if (body == null)
                body = new DropRequestType();
            operation = new DsspDefaultDrop(body);
            this.Post(operation);

            return operation.ResponsePort;
        }

        #endregion

        #region Subscribe Operations

        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="notificationPort">Notification port unless default notification port is desired</param>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(
            IPort notificationPort,
            params Type[] types)
        {
            SubscribeRequestType body = new SubscribeRequestType();
            // The WebCam proxy's Subscribe message is used here because it is the Subscribe type
            // listed in this port set. Posting any other Subscribe type would not match the
            // PortSet.
            Microsoft.Robotics.Services.WebCam.Proxy.Subscribe operation = new Microsoft.Robotics.Services.WebCam.Proxy.Subscribe(body);
            // A null notification port is passed through unchanged. That null is what selects the
            // default notification port.
            operation.NotificationPort = notificationPort;

            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                // Each requested type becomes one filter string in the same order. A params call
                // with no types passes an empty array rather than null, so this branch still runs
                // and sends a zero-length filter.
                for (int i = 0; i < types.Length; i++)
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
            }
            // Posting is asynchronous. The returned port gets the SubscribeResponseType or Fault
            // later, and notifications arrive on the notification port rather than here.
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port
        /// </summary>
        /// <param name="notificationPort">Notification port unless default notification port is desired</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice Subscribe(
            IPort notificationPort, 
            out Microsoft.Robotics.Services.WebCam.Proxy.Subscribe operation,
            params Type[] types)
        {
            SubscribeRequestType body = new SubscribeRequestType();
            operation = new Microsoft.Robotics.Services.WebCam.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;

            // When types is null, TypeFilter stays whatever the new SubscribeRequestType holds by
            // default.
            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
            }
            this.Post(operation);

            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port
        /// </summary>
        /// <param name="body">The body of the message to send</param>
        /// <param name="notificationPort">Notification port unless default notification port is desired</param>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(
            SubscribeRequestType body, 
            IPort notificationPort,
            params Type[] types)
        {
            if (body == null)
                body = new SubscribeRequestType();
            // The operation keeps a reference to body rather than a snapshot. The type filter
            // filled in below therefore still reaches the posted message even though it is set
            // after construction.
            Microsoft.Robotics.Services.WebCam.Proxy.Subscribe operation = new Microsoft.Robotics.Services.WebCam.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;

            if (types != null)
            {
                // The filter is written into the caller's body. Whenever types is non-null, any
                // TypeFilter the caller set beforehand is replaced. This includes the empty array
                // that a params call with no types produces.
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
            }
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port
        /// </summary>
        /// <param name="body">The body of the message to send</param>
        /// <param name="notificationPort">Notification port unless default notification port is desired</param>
        /// <returns>A choice that will contain the operation or a fault</returns>
        public virtual Choice Subscribe(
            SubscribeRequestType body, 
            IPort notificationPort, 
            out Microsoft.Robotics.Services.WebCam.Proxy.Subscribe operation,
            params Type[] types)
        {
            if (body == null)
                body = new SubscribeRequestType();
            // The operation is created and assigned to the out parameter before posting, so the
            // caller holds it even if a fault comes back. The filter set below still lands in the
            // same body object.
            operation = new Microsoft.Robotics.Services.WebCam.Proxy.Subscribe(body);
            operation.NotificationPort = notificationPort;

            if (types != null)
            {
                body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++)
                    body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription(types[i]);
            }
            this.Post(operation);

            return operation.ResponsePort;
        }

        #endregion

        #region QueryFrame Operations


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<QueryFrameResponse, Fault> QueryFrame()
        {
            // The frame request is sent with default settings. To ask for specific options, pass a
            // filled QueryFrameRequest to the overload that takes a body.
            QueryFrameRequest body = new QueryFrameRequest();
            QueryFrame operation = new QueryFrame(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice QueryFrame(
            out QueryFrame operation)
        {
            QueryFrameRequest body = new QueryFrameRequest();
            operation = new QueryFrame(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<QueryFrameResponse, Fault> QueryFrame(
            QueryFrameRequest body)
        {
            // A null body falls back to a default QueryFrameRequest, so the call is identical to
            // the parameterless QueryFrame.
            if (body == null)
                body = new QueryFrameRequest();
            QueryFrame operation = new QueryFrame(body);
            this.Post(operation);

            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice QueryFrame(
            QueryFrameRequest body,
            out QueryFrame operation)
        {
            if (body == null)
                body = new QueryFrameRequest();
            operation = new QueryFrame(body);
            this.Post(operation);

            return operation.ResponsePort;
        }

        #endregion

        #region UpdateFrame Operations


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateFrame(System.DateTime timeStamp)
        {
            // The timestamp is the only value placed in the update request. Nothing else about the
            // frame is carried by this overload.
            Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrameRequest body = new Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrameRequest(timeStamp);
            Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrame operation = new Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrame(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice UpdateFrame(
            System.DateTime timeStamp, 
            out Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrame operation)
        {
            Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrameRequest body = new Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrameRequest(timeStamp);
            operation = new Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrame(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateFrame(
            Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrameRequest body)
        {
            // A null body becomes an UpdateFrameRequest built with the parameterless constructor,
            // so no caller-chosen timestamp is sent.
            if (body == null)
                body = new Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrameRequest();
            Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrame operation = new Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrame(body);
            this.Post(operation);

            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice UpdateFrame(
            Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrameRequest body,
            out Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrame operation)
        {
            if (body == null)
                body = new Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrameRequest();
            operation = new Microsoft.Robotics.Services.WebCam.Proxy.UpdateFrame(body);
            this.Post(operation);

            return operation.ResponsePort;
        }

        #endregion

        #region Get Operations


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<WebCamState, Fault> Get()
        {
            // Get returns the service's current WebCamState on the response port, or a Fault.
            // Nothing is read until a receiver is activated on that port.
            GetRequestType body = new GetRequestType();
            Microsoft.Robotics.Services.WebCam.Proxy.Get operation = new Microsoft.Robotics.Services.WebCam.Proxy.Get(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice Get(
            out Microsoft.Robotics.Services.WebCam.Proxy.Get operation)
        {
            GetRequestType body = new GetRequestType();
            operation = new Microsoft.Robotics.Services.WebCam.Proxy.Get(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<WebCamState, Fault> Get(
            GetRequestType body)
        {
            // A null body is replaced by an empty GetRequestType, so the full state is still
            // requested.
            if (body == null)
                body = new GetRequestType();
            Microsoft.Robotics.Services.WebCam.Proxy.Get operation = new Microsoft.Robotics.Services.WebCam.Proxy.Get(body);
            this.Post(operation);

            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice Get(
            GetRequestType body,
            out Microsoft.Robotics.Services.WebCam.Proxy.Get operation)
        {
            if (body == null)
                body = new GetRequestType();
            operation = new Microsoft.Robotics.Services.WebCam.Proxy.Get(body);
            this.Post(operation);

            return operation.ResponsePort;
        }

        #endregion

        #region Replace Operations


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace()
        {
            // With no body, a newly constructed WebCamState is sent. The service's state is
            // replaced with those default values rather than left as it was.
            WebCamState body = new WebCamState();
            Microsoft.Robotics.Services.WebCam.Proxy.Replace operation = new Microsoft.Robotics.Services.WebCam.Proxy.Replace(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice Replace(
            out Microsoft.Robotics.Services.WebCam.Proxy.Replace operation)
        {
            // As in the parameterless overload, the state sent is a fresh default WebCamState. The
            // out parameter exposes that exact message.
            WebCamState body = new WebCamState();
            operation = new Microsoft.Robotics.Services.WebCam.Proxy.Replace(body);
            this.Post(operation);
            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <returns>A port set containing the response or fault</returns>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(
            WebCamState body)
        {
            // A null body also falls back to a default WebCamState, so a null argument replaces
            // the state with defaults instead of being rejected.
            if (body == null)
                body = new WebCamState();
            Microsoft.Robotics.Services.WebCam.Proxy.Replace operation = new Microsoft.Robotics.Services.WebCam.Proxy.Replace(body);
            this.Post(operation);

            return operation.ResponsePort;
        }


        /// <summary>
        /// Posts the operation to the port.
        /// </summary>
        /// <param name="body">The body of the message to send. If null, an empty body message is sent</param>
        /// <param name="operation">The operation if successful</param>
        /// <returns>A choice that will contain the operation, or a fault</returns>
        public virtual Choice Replace(
            WebCamState body,
            out Microsoft.Robotics.Services.WebCam.Proxy.Replace operation)
        {
            // When body is null, the out operation carries a default WebCamState, and the
            // service's state is replaced with it.
            if (body == null)
                body = new WebCamState();
            operation = new Microsoft.Robotics.Services.WebCam.Proxy.Replace(body);
            this.Post(operation);

            return operation.ResponsePort;
        }

        #endregion
    }
}
