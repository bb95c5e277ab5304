/*
 * Simulates packet delivery in memory. VirtualReceivePort keeps one VirtualReceiveList per packet
 * type, and each list holds its packets sorted by earliest receive time and then by send time,
 * guarded by a condition object. send stamps a packet with the stopwatch time, adds any delay,
 * re-sorts the list and pulses a waiting receiver when the head packet is ready. receive takes the
 * head packet if it is ready, and otherwise waits once on the condition for up to the timeout.
 * VirtualSessionServer is a separate registry of VirtualClient objects keyed by name, guarded by
 * one lock; it tells the other clients when one joins or leaves and forwards candidates to every
 * client except the source. VirtualSessionServerEventType lists the two kinds of notice, with
 * numeric values and a reverse lookup.
 */
namespace valmebex.mitavik
{
    using System;
    
    /// <summary>
    /// A queue of packets for one packet type. Every read and write of __packets happens inside
    /// send or receive while the monitor of __condition is held, and the private helpers rely on
    /// their callers holding it.
    /// </summary>
    internal class VirtualReceiveList : java.lang.Object
    {
        /// <summary>
        /// A static entry point that lets the nested ComparePacketsFunction reach the private
        /// comparePackets of a given list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTable(3)]
        internal static CompareResult invokeComparePackets(VirtualReceiveList list, VirtualPacket packet1, VirtualPacket packet2)
        {
            return list.comparePackets(packet1, packet2);
        }
        
