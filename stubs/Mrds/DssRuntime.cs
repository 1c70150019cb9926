/*
 * Stand-in for the MRDS runtime: the DSS host in one process. It creates services by contract,
 * fills their partners, binds their handlers, keeps concurrent, exclusive and teardown handlers
 * apart, keeps subscriptions and forwards messages between a proxy's port set and its service,
 * converting bodies with the registered transforms. No HTTP, SOAP, manifests or nodes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;

namespace Microsoft.Dss.ServiceModel.DsspServiceBase
{
    public class DsspServiceCreationPort
    {
        internal ServiceInfoType Info;
    }

    public abstract class DsspServiceBase
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly object _gate = new object();
        readonly Queue<KeyValuePair<ServiceHandlerBehavior, Action<Action>>> _pending = new Queue<KeyValuePair<ServiceHandlerBehavior, Action<Action>>>();
        int _readers;
        bool _writer;
        internal bool Dropped;
        internal string ServiceUri;
        internal PortSet MainPort;
        internal readonly Dictionary<string, PortSet> ContractPorts = new Dictionary<string, PortSet>();

        /// <summary>
        /// The creation port is ignored here, while the real base constructor uses it to set up the
        /// service. In this stub the host fills the main port, the address and the partner fields
        /// through reflection after construction.
        /// </summary>
        protected DsspServiceBase(DsspServiceCreationPort creationPort) { }

        protected Microsoft.Ccr.Adapters.WinForms.WinFormsServicePort WinFormsServicePort
        {
            get { return Microsoft.Ccr.Adapters.WinForms.WinFormsServicePort.Shared; }
        }

        /// <summary>Binds each [ServiceHandler] method to its port: the main port, or the port field that
        /// it names. What no handler takes stays on its port.</summary>
        protected virtual void Start()
        {
            foreach (MethodInfo method in GetType().GetMethods(Members))
            {
                ParameterInfo[] parameters = method.GetParameters();
                foreach (ServiceHandlerAttribute handler in method.GetCustomAttributes(typeof(ServiceHandlerAttribute), true))
                {
                    PortSet portSet = handler.PortFieldName == null ? MainPort
                        : (PortSet)GetType().GetField(handler.PortFieldName, Members).GetValue(this);
                    Port port = portSet.PortFor(parameters[0].ParameterType);
                    MethodInfo target = method;
                    ServiceHandlerBehavior behavior = handler.Behavior;
                    new Receiver(true, port, message => Schedule(behavior, done => Invoke(target, message, done))).Start(null);
                }
            }
        }

        void Invoke(MethodInfo method, object message, Action done)
        {
            object result = null;
            try { result = method.Invoke(this, new object[] { message }); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
            IEnumerator<ITask> iterator = result as IEnumerator<ITask>;
            if (iterator == null) done();
            else Arbiter.RunIterator(iterator, done);
        }

        /// <summary>Concurrent handlers run together; an exclusive or teardown handler runs alone; after a
        /// teardown nothing more runs.</summary>
        void Schedule(ServiceHandlerBehavior behavior, Action<Action> work)
        {
            lock (_gate) _pending.Enqueue(new KeyValuePair<ServiceHandlerBehavior, Action<Action>>(behavior, work));
            Pump();
        }

        void Pump()
        {
            List<KeyValuePair<ServiceHandlerBehavior, Action<Action>>> start = new List<KeyValuePair<ServiceHandlerBehavior, Action<Action>>>();
            lock (_gate)
            {
                while (_pending.Count > 0 && !Dropped && !_writer)
                {
                    KeyValuePair<ServiceHandlerBehavior, Action<Action>> next = _pending.Peek();
                    bool exclusive = next.Key != ServiceHandlerBehavior.Concurrent;
                    if (exclusive && _readers > 0) break;
                    _pending.Dequeue();
                    if (exclusive) _writer = true; else _readers++;
                    start.Add(next);
                }
            }
            foreach (KeyValuePair<ServiceHandlerBehavior, Action<Action>> item in start)
            {
                KeyValuePair<ServiceHandlerBehavior, Action<Action>> run = item;
                ThreadPool.QueueUserWorkItem(delegate { run.Value(delegate { Finish(run.Key); }); });
            }
        }

        void Finish(ServiceHandlerBehavior behavior)
        {
            lock (_gate)
            {
                if (behavior == ServiceHandlerBehavior.Concurrent) _readers--; else _writer = false;
            }
            Pump();
        }

        protected void Activate(params ITask[] tasks)
        {
            foreach (ITask task in tasks) task.Start(null);
        }

        protected void SpawnIterator(IteratorHandler handler)
        {
            Arbiter.RunIterator(handler(), null);
        }

        protected void LogInfo(string text)
        {
            // Writes the text straight to the console, unlike the real service base, which sends
            // it through DSS logging.
            Console.WriteLine(text);
        }

        public static string GetTypeFilterDescription(Type type)
        {
            return type.Name;
        }

        /// <summary>Registers the notification port that the subscription names and answers it.</summary>
        protected void SubscribeHelper(SubscriptionManagerPort submgr, SubscribeRequestType body, PortSet<SubscribeResponseType, Fault> responsePort)
        {
            IPort subscriber = DssEnvironment.FindNotificationPort(body.Subscriber);
            if (subscriber == null)
            {
                responsePort.Post(new Fault { Reason = "no notification port for " + body.Subscriber });
                return;
            }
            lock (submgr.Subscribers) submgr.Subscribers.Add(new KeyValuePair<IPort, string[]>(subscriber, body.TypeFilter));
            responsePort.Post(new SubscribeResponseType());
        }

        /// <summary>Delivers the notification to every subscriber whose filter takes its type.</summary>
        protected void SendNotification<T>(SubscriptionManagerPort submgr, T notification)
        {
            List<KeyValuePair<IPort, string[]>> subscribers;
            lock (submgr.Subscribers) subscribers = submgr.Subscribers.ToList();
            string description = GetTypeFilterDescription(notification.GetType());
            foreach (KeyValuePair<IPort, string[]> subscriber in subscribers)
            {
                if (subscriber.Value == null || subscriber.Value.Length == 0 || subscriber.Value.Contains(description))
                    subscriber.Key.PostUnknownType(DssEnvironment.Copy(notification, new Dictionary<object, object>()));
            }
        }

        /// <summary>Ends the service: it leaves the directory, takes no more messages, and answers.</summary>
        protected void DefaultDropHandler(DsspDefaultDrop drop)
        {
            lock (_gate) Dropped = true;
            DssEnvironment.Remove(this);
            drop.ResponsePort.Post(DefaultDropResponseType.Instance);
        }
    }
}

namespace Microsoft.Dss.Hosting
{
    using Microsoft.Dss.ServiceModel.DsspServiceBase;

    /// <summary>The in-process host: its constructor service, its directory of running services and
    /// the forwarders that join a proxy's port set to a service.</summary>
    public static class DssEnvironment
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly List<DsspServiceBase> _services = new List<DsspServiceBase>();
        static readonly Dictionary<string, IPort> _notificationPorts = new Dictionary<string, IPort>();
        static List<Type> _serviceTypes;
        static int _count;

        public static ConstructorPort ConstructorPort { get; private set; }

        /// <summary>Loads the assemblies beside the caller's, registers their transforms and starts the
        /// constructor service.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Initialize()
        {
            // This Initialize takes no HTTP or TCP ports and no manifest, and opens no network
            // listeners, unlike the real one, which is started with ports. Services exist only in
            // this process and are created only through the constructor port.
            if (ConstructorPort != null) return;
            ThreadPool.SetMinThreads(32, 32);
            List<Assembly> assemblies = new List<Assembly>();
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location), "*.dll"))
            {
                try { assemblies.Add(Assembly.LoadFrom(file)); } catch (Exception) { }
            }
            List<Type> types = assemblies.SelectMany(TypesOf).ToList();
            foreach (Type t in types.Where(t => typeof(TransformBase).IsAssignableFrom(t) && t != typeof(TransformBase)))
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            _serviceTypes = types.Where(t => typeof(DsspServiceBase).IsAssignableFrom(t) && !t.IsAbstract).ToList();
            ConstructorPort = new ConstructorPort();
            Arbiter.Receive<Create>(true, ConstructorPort, delegate (Create create)
            {
                try { create.ResponsePort.Post(new CreateResponse(CreateService(create.Body))); }
                catch (Exception e) { create.ResponsePort.Post(Fault.FromException(e)); }
            }).Start(null);
        }

        static IEnumerable<Type> TypesOf(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        static string ContractOf(Type type)
        {
            ContractAttribute contract = (ContractAttribute)Attribute.GetCustomAttribute(type, typeof(ContractAttribute));
            return contract == null ? null : contract.Identifier;
        }

        static IEnumerable<string> AlternateContractsOf(Type type)
        {
            return type.GetCustomAttributes(typeof(AlternateContractAttribute), true).Cast<AlternateContractAttribute>().Select(a => a.Identifier)
                .Concat(type.GetFields(Members).Select(f => (AlternateServicePortAttribute)Attribute.GetCustomAttribute(f, typeof(AlternateServicePortAttribute)))
                    .Where(a => a != null).Select(a => a.AlternateContract));
        }

        /// <summary>Creates the service of the contract: registered first, then its partners, then started.</summary>
        static string CreateService(ServiceInfoType info)
        {
            Type type = _serviceTypes.FirstOrDefault(t => ContractOf(t) == info.Contract)
                ?? _serviceTypes.FirstOrDefault(t => AlternateContractsOf(t).Contains(info.Contract));
            if (type == null) throw new InvalidOperationException("no service has the contract " + info.Contract);
            DsspServiceBase service = (DsspServiceBase)Activator.CreateInstance(type, Members, null,
                new object[] { new DsspServiceCreationPort { Info = info } }, null);
            List<FieldInfo> fields = new List<FieldInfo>();
            for (Type t = type; t != typeof(DsspServiceBase); t = t.BaseType) fields.AddRange(t.GetFields(Members | BindingFlags.DeclaredOnly));
            foreach (FieldInfo field in fields)
            {
                ServicePortAttribute main = (ServicePortAttribute)Attribute.GetCustomAttribute(field, typeof(ServicePortAttribute));
                AlternateServicePortAttribute alternate = (AlternateServicePortAttribute)Attribute.GetCustomAttribute(field, typeof(AlternateServicePortAttribute));
                if (main != null)
                {
                    service.MainPort = (PortSet)field.GetValue(service);
                    service.ContractPorts[info.Contract] = service.MainPort;
                    service.ServiceUri = (main.Path ?? "/" + type.Name).ToLowerInvariant() + "/" + Interlocked.Increment(ref _count);
                }
                if (alternate != null) service.ContractPorts[alternate.AlternateContract] = (PortSet)field.GetValue(service);
            }
            foreach (AlternateContractAttribute alternate in type.GetCustomAttributes(typeof(AlternateContractAttribute), true))
            {
                if (!service.ContractPorts.ContainsKey(alternate.Identifier)) service.ContractPorts[alternate.Identifier] = service.MainPort;
            }
            lock (_services) _services.Add(service);

            foreach (FieldInfo field in fields)
            {
                PartnerAttribute partner = (PartnerAttribute)Attribute.GetCustomAttribute(field, typeof(PartnerAttribute));
                if (partner == null || partner.Contract == Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier) continue;
                PartnerType listed = info.PartnerList == null ? null : info.PartnerList.FirstOrDefault(p => p.Name == partner.Name && p.Service != null);
                DsspServiceBase found = listed != null ? Find(listed.Service)
                    : partner.CreationPolicy == PartnerCreationPolicy.CreateAlways ? null : FindByContract(partner.Contract);
                if (found == null && partner.CreationPolicy != PartnerCreationPolicy.UseExisting)
                    found = Find(CreateService(new ServiceInfoType(partner.Contract, null)));
                if (found == null) throw new InvalidOperationException("no partner " + partner.Name + " of " + type.Name);
                field.SetValue(service, Connect((PortSet)field.GetValue(service), found, partner.Contract));
            }
            typeof(DsspServiceBase).GetMethod("Start", Members).Invoke(service, null);
            return service.ServiceUri;
        }

        static DsspServiceBase Find(string uri)
        {
            lock (_services) return _services.FirstOrDefault(s => s.ServiceUri == uri);
        }

        static DsspServiceBase FindByContract(string contract)
        {
            lock (_services) return _services.FirstOrDefault(s => s.ContractPorts.ContainsKey(contract));
        }

        internal static void Remove(DsspServiceBase service)
        {
            lock (_services)
            {
                _services.Remove(service);
                Monitor.PulseAll(_services);
            }
        }

        /// <summary>Waits until the service at that address has been dropped.</summary>
        public static void WaitForDrop(string serviceUri)
        {
            lock (_services)
            {
                while (_services.Any(s => s.ServiceUri == serviceUri)) Monitor.Wait(_services);
            }
        }

        /// <summary>A port set of type T joined to the running service at that address.</summary>
        public static T ServiceForwarder<T>(string serviceUri) where T : PortSet, new()
        {
            DsspServiceBase service = Find(serviceUri);
            if (service == null) throw new InvalidOperationException("no service at " + serviceUri);
            return (T)Connect(new T(), service, null);
        }

        /// <summary>The service's own port where the caller's port type is one of the service's, else the
        /// caller's port set forwarded to the service.</summary>
        static PortSet Connect(PortSet client, DsspServiceBase service, string contract)
        {
            PortSet preferred;
            if (contract == null || !service.ContractPorts.TryGetValue(contract, out preferred)) preferred = service.MainPort;
            List<PortSet> targets = new List<PortSet> { preferred };
            targets.AddRange(service.ContractPorts.Values.Where(p => p != preferred).Distinct());
            PortSet same = targets.FirstOrDefault(p => client.GetType().IsInstanceOfType(p));
            if (same != null) return same;
            foreach (Port port in client.Ports)
            {
                new Receiver(true, port, message => Forward(message, targets)).Start(null);
            }
            return client;
        }

        /// <summary>Posts the message to the service's port of its type, or builds the service's operation
        /// of the same name with the body converted, and converts its answer back.</summary>
        static void Forward(object message, List<PortSet> targets)
        {
            PortSet direct = targets.FirstOrDefault(p => p.PortFor(message.GetType()) != null);
            if (direct != null)
            {
                direct.PostUnknownType(message);
                return;
            }
            DsspOperation operation = (DsspOperation)message;
            foreach (PortSet target in targets)
            {
                Port port = target.Ports.FirstOrDefault(p => p.ItemType.Name == message.GetType().Name);
                if (port == null) continue;
                DsspOperation forwarded = (DsspOperation)Activator.CreateInstance(port.ItemType);
                forwarded.BodyObject = TransformBase.Convert(operation.BodyObject);
                List<Receiver> replies = forwarded.ResponsePortObject.Ports
                    .Select(p => new Receiver(false, p, reply => operation.ResponsePortObject.PostUnknownType(TransformBase.Convert(reply))))
                    .ToList();
                new Choice(replies.ToArray()).Start(null);
                target.PostUnknownType(forwarded);
                return;
            }
            throw new InvalidOperationException("the service takes no " + message.GetType().Name);
        }

        /// <summary>A deep copy, as each subscriber of a service gets its own message; ports, delegates
        /// and marshalled objects are shared.</summary>
        internal static object Copy(object value, Dictionary<object, object> copies)
        {
            if (value == null || value is string || value is IPort || value is Port || value is Delegate || value is MarshalByRefObject || value is Type)
                return value;
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum) return value;
            object copy;
            if (!type.IsValueType && copies.TryGetValue(value, out copy)) return copy;
            Array array = value as Array;
            if (array != null)
            {
                Array arrayCopy = (Array)array.Clone();
                copies[value] = arrayCopy;
                for (int i = 0; i < array.Length; i++) arrayCopy.SetValue(Copy(array.GetValue(i), copies), i);
                return arrayCopy;
            }
            copy = typeof(object).GetMethod("MemberwiseClone", Members).Invoke(value, null);
            if (!type.IsValueType) copies[value] = copy;
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(Members | BindingFlags.DeclaredOnly))
                    field.SetValue(copy, Copy(field.GetValue(value), copies));
            }
            return copy;
        }

        internal static string NameNotificationPort(IPort port)
        {
            lock (_notificationPorts)
            {
                string name = "notify:" + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(port) + ":" + _notificationPorts.Count;
                _notificationPorts[name] = port;
                return name;
            }
        }

        internal static IPort FindNotificationPort(string name)
        {
            IPort port = null;
            if (name != null) lock (_notificationPorts) _notificationPorts.TryGetValue(name, out port);
            return port;
        }
    }
}
