/*
 * Stand-in for the MRDS runtime: the CCR part (Microsoft.Ccr.Core), in-process only.
 * Port sets deliver each posted message to the receiver activated for its type, receivers run
 * their handlers on the thread pool, a Choice takes the first of its branches, and an iterator
 * resumes when the task it yielded has run, without holding a thread while it waits.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Ccr.Core
{
    public delegate void Handler();
    public delegate void Handler<T>(T message);
    public delegate IEnumerator<ITask> IteratorHandler();

    /// <summary>A task that an arbiter activates; done runs after its handler has run.</summary>
    public interface ITask
    {
        /// <summary>
        /// In this stub a task starts itself through Start, with no dispatcher queue, whereas in
        /// the CCR library receivers, choices and iterators are activated on a DispatcherQueue
        /// through Arbiter.Activate.
        /// </summary>
        void Start(Action done);
    }

    public interface IPort
    {
        void PostUnknownType(object item);
    }

    /// <summary>The queue of one message type inside a port set.</summary>
    public sealed class Port
    {
        readonly object _gate = new object();
        readonly Queue<object> _items = new Queue<object>();
        readonly List<Receiver> _receivers = new List<Receiver>();
        public readonly Type ItemType;

        internal Port(Type itemType) { ItemType = itemType; }

        internal void Deliver(object item)
        {
            Receiver taker = null;
            lock (_gate)
            {
                _receivers.RemoveAll(r => r.Finished);
                foreach (Receiver r in _receivers)
                {
                    if (r.TryClaim()) { taker = r; break; }
                }
                if (taker == null) { _items.Enqueue(item); return; }
            }
            taker.Dispatch(item);
        }

        internal void Register(Receiver receiver)
        {
            List<object> taken = new List<object>();
            lock (_gate)
            {
                while (_items.Count > 0 && receiver.TryClaim()) taken.Add(_items.Dequeue());
                if (!receiver.Finished) _receivers.Add(receiver);
            }
            foreach (object item in taken) receiver.Dispatch(item);
        }
    }

    /// <summary>A set of ports, one per message type; a message goes to the port of its type.</summary>
    public class PortSet : IPort
    {
        public readonly Port[] Ports;

        protected PortSet(params Type[] types)
        {
            Ports = new Port[types.Length];
            for (int i = 0; i < types.Length; i++) Ports[i] = new Port(types[i]);
        }

        public void Post(object item) { PostUnknownType(item); }

        public void PostUnknownType(object item)
        {
            Port port = PortFor(item.GetType());
            if (port == null) throw new InvalidOperationException(item.GetType() + " has no port in " + GetType());
            port.Deliver(item);
        }

        /// <summary>The port of that exact type, else the first whose type it derives from.</summary>
        public Port PortFor(Type type)
        {
            foreach (Port p in Ports) if (p.ItemType == type) return p;
            foreach (Port p in Ports) if (p.ItemType.IsAssignableFrom(type)) return p;
            return null;
        }
    }

    public class PortSet<T0, T1> : PortSet
    {
        public PortSet() : base(typeof(T0), typeof(T1)) { }
        public static implicit operator Choice(PortSet<T0, T1> port)
        {
            return Arbiter.Choice(port, delegate (T0 m) { }, delegate (T1 m) { });
        }
    }
    public class PortSet<T0, T1, T2> : PortSet { public PortSet() : base(typeof(T0), typeof(T1), typeof(T2)) { } }
    public class PortSet<T0, T1, T2, T3> : PortSet { public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3)) { } }
    public class PortSet<T0, T1, T2, T3, T4> : PortSet { public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4)) { } }
    public class PortSet<T0, T1, T2, T3, T4, T5> : PortSet { public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5)) { } }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6> : PortSet { public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6)) { } }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7> : PortSet { public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7)) { } }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> : PortSet { public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8)) { } }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> : PortSet { public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9)) { } }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> : PortSet { public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9), typeof(T10)) { } }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> : PortSet { public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9), typeof(T10), typeof(T11)) { } }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> : PortSet { public PortSet() : base(typeof(T0), typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9), typeof(T10), typeof(T11), typeof(T12)) { } }

    /// <summary>Runs a handler for messages of one port: once, or for every message when persistent.</summary>
    public class Receiver : ITask
    {
        readonly Port _port;
        readonly Action<object> _handler;
        readonly bool _persist;
        internal Choice Group;
        int _claimed;
        Action _done;

        internal Receiver(bool persist, Port port, Action<object> handler)
        {
            _persist = persist;
            _port = port;
            _handler = handler;
        }

        internal bool Finished
        {
            get { return Group != null ? Group.Taken : (!_persist && _claimed != 0); }
        }

        internal bool TryClaim()
        {
            if (Group != null) return Group.TryTake();
            return _persist || Interlocked.Exchange(ref _claimed, 1) == 0;
        }

        internal void Dispatch(object item)
        {
            Action done = Group != null ? Group.Done : _done;
            // Here each handler runs as a .NET thread-pool work item, and an exception it throws
            // is only written to standard error before done still runs, whereas the CCR library
            // runs handlers on the threads of its own Dispatcher.
            ThreadPool.QueueUserWorkItem(delegate
            {
                try { _handler(item); }
                catch (Exception e) { Console.Error.WriteLine(e); }
                if (done != null) done();
            });
        }

        public void Start(Action done)
        {
            _done = done;
            _port.Register(this);
        }
    }

    /// <summary>Takes the first message that reaches any of its branches and drops the rest.</summary>
    public class Choice : ITask
    {
        readonly Receiver[] _branches;
        int _taken;
        internal Action Done;

        internal Choice(params Receiver[] branches)
        {
            _branches = branches;
            foreach (Receiver r in branches) r.Group = this;
        }

        internal bool Taken { get { return _taken != 0; } }

        internal bool TryTake() { return Interlocked.Exchange(ref _taken, 1) == 0; }

        public void Start(Action done)
        {
            Done = done;
            foreach (Receiver r in _branches) r.Start(done);
        }
    }

    public static class Arbiter
    {
        public static Receiver Receive<T>(bool persist, PortSet portSet, Handler<T> handler)
        {
            return new Receiver(persist, portSet.PortFor(typeof(T)), m => handler((T)m));
        }

        public static Choice Choice<T0, T1>(PortSet<T0, T1> resultPort, Handler<T0> handler0, Handler<T1> handler1)
        {
            return new Choice(new Receiver(false, resultPort.Ports[0], m => handler0((T0)m)),
                new Receiver(false, resultPort.Ports[1], m => handler1((T1)m)));
        }

        /// <summary>Runs an iterator: each yielded task resumes it once its handler has run.</summary>
        public static void RunIterator(IEnumerator<ITask> iterator, Action done)
        {
            ThreadPool.QueueUserWorkItem(delegate { Step(iterator, done); });
        }

        static void Step(IEnumerator<ITask> iterator, Action done)
        {
            bool more;
            try { more = iterator.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine(e); more = false; }
            if (!more)
            {
                if (done != null) done();
                return;
            }
            iterator.Current.Start(delegate { Step(iterator, done); });
        }
    }
}
