namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

    public partial class Connection : ConnectionBase
    {
        // This class stands in Connection.Handlers.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
        /// <summary>
        /// Forwards state changes of an GardaRaTransport to the owning connection. Its only state is
        /// the connection reference, so one instance serves any number of events.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/GardaRaTransport;>;"), EnclosingMethod(null, "buildMediaStream", "(Lfm.mitavik.Stream;Lfm.mitavik.CoreTransport;Lfm.mitavik.CoreTransport;)Lfm.mitavik.Error;")]
        internal class MediaTransportStateChangeHandler : java.lang.Object, IActionDelegate1, IAction1
        {
            // Set once in the constructor and read on every invoke. The adapter keeps the
            // connection reachable for as long as the adapter itself is reachable.
            internal Connection connection;

            // Takes the owning connection. Nothing here checks it for null, so a null connection
            // is simply passed on with each event.
            [LineNumberTable(0x10d), MethodImpl(MethodImplOptions.NoInlining)]
            internal MediaTransportStateChangeHandler(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9f, 0x4a, 0x82, 0x6f }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(GardaRaTransport transport)
            {
                // The connection is passed explicitly, so the event goes to whichever connection
                // the field holds when the event fires, not when the transport was built.
                this.connection.processMediaTransportStateChange(transport);
            }

            [LineNumberTable(0x10f)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processMediaTransportStateChange";
            }

            // Untyped entry through IAction1. The cast throws InvalidCastException for an argument
            // that is not an GardaRaTransport, before the connection is touched. A null argument
            // passes the cast and is forwarded as null.
            [LineNumberTable(0x10d), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((GardaRaTransport) obj);
            }
        }
#endif

        /// <summary>
        /// Forwards state changes of an SrtpListener to the owning connection. Like the media
        /// transport adapter, it belongs to buildMediaStream.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/SrtpListener;>;"), EnclosingMethod(null, "buildMediaStream", "(Lfm.mitavik.Stream;Lfm.mitavik.CoreTransport;Lfm.mitavik.CoreTransport;)Lfm.mitavik.Error;")]
        internal class SrtpListenerStateChangeHandler : java.lang.Object, IActionDelegate1, IAction1
        {
            internal Connection connection;

            [LineNumberTable(0x115), MethodImpl(MethodImplOptions.NoInlining)]
            internal SrtpListenerStateChangeHandler(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9f, 0x48, 0x82, 0x6f }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(SrtpListener transport)
            {
                this.connection.processSrtpListenerStateChange(transport);
            }

            [LineNumberTable(0x117)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processSrtpListenerStateChange";
            }

            // Throws InvalidCastException unless the argument is an SrtpListener or null.
            [LineNumberTable(0x115), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((SrtpListener) obj);
            }
        }

        // This class stands in Connection.Handlers.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
        /// <summary>
        /// Forwards IceGatherer state changes. It has three twins with identical behaviour and id;
        /// they are separate types only, and none keeps per-gatherer state.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/IceGatherer;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class GathererStateChangeHandler1 : java.lang.Object, IActionDelegate1, IAction1
        {
            internal Connection connection;

            [LineNumberTable(0x2c6), MethodImpl(MethodImplOptions.NoInlining)]
            internal GathererStateChangeHandler1(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xdc, 0xa2, 0x6f }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceGatherer gatherer)
            {
                this.connection.processGathererStateChange(gatherer);
            }

            // Returns the same id as GathererStateChangeHandler2, 3 and 4, so this string alone
            // cannot tell the four gatherer adapters apart.
            [LineNumberTable(0x2c8)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processGathererStateChange";
            }

            [LineNumberTable(0x2c6), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((IceGatherer) obj);
            }
        }
#endif

        // This class stands in Connection.Handlers.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
        /// <summary>
        /// Same forwarding as GathererStateChangeHandler1. Which gatherer raised the event is known
        /// only from the argument, not from the adapter.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/IceGatherer;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class GathererStateChangeHandler2 : java.lang.Object, IActionDelegate1, IAction1
        {
            internal Connection connection;

            [LineNumberTable(0x2ce), MethodImpl(MethodImplOptions.NoInlining)]
            internal GathererStateChangeHandler2(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xda, 0xa2, 0x6f }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceGatherer gatherer)
            {
                this.connection.processGathererStateChange(gatherer);
            }

            [LineNumberTable(0x2d0)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processGathererStateChange";
            }

            [LineNumberTable(0x2ce), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((IceGatherer) obj);
            }
        }