        /// <summary>
        /// Orders packets by minimum receive timestamp and breaks ties by send timestamp; it
        /// returns Equal only when both match. Example: A (min 100, send 40) against B (min 100,
        /// send 60): the minimums tie and 40 &lt; 60, so the result is Negative and A sorts ahead.
        /// A (min 90, send 70) against B (min 100, send 10) is Negative at the first test, and the
        /// send times are never compared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 140, 66, 111, 135, 111, 
                135, 111, 135, 111, 135})]
        private CompareResult comparePackets(VirtualPacket packet1, VirtualPacket packet2)
        {
            if ((packet1.getMinReceiveTimestamp() < packet2.getMinReceiveTimestamp()))
            {
                return CompareResult.Negative;
            }
            else
            {
                if ((packet1.getMinReceiveTimestamp() > packet2.getMinReceiveTimestamp()))
                {
                    return CompareResult.Positive;
                }
                else
                {
                    if ((packet1.getSendTimestamp() < packet2.getSendTimestamp()))
                    {
                        return CompareResult.Negative;
                    }
                    else
                    {
                        if ((packet1.getSendTimestamp() > packet2.getSendTimestamp()))
                        {
                            return CompareResult.Positive;
                        }
                        else
                        {
                            return CompareResult.Equal;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns false on an empty list, so callers never index into a list with no elements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 135, 162, 110, 131})]
        private bool getPacketReadyForReceive()
        {
            if ((valmebex.mitavik.ArrayListExtensions.getCount(this.__packets) == 0))
            {
                return false;
            }
            // Only the first element is checked. With the list kept sorted, earliest due first,
            // that packet's readiness decides whether anything can be received.
            return ((VirtualPacket)(valmebex.mitavik.ArrayListExtensions.getItem(this.__packets).get(0))).getReadyForReceive();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 136, 66, 111, 120, 109})]
        private VirtualPacket getPacket()
        {
            // Callers must hold the condition lock and know the list is not empty. The head is the
            // earliest due packet.
            int a = 0;
            VirtualPacket b = ((VirtualPacket)(valmebex.mitavik.ArrayListExtensions.getItem(this.__packets).get(a)));
            valmebex.mitavik.ArrayListExtensions.removeAt(this.__packets, a);
            return b;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 133, 130, 110, 105, 144, 111, 
                144, 122})]
        public virtual valmebex.mitavik.VirtualPacket receive(int timeout)
        {
            valmebex.mitavik.ManagedCondition condition;
            // Both send and receive lock this same condition object, so they exclude each other
            // and the sort order is never seen half-built. receive waits at most once; a caller
            // that wants to keep waiting after a null result must call receive again.
            System.Threading.Monitor.Enter(condition = this.__condition);
            try
            {
                if (this.getPacketReadyForReceive())
                {
                    return this.getPacket();
                }
                // halt returns true after a pulse and after a timeout alike, and another receiver
                // may have taken the pulsed packet first, so readiness is asked again. Nothing
                // ready, or an interrupt, returns null.
                if (this.__condition.halt(timeout) && this.getPacketReadyForReceive())
                {
                    return this.getPacket();
                }
                return null;
            }
            finally {
                System.Threading.Monitor.Exit(condition);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 130, 130, 110, 108, 106, 155, 
                110, 242, 72, 105, 140, 112})]
        public virtual void send(VirtualPacket packet)
        {
            valmebex.mitavik.ManagedCondition condition;
            System.Threading.Monitor.Enter(condition = this.__condition);
            try
            {
                // Every send overwrites the packet's send timestamp. That timestamp is the
                // tie-breaker in comparePackets, so packets due at the same moment come out in
                // stamp order.
                packet.setSendTimestamp(valmebex.mitavik.ManagedStopwatch.getTimestamp());
                // Only a positive delay sets the minimum receive timestamp; with a zero or
                // negative delay, the packet keeps whatever minimum it already carried. Example: a
                // delay of 5 on a packet stamped T gives T + 5 × getTicksPerMillisecond() as the
                // earliest receive time.
                if ((packet.getDelay() > 0))
                {
                    packet.setMinReceiveTimestamp(packet.getSendTimestamp() + packet.getDelay() * valmebex.mitavik.Constants.getTicksPerMillisecond());
                }
                this.__packets.add(packet);
                // The whole list is re-sorted on every send, so the order set by comparePackets
                // holds whenever the lock is released. receive depends on that because it only
                // ever looks at the first element.
                valmebex.mitavik.Sort.quickSort(this.__packets, new VirtualReceiveList.ComparePacketsFunction(this));
                // Waiters are pulsed only when the head packet is ready. A packet whose delay has
                // not yet passed wakes nobody.
                if (this.getPacketReadyForReceive())
                {
                    this.__condition.pulse();
                }
            }
            finally {
                System.Threading.Monitor.Exit(condition);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 125, 162, 105, 108, 108})]
        public VirtualReceiveList()
        {
            // The condition object is both the lock for this list and the channel that receive
            // waits on and send pulses.
            this.__condition = new valmebex.mitavik.ManagedCondition();
            this.__packets = new java.util.ArrayList();
        }
        
        private valmebex.mitavik.ManagedCondition __condition;
        
        /// <summary>
        /// Sorted by comparePackets after every send; index 0 is always the next packet that
        /// receive may return.
        /// </summary>
        [IKVM.Attributes.Signature("Ljava/util/ArrayList<Lfm/mitavik/VirtualPacket;>;")]
        private java.util.ArrayList __packets;
        
        /// <summary>
        /// Adapts comparePackets to the two-argument function interface that Sort.quickSort takes.
        /// send creates a new instance each time, holding the list it compares for.
        /// </summary>
        [IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate2<Lfm/mitavik/VirtualPacket;Lfm/mitavik/VirtualPacket;Lfm/mitavik/CompareResult;>;")]
        [IKVM.Attributes.EnclosingMethod(null, "send", "(Lfm.mitavik.VirtualPacket;)V")]
        [IKVM.Attributes.Implements(new string[] {
            "fm.mitavik.IFunctionDelegate2"})]
        internal class ComparePacketsFunction : java.lang.Object, valmebex.mitavik.IFunctionDelegate2, valmebex.mitavik.IFunction2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTable(61)]
            public virtual CompareResult invoke(VirtualPacket packet1, VirtualPacket packet2)
            {
                return VirtualReceiveList.invokeComparePackets(this.list, packet1, packet2);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTable(56)]
            internal ComparePacketsFunction(VirtualReceiveList a)
            {
                this.list = a;
            }
            
            [IKVM.Attributes.LineNumberTable(58)]
            public virtual string getId()
            {
                // A fixed identifier for the wrapped comparison; it is the same for every list.
                return "fm.mitavik.VirtualReceiveList.comparePackets";
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Synthetic | IKVM.Attributes.Modifiers.Bridge)]
            [IKVM.Attributes.LineNumberTable(56)]
            public virtual object invoke(object obj1, object obj2)
            {
                // The object-typed overload casts both arguments, so passing a non-null argument
                // that is not a VirtualPacket throws InvalidCastException.
                return this.invoke(((VirtualPacket)(obj1)), ((VirtualPacket)(obj2)));
            }
            
            [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal VirtualReceiveList list;
        }
    }
    
    /// <summary>
    /// Routes packets by type to one of four independent VirtualReceiveList queues, so a receiver
    /// waiting on one type is never handed a packet of another type.
    /// </summary>
    internal class VirtualReceivePort : java.lang.Object
    {
        /// <summary>
        /// Looks up the list by packet.getType(). Only the four types added in the constructor have
        /// a list; for any other type HashMap.get returns null, and the call then throws
        /// NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 140, 162, 127, 5})]
        public virtual void send(VirtualPacket packet)
        {
            ((VirtualReceiveList)(valmebex.mitavik.HashMapExtensions.getItem(this.__lists).get(packet.getType()))).send(packet);
            return;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 139, 162, 105, 103, 114, 114, 
                114, 114, 104})]
        public VirtualReceivePort()
        {
            // The map is filled before it is stored in __lists, and no method here changes it
            // later, so concurrent lookups only read it.
            java.util.HashMap lists = new java.util.HashMap();
            valmebex.mitavik.HashMapExtensions.add(lists, VirtualPacketType.Data, new VirtualReceiveList());
            valmebex.mitavik.HashMapExtensions.add(lists, VirtualPacketType.DataAck, new VirtualReceiveList());
            valmebex.mitavik.HashMapExtensions.add(lists, VirtualPacketType.Connect, new VirtualReceiveList());
            valmebex.mitavik.HashMapExtensions.add(lists, VirtualPacketType.ConnectAck, new VirtualReceiveList());
            this.__lists = lists;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(7)]
        public virtual valmebex.mitavik.VirtualPacket receive(int timeout, VirtualPacketType packetType)
        {
            // Waits on the list for packetType for as long as ManagedCondition.halt allows for
            // timeout. The type must be one of the four that have a list, as in send.
            return ((VirtualReceiveList)(valmebex.mitavik.HashMapExtensions.getItem(this.__lists).get(packetType))).receive(timeout);
        }
        
        [IKVM.Attributes.Signature("Ljava/util/HashMap<Lfm/mitavik/VirtualPacketType;Lfm/mitavik/VirtualReceiveList;>;")]
        private java.util.HashMap __lists;
    }
    
    /// <summary>
    /// Holds clients by name. Every access to _clients takes _clientsLock, and notifications and
    /// candidate deliveries run while that lock is still held.
    /// </summary>
    internal class VirtualSessionServer : java.lang.Object
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 140, 66, 110, 116, 127, 7, 
                106, 146, 99, 112})]
        public virtual void add(VirtualClient client)
        {
            System.Threading.Monitor.Enter(this._clientsLock);
            try
            {
                // The client is added before the loop, so the loop also sees it; the Global.equals
                // check skips it by object. As a result, only the clients already registered
                // receive AddedClient with the new client's name.
                valmebex.mitavik.HashMapExtensions.add(this._clients, client.getName(), client);
                java.util.Iterator enumerator1 = valmebex.mitavik.HashMapExtensions.getValues(this._clients).iterator();
                while (enumerator1.hasNext())
                {
                    VirtualClient _client = ((VirtualClient)(enumerator1.next()));
                    if (!valmebex.mitavik.Global.equals(_client, client))
                    {
                        _client.sessionServerNotify(valmebex.mitavik.VirtualSessionServerEventType.AddedClient, client.getName());
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this._clientsLock);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 138, 162, 99, 110, 104, 111, 
                109, 112})]
        private VirtualClient getClient(string clientName)
        {
            // The holder starts as null, so the result is whatever tryGetValue places in it, and
            // null if it places nothing for clientName.
            VirtualClient client = null;
            System.Threading.Monitor.Enter(this._clientsLock);
            try
            {
                Holder holder = new Holder(null);
                valmebex.mitavik.HashMapExtensions.tryGetValue(this._clients, clientName, holder);
                client = ((VirtualClient)(holder.getValue()));
            }
            finally {
                System.Threading.Monitor.Exit(this._clientsLock);
            }
            return client;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 135, 98, 110, 115, 127, 7, 
                114, 99, 112})]
        public virtual void remove(VirtualClient client)
        {
            System.Threading.Monitor.Enter(this._clientsLock);
            try
            {
                // The client is removed before the loop, so it is not told about its own removal,
                // and each remaining client gets RemovedClient. Removal is by name, so any object
                // registered under the same name is removed, not just this instance.
                valmebex.mitavik.HashMapExtensions.remove(this._clients, client.getName());
                java.util.Iterator enumerator1 = valmebex.mitavik.HashMapExtensions.getValues(this._clients).iterator();
                while (enumerator1.hasNext())
                {
                    VirtualClient _client = ((VirtualClient)(enumerator1.next()));
                    _client.sessionServerNotify(valmebex.mitavik.VirtualSessionServerEventType.RemovedClient, client.getName());
                }
            }
            finally {
                System.Threading.Monitor.Exit(this._clientsLock);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 133, 130, 110, 127, 7, 111, 
                137, 99, 112})]
        public virtual void sendCandidate(Candidate candidate, string sourceClientName)
        {
            System.Threading.Monitor.Enter(this._clientsLock);
            try
            {
                java.util.Iterator enumerator1 = valmebex.mitavik.HashMapExtensions.getValues(this._clients).iterator();
                while (enumerator1.hasNext())
                {
                    VirtualClient _client = ((VirtualClient)(enumerator1.next()));
                    // This check compares names, while add compares client objects. A client whose
                    // name equals sourceClientName is skipped; every other client receives the
                    // candidate together with the source name.
                    if (!valmebex.mitavik.Global.equals(_client.getName(), sourceClientName))
                    {
                        _client.setCandidate(candidate, sourceClientName);
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this._clientsLock);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 130, 66, 105, 108, 108})]
        public VirtualSessionServer()
        {
            this._clients = new java.util.HashMap();
            this._clientsLock = new java.lang.Object();
        }
        
        [IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Lfm/mitavik/VirtualClient;>;")]
        private java.util.HashMap _clients;
        
        /// <summary>
        /// Guards _clients and stays held across every callback to a client. A callback that calls
        /// back into this server from another thread waits until the current operation ends; on the
        /// same thread the monitor is reentrant.
        /// </summary>
        private object _clientsLock;
    }
    
    /// <summary>
    /// An enum whose constants carry assigned values, AddedClient = 1 and RemovedClient = 2, which
    /// are separate from their ordinals 0 and 1.
    /// </summary>
    [Serializable()]
    [IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/VirtualSessionServerEventType;>;")]
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Super | IKVM.Attributes.Modifiers.Enum)]
    internal sealed class VirtualSessionServerEventType : java.lang.Enum
    {
        /// <summary>
        /// The body is empty, but calling it runs the static constructor first if it has not run
        /// yet. That constructor creates the constants, allValues and lookup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public static void runStaticInitializer()
        {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(I)V")]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 140, 98, 107, 104})]
        private VirtualSessionServerEventType(string str, int i, int value) : 
                base(str, i)
        {
            // The assigned value is stored per constant and is what getByAssignedValue looks up,
            // not the ordinal i.
            this.value = value;
            System.GC.KeepAlive(this);
        }
        
        [IKVM.Attributes.LineNumberTable(19)]
        public int getAssignedValue()
        {
            return this.value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(3)]
        public static VirtualSessionServerEventType[] values()
        {
            // Returns a clone, so callers cannot reorder or replace entries in the shared
            // allValues array.
            return ((VirtualSessionServerEventType[])(VirtualSessionServerEventType.allValues.Clone()));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(3)]
        public static VirtualSessionServerEventType valueOf(string name)
        {
            // Matches the constant name exactly, for example "AddedClient". A name with no
            // constant makes Enum.valueOf throw.
            return ((VirtualSessionServerEventType)(java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<VirtualSessionServerEventType>.Value, name)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(21)]
        public static VirtualSessionServerEventType getByAssignedValue(int value)
        {
            // Boxes the int and looks it up in the reverse map. For example, 2 gives
            // RemovedClient, while a value with no constant, such as 0, gives null.
            return ((VirtualSessionServerEventType)(VirtualSessionServerEventType.lookup.get(java.lang.Integer.valueOf(value))));
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 141, 66, 114, 18, 252, 75, 
                139, 127, 6, 122})]
        static VirtualSessionServerEventType()
        {
            // The constants must be created before allValues and lookup, because both are built
            // from them.
            VirtualSessionServerEventType.AddedClient = new VirtualSessionServerEventType("AddedClient", 0, 1);
            VirtualSessionServerEventType.RemovedClient = new VirtualSessionServerEventType("RemovedClient", 1, 2);
            VirtualSessionServerEventType.allValues = new VirtualSessionServerEventType[] {
                    VirtualSessionServerEventType.AddedClient, 
                    VirtualSessionServerEventType.RemovedClient};
            VirtualSessionServerEventType.lookup = new java.util.HashMap();
            // Builds the reverse map from each constant's assigned value, walking the constants in
            // ordinal order. If two constants shared a value, the later one would overwrite the
            // earlier entry.
            java.util.Iterator enumerator1 = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<VirtualSessionServerEventType>.Value).iterator();
            while (enumerator1.hasNext())
            {
                VirtualSessionServerEventType type = ((VirtualSessionServerEventType)(enumerator1.next()));
                VirtualSessionServerEventType.lookup.put(java.lang.Integer.valueOf(type.getAssignedValue()), type);
            }
        }
        
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static VirtualSessionServerEventType AddedClient;
        
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static VirtualSessionServerEventType RemovedClient;
        
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
        private int value;
        
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Static)]
        [IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/VirtualSessionServerEventType;>;")]
        private static java.util.Map lookup;
        
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
        private static VirtualSessionServerEventType[] allValues;
    }
}
