/*
 * Stand-in for the MRDS runtime: the DSS types (attributes, operations, contracts of the
 * runtime's own services, transforms, binary serialization helpers, SOAP fault), in-process only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace W3C.Soap
{
    [DataContract]
    public class Fault
    {
        /// <summary>
        /// Reason is a single string here, whereas the runtime's Fault, which follows SOAP 1.2,
        /// holds its reason as an array of texts.
        /// </summary>
        [DataMember]
        public string Reason;

        public static Fault FromException(Exception e)
        {
            return new Fault { Reason = e.Message };
        }

        public override string ToString()
        {
            return "Fault: " + Reason;
        }
    }
}

namespace Microsoft.Dss.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ContractAttribute : Attribute
    {
        public readonly string Identifier;
        public ContractAttribute(string identifier) { Identifier = identifier; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class AlternateContractAttribute : Attribute
    {
        public readonly string Identifier;
        public AlternateContractAttribute(string identifier) { Identifier = identifier; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class ServicePortAttribute : Attribute
    {
        public readonly string Path;
        public bool AllowMultipleInstances { get; set; }
        public ServicePortAttribute() { }
        public ServicePortAttribute(string path) { Path = path; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class AlternateServicePortAttribute : Attribute
    {
        public string AlternateContract { get; set; }
    }

    public enum PartnerCreationPolicy { UseExisting, UseExistingOrCreate, CreateAlways }

    [AttributeUsage(AttributeTargets.Field)]
    public class PartnerAttribute : Attribute
    {
        public readonly string Name;
        public string Contract { get; set; }
        public PartnerCreationPolicy CreationPolicy { get; set; }
        public PartnerAttribute(string name) { Name = name; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SubscriptionManagerPartnerAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class ServiceStateAttribute : Attribute { }

    public enum ServiceHandlerBehavior { Concurrent, Exclusive, Teardown }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ServiceHandlerAttribute : Attribute
    {
        public readonly ServiceHandlerBehavior Behavior;
        public string PortFieldName { get; set; }
        public ServiceHandlerAttribute() { }
        public ServiceHandlerAttribute(ServiceHandlerBehavior behavior) { Behavior = behavior; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class DataContractAttribute : Attribute
    {
        public string Namespace { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DataMemberAttribute : Attribute
    {
        public int Order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DataMemberConstructorAttribute : Attribute { }
}

namespace Microsoft.Dss.Core
{
    public interface IDssSerializable
    {
        void CopyTo(IDssSerializable target);
    }

    public class DssOperationsPortMetadata
    {
        public readonly PortSet Port;
        public readonly string Contract;
        public readonly string Name;
        public DssOperationsPortMetadata(PortSet port, string contract, string name, string path)
        {
            Port = port;
            Contract = contract;
            Name = name;
        }
    }

    /// <summary>Several operation ports of one service, each under its contract.</summary>
    public class DssCombinedOperationsPort
    {
        public DssOperationsPortMetadata[] Metadata;
        protected void Initialize(DssOperationsPortMetadata[] metadata) { Metadata = metadata; }
    }
}

namespace Microsoft.Dss.Core.DsspHttp
{
    /// <summary>HTTP is not served in process; the namespace is kept for the services' usings.</summary>
    public static class DsspHttpNotServed { }
}

namespace Microsoft.Dss.Core.DsspHttpUtilities
{
    /// <summary>HTTP is not served in process; the namespace is kept for the services' usings.</summary>
    public static class DsspHttpUtilitiesNotServed { }
}

namespace Microsoft.Dss.Core.Transforms
{
    public delegate object Transform(object from);

    /// <summary>Conversions between a service's types and its proxy's, keyed by the type converted.</summary>
    public class TransformBase
    {
        static readonly Dictionary<Type, Transform> _transforms = new Dictionary<Type, Transform>();

        public static void AddProxyTransform(Type proxyType, Transform transform) { Add(proxyType, transform); }
        public static void AddSourceTransform(Type sourceType, Transform transform) { Add(sourceType, transform); }

        static void Add(Type type, Transform transform)
        {
            lock (_transforms) _transforms[type] = transform;
        }

        /// <summary>The value converted by the transform registered for its type, else itself.</summary>
        public static object Convert(object value)
        {
            Transform transform = null;
            if (value != null) lock (_transforms) _transforms.TryGetValue(value.GetType(), out transform);
            return transform == null ? value : transform(value);
        }
    }
}

namespace Microsoft.Dss.Services.Serializer
{
    public static class BinarySerializationHelper
    {
        public static void SerializeDateTime(DateTime value, BinaryWriter writer) { writer.Write(value.ToBinary()); }

        public static DateTime DeserializeDateTime(BinaryReader reader) { return DateTime.FromBinary(reader.ReadInt64()); }

        public static void SerializeAsXml(BinaryWriter writer, object value)
        {
            StringWriter text = new StringWriter();
            new XmlSerializer(value.GetType()).Serialize(text, value);
            writer.Write(text.ToString());
        }

        public static object DeserializeXml(BinaryReader reader, Type type)
        {
            return new XmlSerializer(type).Deserialize(new StringReader(reader.ReadString()));
        }
    }
}

namespace Microsoft.Dss.ServiceModel.Dssp
{
    [DataContract] public class GetRequestType { }
    [DataContract] public class LookupRequestType { }
    [DataContract] public class LookupResponse { }
    [DataContract] public class DropRequestType { }
    [DataContract] public class SubscribeResponseType { }

    [DataContract]
    public class SubscribeRequestType
    {
        [DataMember] public string Subscriber;
        [DataMember] public string[] TypeFilter;
    }

    [DataContract] public class ReliableSubscribeRequestType : SubscribeRequestType { }

    [DataContract] public class DefaultDropResponseType { public static readonly DefaultDropResponseType Instance = new DefaultDropResponseType(); }
    [DataContract] public class DefaultUpdateResponseType { public static readonly DefaultUpdateResponseType Instance = new DefaultUpdateResponseType(); }
    [DataContract] public class DefaultSubmitResponseType { public static readonly DefaultSubmitResponseType Instance = new DefaultSubmitResponseType(); }
    [DataContract] public class DefaultReplaceResponseType { public static readonly DefaultReplaceResponseType Instance = new DefaultReplaceResponseType(); }

    [DataContract]
    public class PartnerType
    {
        [DataMember] public string Name;
        [DataMember] public string Contract;
        [DataMember] public string Service;
    }

    [DataContract]
    public class ServiceInfoType
    {
        [DataMember] public string Contract;
        [DataMember] public string Service;
        [DataMember] public List<PartnerType> PartnerList = new List<PartnerType>();
        public ServiceInfoType() { }
        public ServiceInfoType(string contract, string service) { Contract = contract; Service = service; }
    }

    [DataContract]
    public class CreateResponse
    {
        [DataMember] public string Service;
        public CreateResponse() { }
        public CreateResponse(string service) { Service = service; }
    }

    public class DsspResponsePort<T> : PortSet<T, Fault> { }

    /// <summary>An operation: its body and the port its answer goes to.</summary>
    public abstract class DsspOperation
    {
        public abstract object BodyObject { get; set; }
        public abstract PortSet ResponsePortObject { get; }
    }

    public class DsspOperation<TBody, TResponse> : DsspOperation where TResponse : PortSet, new()
    {
        public TBody Body { get; set; }
        public TResponse ResponsePort { get; set; }

        public DsspOperation() : this(NewBody(), new TResponse()) { }
        public DsspOperation(TBody body) : this(body, new TResponse()) { }
        public DsspOperation(TBody body, TResponse responsePort)
        {
            Body = body;
            ResponsePort = responsePort;
        }

        static TBody NewBody()
        {
            return typeof(TBody).GetConstructor(Type.EmptyTypes) == null ? default(TBody) : Activator.CreateInstance<TBody>();
        }

        public override object BodyObject { get { return Body; } set { Body = (TBody)value; } }
        public override PortSet ResponsePortObject { get { return ResponsePort; } }
    }

    public class Get<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : PortSet, new()
    {
        public Get() { }
        public Get(TBody body) : base(body) { }
        public Get(TBody body, TResponse responsePort) : base(body, responsePort) { }
    }

    public class Query<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : PortSet, new()
    {
        public Query() { }
        public Query(TBody body) : base(body) { }
        public Query(TBody body, TResponse responsePort) : base(body, responsePort) { }
    }

    public class Submit<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : PortSet, new()
    {
        public Submit() { }
        public Submit(TBody body) : base(body) { }
        public Submit(TBody body, TResponse responsePort) : base(body, responsePort) { }
    }

    public class Update<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : PortSet, new()
    {
        public Update() { }
        public Update(TBody body) : base(body) { }
        public Update(TBody body, TResponse responsePort) : base(body, responsePort) { }
    }

    public class Replace<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : PortSet, new()
    {
        public Replace() { }
        public Replace(TBody body) : base(body) { }
        public Replace(TBody body, TResponse responsePort) : base(body, responsePort) { }
    }

    /// <summary>Setting NotificationPort names it in the body's Subscriber, as the runtime's URIs would.</summary>
    public class Subscribe<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : PortSet, new()
    {
        IPort _notificationPort;
        public Subscribe() { }
        public Subscribe(TBody body) : base(body) { }
        public Subscribe(TBody body, TResponse responsePort) : base(body, responsePort) { }

        public IPort NotificationPort
        {
            get { return _notificationPort; }
            set
            {
                _notificationPort = value;
                SubscribeRequestType body = Body as SubscribeRequestType;
                if (body != null && value != null) body.Subscriber = Microsoft.Dss.Hosting.DssEnvironment.NameNotificationPort(value);
            }
        }
    }

    public class Subscribe<TBody, TResponse, TNotification> : Subscribe<TBody, TResponse>
        where TResponse : PortSet, new() where TNotification : IPort
    {
        public Subscribe() { }
        public Subscribe(TBody body) : base(body) { }
        public Subscribe(TBody body, TResponse responsePort) : base(body, responsePort) { }
        public Subscribe(TBody body, TResponse responsePort, TNotification notificationPort) : base(body, responsePort)
        {
            NotificationPort = notificationPort;
        }
    }

    public class DsspDefaultLookup : Get<LookupRequestType, PortSet<LookupResponse, Fault>>
    {
        public DsspDefaultLookup() { }
        public DsspDefaultLookup(LookupRequestType body) : base(body) { }
    }

    public class DsspDefaultDrop : Submit<DropRequestType, PortSet<DefaultDropResponseType, Fault>>
    {
        public DsspDefaultDrop() { }
        public DsspDefaultDrop(DropRequestType body) : base(body) { }
    }
}

namespace Microsoft.Dss.Services.SubscriptionManager
{
    public sealed class Contract
    {
        public const string Identifier = "http://schemas.microsoft.com/xw/2005/01/subscriptionmanager.html";
    }

    /// <summary>Keeps a service's subscribers: each notification port with its type filter.</summary>
    public class SubscriptionManagerPort
    {
        /// <summary>
        /// The runtime's SubscriptionManagerPort is a port set that takes subscription operations.
        /// Here it is a plain class with no Post, whose list holds each notification port with its
        /// type filter.
        /// </summary>
        internal readonly List<KeyValuePair<IPort, string[]>> Subscribers = new List<KeyValuePair<IPort, string[]>>();
    }
}

namespace Microsoft.Dss.Services.Constructor
{
    public class Create : Submit<ServiceInfoType, DsspResponsePort<CreateResponse>>
    {
        public Create() { }
        public Create(ServiceInfoType body) : base(body) { }
        public Create(ServiceInfoType body, DsspResponsePort<CreateResponse> responsePort) : base(body, responsePort) { }
    }

    public class ConstructorPort : PortSet<DsspDefaultLookup, DsspDefaultDrop, Create> { }
}