#endif

        // This class stands in Connection.Handlers.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
        /// <summary>
        /// Forwards each new local candidate, together with the gatherer that produced it, to the
        /// owning connection.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate2" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate2<Lfm/mitavik/IceGatherer;Lfm/mitavik/IceCandidate;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class NewLocalCandidateHandler1 : java.lang.Object, IActionDelegate2, IAction2
        {
            internal Connection connection;

            [LineNumberTable(0x2d6), MethodImpl(MethodImplOptions.NoInlining)]
            internal NewLocalCandidateHandler1(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xd8, 0xa2, 0x70 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceGatherer gatherer, IceCandidate iceCandidate)
            {
                // Passes the gatherer and the candidate in the order received. The adapter never
                // filters or deduplicates, so repeated candidates reach the connection repeatedly.
                this.connection.processNewLocalCandidate(gatherer, iceCandidate);
            }

            // NewLocalCandidateHandler1 through 4 all return this one id, so anything matching on
            // the id treats them as the same action.
            [LineNumberTable(0x2d8)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processNewLocalCandidate";
            }

            // Casts obj1 before obj2, so a wrong first argument throws InvalidCastException before
            // the second is checked. Null arguments pass both casts unchanged.
            [LineNumberTable(0x2d6), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke((IceGatherer) obj1, (IceCandidate) obj2);
            }
        }
#endif

        // This class stands in Connection.Handlers.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
        /// <summary>
        /// Identical to NewLocalCandidateHandler1. The gatherer argument is what distinguishes the
        /// source.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate2" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate2<Lfm/mitavik/IceGatherer;Lfm/mitavik/IceCandidate;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class NewLocalCandidateHandler2 : java.lang.Object, IActionDelegate2, IAction2
        {
            internal Connection connection;

            [LineNumberTable(0x2de), MethodImpl(MethodImplOptions.NoInlining)]
            internal NewLocalCandidateHandler2(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xd6, 0xa2, 0x70 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceGatherer gatherer, IceCandidate iceCandidate)
            {
                this.connection.processNewLocalCandidate(gatherer, iceCandidate);
            }

            [LineNumberTable(0x2e0)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processNewLocalCandidate";
            }

            [LineNumberTable(0x2de), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke((IceGatherer) obj1, (IceCandidate) obj2);
            }
        }
#endif

        /// <summary>
        /// Third gatherer state adapter; behaviour and id match the other three.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/IceGatherer;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class GathererStateChangeHandler3 : java.lang.Object, IActionDelegate1, IAction1
        {
            internal Connection connection;

            [LineNumberTable(0x2ed), MethodImpl(MethodImplOptions.NoInlining)]
            internal GathererStateChangeHandler3(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xd2, 0x82, 0x6f }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceGatherer gatherer)
            {
                this.connection.processGathererStateChange(gatherer);
            }

            [LineNumberTable(0x2ef)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processGathererStateChange";
            }

            [LineNumberTable(0x2ed), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((IceGatherer) obj);
            }
        }

        /// <summary>
        /// Fourth gatherer state adapter; behaviour and id match the other three.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/IceGatherer;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class GathererStateChangeHandler4 : java.lang.Object, IActionDelegate1, IAction1
        {
            internal Connection connection;

            [LineNumberTable(0x2f5), MethodImpl(MethodImplOptions.NoInlining)]
            internal GathererStateChangeHandler4(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xd0, 0x82, 0x6f }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceGatherer gatherer)
            {
                this.connection.processGathererStateChange(gatherer);
            }

            [LineNumberTable(0x2f7)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processGathererStateChange";
            }

            [LineNumberTable(0x2f5), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((IceGatherer) obj);
            }
        }

        /// <summary>
        /// Third new-candidate adapter; identical forwarding and id.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate2" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate2<Lfm/mitavik/IceGatherer;Lfm/mitavik/IceCandidate;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class NewLocalCandidateHandler3 : java.lang.Object, IActionDelegate2, IAction2
        {
            internal Connection connection;

            [LineNumberTable(0x2fd), MethodImpl(MethodImplOptions.NoInlining)]
            internal NewLocalCandidateHandler3(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xce, 0x82, 0x70 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceGatherer gatherer, IceCandidate iceCandidate)
            {
                this.connection.processNewLocalCandidate(gatherer, iceCandidate);
            }

            [LineNumberTable(0x2ff)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processNewLocalCandidate";
            }

            [LineNumberTable(0x2fd), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke((IceGatherer) obj1, (IceCandidate) obj2);
            }
        }

        // This class stands in mitavik/Connection.TransportHandlers.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
        /// <summary>
        /// Forwards SctpTransport state changes. It is the only adapter tied to buildDataStream
        /// rather than buildMediaStream or doBuildCoreTransport.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/SctpTransport;>;"), EnclosingMethod(null, "buildDataStream", "(Lfm.mitavik.DataStream;Lfm.mitavik.CoreTransport;)Lfm.mitavik.Error;")]
        internal class SctpTransportStateChangeHandler : java.lang.Object, IActionDelegate1, IAction1
        {
            internal Connection connection;

            [LineNumberTable(0x94), MethodImpl(MethodImplOptions.NoInlining)]
            internal SctpTransportStateChangeHandler(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9f, 0x68, 0x62, 0x6f }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(SctpTransport transport)
            {
                // Every state change is forwarded. The adapter does not compare it with the
                // previous state.
                this.connection.processSctpTransportStateChange(transport);
            }

            [LineNumberTable(0x96)]
            public virtual string getId()
            {
                // Unique among these adapters.
                return "fm.mitavik.Connection.processSctpTransportStateChange";
            }

            [LineNumberTable(0x94), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                // Throws InvalidCastException unless the argument is an SctpTransport or null.
                this.invoke((SctpTransport) obj);
            }
        }
#endif

        /// <summary>
        /// Fourth new-candidate adapter; identical forwarding and id.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate2" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate2<Lfm/mitavik/IceGatherer;Lfm/mitavik/IceCandidate;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class NewLocalCandidateHandler4 : java.lang.Object, IActionDelegate2, IAction2
        {
            internal Connection connection;

            [LineNumberTable(0x305), MethodImpl(MethodImplOptions.NoInlining)]
            internal NewLocalCandidateHandler4(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xcc, 0x82, 0x70 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceGatherer gatherer, IceCandidate iceCandidate)
            {
                this.connection.processNewLocalCandidate(gatherer, iceCandidate);
            }

            [LineNumberTable(0x307)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processNewLocalCandidate";
            }

            [LineNumberTable(0x305), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke((IceGatherer) obj1, (IceCandidate) obj2);
            }
        }

        /// <summary>
        /// Forwards IceTransport state changes to the owning connection.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/IceTransport;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class IceTransportStateChangeHandler1 : java.lang.Object, IActionDelegate1, IAction1
        {
            internal Connection connection;

            [LineNumberTable(0x312), MethodImpl(MethodImplOptions.NoInlining)]
            internal IceTransportStateChangeHandler1(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xc9, 0xa2, 0x6f }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceTransport transport)
            {
                this.connection.processIceTransportStateChange(transport);
            }

            // Shared with IceTransportStateChangeHandler2. The id names the target routine, not
            // this adapter or its connection.
            [LineNumberTable(0x314)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processIceTransportStateChange";
            }

            [LineNumberTable(0x312), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((IceTransport) obj);
            }
        }

        /// <summary>
        /// Same as IceTransportStateChangeHandler1; the transport argument identifies the source.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/IceTransport;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class IceTransportStateChangeHandler2 : java.lang.Object, IActionDelegate1, IAction1
        {
            internal Connection connection;

            [LineNumberTable(0x31a), MethodImpl(MethodImplOptions.NoInlining)]
            internal IceTransportStateChangeHandler2(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xc7, 0xa2, 0x6f }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceTransport transport)
            {
                this.connection.processIceTransportStateChange(transport);
            }

            [LineNumberTable(0x31c)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processIceTransportStateChange";
            }

            [LineNumberTable(0x31a), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((IceTransport) obj);
            }
        }

        /// <summary>
        /// Forwards a change of the active candidate pair, with its transport, to the owning
        /// connection.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate2" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate2<Lfm/mitavik/IceTransport;Lfm/mitavik/IceCandidatePair;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class ActiveCandidatePairChangeHandler1 : java.lang.Object, IActionDelegate2, IAction2
        {
            internal Connection connection;

            [LineNumberTable(0x322), MethodImpl(MethodImplOptions.NoInlining)]
            internal ActiveCandidatePairChangeHandler1(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xc5, 0xa2, 0x70 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceTransport transport, IceCandidatePair pair)
            {
                // Forwards the pair unchanged. A null pair, if the transport sends one, reaches
                // the connection as null.
                this.connection.processActiveCandidatePairChange(transport, pair);
            }

            // Both active candidate pair adapters return this id, and it is the same for every
            // connection instance.
            [LineNumberTable(0x324)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processActiveCandidatePairChange";
            }

            // Same casting rule as the other two-argument adapters: obj1 must be an IceTransport
            // and obj2 an IceCandidatePair, otherwise InvalidCastException. Nulls are forwarded as
            // they are.
            [LineNumberTable(0x322), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke((IceTransport) obj1, (IceCandidatePair) obj2);
            }
        }

        /// <summary>
        /// Same as ActiveCandidatePairChangeHandler1 in both behaviour and id.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate2" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate2<Lfm/mitavik/IceTransport;Lfm/mitavik/IceCandidatePair;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class ActiveCandidatePairChangeHandler2 : java.lang.Object, IActionDelegate2, IAction2
        {
            internal Connection connection;

            [LineNumberTable(0x32a), MethodImpl(MethodImplOptions.NoInlining)]
            internal ActiveCandidatePairChangeHandler2(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xc3, 0xa2, 0x70 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(IceTransport transport, IceCandidatePair pair)
            {
                this.connection.processActiveCandidatePairChange(transport, pair);
            }

            [LineNumberTable(0x32c)]
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processActiveCandidatePairChange";
            }

            [LineNumberTable(0x32a), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj1, object obj2)
            {
                this.invoke((IceTransport) obj1, (IceCandidatePair) obj2);
            }
        }

        // This class stands in Connection.Handlers.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
        /// <summary>
        /// Forwards DtlsTransport state changes to the owning connection. It is the only DTLS
        /// adapter here, so its id is not shared.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/DtlsTransport;>;"), EnclosingMethod(null, "doBuildCoreTransport", "(Lfm.mitavik.IceGatherer;Lfm.mitavik.IceGatherer;Lfm.mitavik.Holder;Lfm.mitavik.Holder;ZZI)Lfm.mitavik.Error;")]
        internal class DtlsTransportStateChangeHandler : java.lang.Object, IActionDelegate1, IAction1
        {
            internal Connection connection;

            [LineNumberTable(0x335), MethodImpl(MethodImplOptions.NoInlining)]
            internal DtlsTransportStateChangeHandler(Connection connection)
            {
                this.connection = connection;
            }

            [LineNumberTable(new byte[] { 0x9e, 0xc0, 0x82, 0x6f }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(DtlsTransport transport)
            {
                // Forwards the transport itself, not a state value, so the connection reads the
                // current state when it handles the call.
                this.connection.processDtlsTransportStateChange(transport);
            }

            [LineNumberTable(0x337)]
            public virtual string getId()
            {
                // Unique among these adapters.
                return "fm.mitavik.Connection.processDtlsTransportStateChange";
            }

            [LineNumberTable(0x335), ModifiersAttribute(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                // Throws InvalidCastException unless the argument is a DtlsTransport or null.
                this.invoke((DtlsTransport) obj);
            }
        }
#endif
    }
}
