/*
 * Defines small callback objects nested in Connection, each holding a readonly Connection and, for
 * the audio and video ones, a stream, so that an event source can reach them through the IAction1
 * or IAction2 interfaces. Every handler has three members: a typed invoke that passes its
 * arguments unchanged to one target method, an invoke(object) overload that casts and calls the
 * typed one, and getId, which returns a fixed string naming that target. Connection-level handlers
 * call a process or verify method on the connection, while media handlers call receiveFrame or
 * receiveControlFrames on the stream given at construction. The handlers hold no mutable state of
 * their own, so what repeated or reordered calls do depends only on the target methods.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace valmebex
{
    namespace mitavik
    {
        [Signature("Lfm/mitavik/ConnectionBase<Lfm/mitavik/Connection;Lfm/mitavik/Stream;Lfm/mitavik/AudioStream;Lfm/mitavik/VideoStream;Lfm/mitavik/DataStream;Lfm/mitavik/DataChannel;>;")]
        public partial class Connection : ConnectionBase
        {
            /// <summary>
            /// Routes a one-argument DtlsTransport event to processDtlsTransportStateChange on the
            /// owning connection. The Signature attribute records it as an IActionDelegate1 over
            /// DtlsTransport, and EnclosingMethod ties it to processDtlsTransportStateChange.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/DtlsTransport;>;")]
            [EnclosingMethod(null, "processDtlsTransportStateChange", "(Lfm.mitavik.DtlsTransport;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class DtlsTransportStateChangeHandler : java.lang.Object, IActionDelegate1, IAction1
            {
                // Set once by the constructor and readonly afterwards, so each instance stays
                // bound to the one Connection it was built with for as long as it lives.
                private readonly Connection connection;

                // Stores the connection without checking it. A null a is only noticed later, as a
                // NullReferenceException on the first invoke.
                [LineNumberTable(2231)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal DtlsTransportStateChangeHandler(Connection a)
                {
                    this.connection = a;
                }

                // Passes the transport through as is, null included. Any exception thrown by
                // processDtlsTransportStateChange propagates back to whatever raised the event.
                [LineNumberTable(new byte[] { 157, 95, 66, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(DtlsTransport transport)
                {
                    this.connection.processDtlsTransportStateChange(transport);
                }
                
                // The id is a constant, not derived from the instance, so every
                // DtlsTransportStateChangeHandler reports the same string whichever connection it
                // holds.
                [LineNumberTable(2233)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.processDtlsTransportStateChange";
                }
                
                // Untyped entry point for callers that see only IAction1. A null obj casts to a
                // null DtlsTransport and still reaches the connection, while an object of any
                // other type throws InvalidCastException before the connection is called.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2231)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((DtlsTransport)obj);
            }

            /// <summary>
            /// Same shape for IceGatherer state changes: the typed invoke forwards to
            /// processGathererStateChange, and the attributes tag it to processGathererStateChange
            /// as its enclosing method.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/IceGatherer;>;")]
            [EnclosingMethod(null, "processGathererStateChange", "(Lfm.mitavik.IceGatherer;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class GathererStateChangeHandler1 : java.lang.Object, IActionDelegate1, IAction1
            {
                // The connection that receives every gatherer state change routed through this
                // handler. It is readonly, so it cannot be swapped after construction.
                private readonly Connection connection;

                [LineNumberTable(2267)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal GathererStateChangeHandler1(Connection a)
                {
                    this.connection = a;
                }

                // Hands the gatherer straight to processGathererStateChange without inspecting it,
                // so filtering on gatherer state happens in the connection and not here.
                [LineNumberTable(new byte[] { 157, 86, 66, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(IceGatherer gatherer)
                {
                    this.connection.processGathererStateChange(gatherer);
                }
                
                // Constant id naming processGathererStateChange. GathererStateChangeHandler2
                // returns exactly the same string.
                [LineNumberTable(2269)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.processGathererStateChange";
                }
                
                // Casts to IceGatherer and delegates. Null passes through, and a value of another
                // type fails with InvalidCastException.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2267)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((IceGatherer)obj);
            }

            /// <summary>
            /// Adapts a two-argument event carrying a gatherer and the IceCandidate it produced,
            /// forwarding both to processNewLocalCandidate in the same order they arrive.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate2<Lfm/mitavik/IceGatherer;Lfm/mitavik/IceCandidate;>;")]
            [EnclosingMethod(null, "processGathererStateChange", "(Lfm.mitavik.IceGatherer;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate2" })]
            internal class NewLocalCandidateHandler1 : java.lang.Object, IActionDelegate2, IAction2
            {
                // Owning connection, fixed at construction and used by each invoke.
                private readonly Connection connection;

                [LineNumberTable(2275)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal NewLocalCandidateHandler1(Connection a)
                {
                    this.connection = a;
                }

                // Argument order matters: the gatherer goes first and the candidate second,
                // matching processNewLocalCandidate. Either argument may be null when it reaches
                // the connection.
                [LineNumberTable(new byte[] { 157, 84, 66, 112 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(IceGatherer gatherer, IceCandidate iceCandidate)
                {
                    this.connection.processNewLocalCandidate(gatherer, iceCandidate);
                }
                
                // Fixed id for processNewLocalCandidate, shared with NewLocalCandidateHandler2.
                [LineNumberTable(2277)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.processNewLocalCandidate";
                }
                
                // Two-argument untyped form for IAction2 callers. obj1 is cast to IceGatherer
                // before obj2 is cast to IceCandidate, so if both are wrong, the exception reports
                // the first cast.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2275)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj1, object obj2) => invoke((IceGatherer)obj1, (IceCandidate)obj2);
            }

            /// <summary>
            /// Wraps a ScheduledItem callback so that a scheduled job can call verifyGatherersDown
            /// on the connection. Its attributes tag processGathererStateChange as the enclosing
            /// method.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/ScheduledItem;>;")]
            [EnclosingMethod(null, "processGathererStateChange", "(Lfm.mitavik.IceGatherer;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class VerifyGatherersDownHandler : java.lang.Object, IActionDelegate1, IAction1
            {
                // Connection whose verifyGatherersDown runs each time the scheduled item fires.
                private readonly Connection connection;

                [LineNumberTable(2291)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal VerifyGatherersDownHandler(Connection a)
                {
                    this.connection = a;
                }

                // Forwards the ScheduledItem itself, not a gatherer, so verifyGatherersDown
                // receives whatever item triggered the call.
                [LineNumberTable(new byte[] { 157, 80, 66, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(ScheduledItem item)
                {
                    this.connection.verifyGatherersDown(item);
                }
                
                // Constant id naming verifyGatherersDown, the same for every instance.
                [LineNumberTable(2293)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.verifyGatherersDown";
                }
                
                // Casts the untyped argument to ScheduledItem and delegates. A mismatched type
                // throws InvalidCastException before verifyGatherersDown runs.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2291)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((ScheduledItem)obj);
            }

            /// <summary>
            /// Behaves exactly like GathererStateChangeHandler1: same argument type, same target
            /// and same id string. getId therefore cannot tell the two classes apart.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/IceGatherer;>;")]
            [EnclosingMethod(null, "processGathererStateChange", "(Lfm.mitavik.IceGatherer;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class GathererStateChangeHandler2 : java.lang.Object, IActionDelegate1, IAction1
            {
                // Owning connection, readonly and set once.
                private readonly Connection connection;

                [LineNumberTable(2304)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal GathererStateChangeHandler2(Connection a)
                {
                    this.connection = a;
                }

                // Forwards the gatherer unchanged to processGathererStateChange.
                [LineNumberTable(new byte[] { 157, 77, 98, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(IceGatherer gatherer)
                {
                    this.connection.processGathererStateChange(gatherer);
                }
                
                // Identical to the id returned by GathererStateChangeHandler1.
                [LineNumberTable(2306)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.processGathererStateChange";
                }
                
                // Casts to IceGatherer and calls the typed overload. Null is allowed through, and
                // other types throw InvalidCastException.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2304)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((IceGatherer)obj);
            }

            /// <summary>
            /// A second two-argument candidate handler that matches NewLocalCandidateHandler1 in
            /// target, argument order and id.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate2<Lfm/mitavik/IceGatherer;Lfm/mitavik/IceCandidate;>;")]
            [EnclosingMethod(null, "processGathererStateChange", "(Lfm.mitavik.IceGatherer;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate2" })]
            internal class NewLocalCandidateHandler2 : java.lang.Object, IActionDelegate2, IAction2
            {
                // Connection that receives each new local candidate.
                private readonly Connection connection;

                [LineNumberTable(2312)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal NewLocalCandidateHandler2(Connection a)
                {
                    this.connection = a;
                }

                // Passes the gatherer and the candidate in that order to processNewLocalCandidate,
                // without any checks.
                [LineNumberTable(new byte[] { 157, 75, 98, 112 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(IceGatherer gatherer, IceCandidate iceCandidate)
                {
                    this.connection.processNewLocalCandidate(gatherer, iceCandidate);
                }
                
                // Returns the same constant as NewLocalCandidateHandler1.
                [LineNumberTable(2314)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.processNewLocalCandidate";
                }
                
                // Casts obj1 to IceGatherer, then obj2 to IceCandidate, and delegates. The first
                // failing cast throws InvalidCastException.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2312)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj1, object obj2) => invoke((IceGatherer)obj1, (IceCandidate)obj2);
            }

            /// <summary>
            /// Routes IceTransport state events to processIceTransportStateChange. Its attributes
            /// tag processIceTransportDown as the enclosing method.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/IceTransport;>;")]
            [EnclosingMethod(null, "processIceTransportDown", "(Lfm.mitavik.IceTransport;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class IceTransportStateChangeHandler : java.lang.Object, IActionDelegate1, IAction1
            {
                // The connection notified about ICE transport state, fixed at construction.
                private readonly Connection connection;

                [LineNumberTable(2341)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal IceTransportStateChangeHandler(Connection a)
                {
                    this.connection = a;
                }

                // Forwards the transport unchanged. How the connection reacts to each state lives
                // in processIceTransportStateChange, not here.
                [LineNumberTable(new byte[] { 157, 68, 130, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(IceTransport transport)
                {
                    this.connection.processIceTransportStateChange(transport);
                }
                
                // Constant id naming processIceTransportStateChange.
                [LineNumberTable(2343)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.processIceTransportStateChange";
                }
                
                // Untyped form: casts to IceTransport and delegates to the typed invoke.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2341)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((IceTransport)obj);
            }

            /// <summary>
            /// Two-argument handler for a change of the active IceCandidatePair on an IceTransport,
            /// forwarding to processActiveCandidatePairChange.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate2<Lfm/mitavik/IceTransport;Lfm/mitavik/IceCandidatePair;>;")]
            [EnclosingMethod(null, "processIceTransportDown", "(Lfm.mitavik.IceTransport;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate2" })]
            internal class ActiveCandidatePairChangeHandler : java.lang.Object, IActionDelegate2, IAction2
            {
                // Connection that receives the transport and its candidate pair.
                private readonly Connection connection;

                [LineNumberTable(2349)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal ActiveCandidatePairChangeHandler(Connection a)
                {
                    this.connection = a;
                }

                // Keeps the argument order transport first, then pair p. A null pair reaches the
                // connection as is.
                [LineNumberTable(new byte[] { 157, 66, 130, 112 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(IceTransport transport, IceCandidatePair p)
                {
                    this.connection.processActiveCandidatePairChange(transport, p);
                }
                
                // Fixed id for processActiveCandidatePairChange.
                [LineNumberTable(2351)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.processActiveCandidatePairChange";
                }
                
                // Casts obj1 to IceTransport and obj2 to IceCandidatePair, in that order, then
                // delegates. A wrong type for either one throws InvalidCastException.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2349)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj1, object obj2) => invoke((IceTransport)obj1, (IceCandidatePair)obj2);
            }

            /// <summary>
            /// Routes GardaRaTransport state events to processMediaTransportStateChange. Its
            /// attributes tag processMediaTransportDown as the enclosing method.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/GardaRaTransport;>;")]
            [EnclosingMethod(null, "processMediaTransportDown", "(Lfm.mitavik.GardaRaTransport;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class MediaTransportStateChangeHandler : java.lang.Object, IActionDelegate1, IAction1
            {
                // Connection that receives each media transport state change.
                private readonly Connection connection;

                [LineNumberTable(2419)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal MediaTransportStateChangeHandler(Connection a)
                {
                    this.connection = a;
                }

                // Passes the GardaRaTransport through to processMediaTransportStateChange without
                // reading it.
                [LineNumberTable(new byte[] { 157, 48, 66, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(GardaRaTransport transport)
                {
                    this.connection.processMediaTransportStateChange(transport);
                }
                
                // Constant id naming processMediaTransportStateChange.
                [LineNumberTable(2421)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.processMediaTransportStateChange";
                }
                
                // Casts to GardaRaTransport and calls the typed overload.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2419)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((GardaRaTransport)obj);
            }

            /// <summary>
            /// Delivers arrays of MediaControlFrame to an audio stream instead of to the
            /// connection. The stream is captured per handler, so each instance serves exactly one
            /// AudioStream.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<[Lfm/mitavik/MediaControlFrame;>;")]
            [EnclosingMethod(null, "processMediaTransportDown", "(Lfm.mitavik.GardaRaTransport;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class AudioControlFramesHandler : java.lang.Object, IActionDelegate1, IAction1
            {
                private readonly Connection connection;
                // Target of every invoke. It is bound at construction and readonly, so frames keep
                // going to this stream even if the connection later holds a different one.
                private readonly AudioStream audioStream;

                // Takes both the connection and the audio stream. Neither is checked, and a null
                // audioStream fails only when invoke runs.
                [LineNumberTable(2437)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal AudioControlFramesHandler(Connection a, AudioStream audioStream)
                {
                    this.connection = a;
                    this.audioStream = audioStream;
                }

                // Hands the whole array to receiveControlFrames in a single call. Empty or null
                // arrays are passed on untouched, and the connection is not involved in this call.
                [LineNumberTable(new byte[] { 157, 44, 130, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(MediaControlFrame[] controlFrames)
                {
                    this.audioStream.receiveControlFrames(controlFrames);
                }
                
                // The id names the audio specialisation of MediaStream.receiveControlFrames,
                // because the call goes to the stream and not to a Connection method.
                [LineNumberTable(2439)]
                public virtual string getId()
                {
                    return "fm.mitavik.MediaStream<fm.mitavik.IAudioOutput,fm.mitavik.IAudioOutputCollection,fm.mitavik.IAudioInput,fm.mitavik.IAudioInputCollection,fm.mitavik.IAudioElement,fm.mitavik.AudioSource,fm.mitavik.AudioSink,fm.mitavik.AudioPipe,fm.mitavik.AudioTrack,fm.mitavik.AudioBranch,fm.mitavik.AudioFrame,fm.mitavik.AudioBuffer,fm.mitavik.AudioBufferCollection,fm.mitavik.AudioFormat,fm.mitavik.AudioFormatCollection>.receiveControlFrames";
                }
                
                // Casts to MediaControlFrame[] and delegates. Because of array covariance, the
                // cast also accepts an array whose runtime element type derives from
                // MediaControlFrame.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2437)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((MediaControlFrame[])obj);
            }

            /// <summary>
            /// Routes ReliableTransport state events to processReliableDataTransportStateChange.
            /// Its attributes tag buildDataStream as the enclosing method, so it belongs to data
            /// stream setup rather than to media.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/ReliableTransport;>;")]
            [EnclosingMethod(null, "buildDataStream", "(Lfm.mitavik.DataStream;Lfm.mitavik.CoreTransport;)Lfm.mitavik.Error;")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class ReliableDataTransportStateChangeHandler : java.lang.Object, IActionDelegate1, IAction1
            {
                // Connection notified when the reliable data transport changes state.
                private readonly Connection connection;

                [LineNumberTable(187)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal ReliableDataTransportStateChangeHandler(Connection a)
                {
                    this.connection = a;
                }

                // Forwards the ReliableTransport unchanged to
                // processReliableDataTransportStateChange.
                [LineNumberTable(new byte[] { 159, 94, 66, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(ReliableTransport transport)
                {
                    this.connection.processReliableDataTransportStateChange(transport);
                }
                
                // Constant id naming processReliableDataTransportStateChange.
                [LineNumberTable(189)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.processReliableDataTransportStateChange";
                }
                
                // Casts to ReliableTransport and delegates. Any other type throws
                // InvalidCastException.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(187)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((ReliableTransport)obj);
            }

            /// <summary>
            /// Delivers single AudioFrame objects to the audio stream captured at construction,
            /// which makes it the frame counterpart of AudioControlFramesHandler.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/AudioFrame;>;")]
            [EnclosingMethod(null, "processMediaTransportDown", "(Lfm.mitavik.GardaRaTransport;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class AudioFrameHandler : java.lang.Object, IActionDelegate1, IAction1
            {
                private readonly Connection connection;
                // Stream that receives every frame. It is readonly, so one handler always feeds
                // the same AudioStream.
                private readonly AudioStream audioStream;

                // Stores the connection and the audio stream as given, with no null checks.
                [LineNumberTable(2446)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal AudioFrameHandler(Connection a, AudioStream audioStream)
                {
                    this.connection = a;
                    this.audioStream = audioStream;
                }

                // Calls receiveFrame on the stream directly, one frame per invoke. Frame order is
                // whatever order the source invokes the handler in.
                [LineNumberTable(new byte[] { 157, 42, 162, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(AudioFrame frame)
                {
                    this.audioStream.receiveFrame(frame);
                }
                
                // The id names the audio MediaStream.receiveFrame, the stream method that is
                // actually called.
                [LineNumberTable(2448)]
                public virtual string getId()
                {
                    return "fm.mitavik.MediaStream<fm.mitavik.IAudioOutput,fm.mitavik.IAudioOutputCollection,fm.mitavik.IAudioInput,fm.mitavik.IAudioInputCollection,fm.mitavik.IAudioElement,fm.mitavik.AudioSource,fm.mitavik.AudioSink,fm.mitavik.AudioPipe,fm.mitavik.AudioTrack,fm.mitavik.AudioBranch,fm.mitavik.AudioFrame,fm.mitavik.AudioBuffer,fm.mitavik.AudioBufferCollection,fm.mitavik.AudioFormat,fm.mitavik.AudioFormatCollection>.receiveFrame";
                }
                
                // Casts to AudioFrame and delegates to the typed invoke.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2446)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((AudioFrame)obj);
            }

            /// <summary>
            /// Video counterpart of AudioControlFramesHandler: it passes MediaControlFrame arrays
            /// to the VideoStream captured at construction.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<[Lfm/mitavik/MediaControlFrame;>;")]
            [EnclosingMethod(null, "processMediaTransportDown", "(Lfm.mitavik.GardaRaTransport;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class VideoControlFramesHandler : java.lang.Object, IActionDelegate1, IAction1
            {
                private readonly Connection connection;
                // The video stream that receives control frames, fixed for the life of the
                // handler.
                private readonly VideoStream videoStream;

                // Keeps the connection and the video stream passed in, without validating either.
                [LineNumberTable(2467)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal VideoControlFramesHandler(Connection a, VideoStream videoStream)
                {
                    this.connection = a;
                    this.videoStream = videoStream;
                }

                // Passes the control frame array to receiveControlFrames in a single call, empty
                // or null included.
                [LineNumberTable(new byte[] { 157, 36, 66, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(MediaControlFrame[] controlFrames)
                {
                    this.videoStream.receiveControlFrames(controlFrames);
                }
                
                // The id names the video specialisation of MediaStream.receiveControlFrames, not a
                // Connection method.
                [LineNumberTable(2469)]
                public virtual string getId()
                {
                    return "fm.mitavik.MediaStream<fm.mitavik.IVideoOutput,fm.mitavik.IVideoOutputCollection,fm.mitavik.IVideoInput,fm.mitavik.IVideoInputCollection,fm.mitavik.IVideoElement,fm.mitavik.VideoSource,fm.mitavik.VideoSink,fm.mitavik.VideoPipe,fm.mitavik.VideoTrack,fm.mitavik.VideoBranch,fm.mitavik.VideoFrame,fm.mitavik.VideoBuffer,fm.mitavik.VideoBufferCollection,fm.mitavik.VideoFormat,fm.mitavik.VideoFormatCollection>.receiveControlFrames";
                }
                
                // Casts to MediaControlFrame[] and delegates. The same cast appears in the audio
                // handler, so which stream gets the frames depends only on which handler is
                // subscribed.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2467)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((MediaControlFrame[])obj);
            }

            /// <summary>
            /// Delivers each VideoFrame to the captured video stream, mirroring AudioFrameHandler.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/VideoFrame;>;")]
            [EnclosingMethod(null, "processMediaTransportDown", "(Lfm.mitavik.GardaRaTransport;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class VideoFrameHandler : java.lang.Object, IActionDelegate1, IAction1
            {
                private readonly Connection connection;
                // Target stream for frames, readonly after construction.
                private readonly VideoStream videoStream;

                // Stores the connection and the video stream as given.
                [LineNumberTable(2476)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal VideoFrameHandler(Connection a, VideoStream videoStream)
                {
                    this.connection = a;
                    this.videoStream = videoStream;
                }

                // Calls receiveFrame on the video stream directly, once per frame.
                [LineNumberTable(new byte[] { 157, 34, 98, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(VideoFrame frame)
                {
                    this.videoStream.receiveFrame(frame);
                }
                
                // The id names the video MediaStream.receiveFrame.
                [LineNumberTable(2478)]
                public virtual string getId()
                {
                    return "fm.mitavik.MediaStream<fm.mitavik.IVideoOutput,fm.mitavik.IVideoOutputCollection,fm.mitavik.IVideoInput,fm.mitavik.IVideoInputCollection,fm.mitavik.IVideoElement,fm.mitavik.VideoSource,fm.mitavik.VideoSink,fm.mitavik.VideoPipe,fm.mitavik.VideoTrack,fm.mitavik.VideoBranch,fm.mitavik.VideoFrame,fm.mitavik.VideoBuffer,fm.mitavik.VideoBufferCollection,fm.mitavik.VideoFormat,fm.mitavik.VideoFormatCollection>.receiveFrame";
                }
                
                // Casts to VideoFrame and calls the typed overload. An AudioFrame passed here
                // throws InvalidCastException.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2476)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((VideoFrame)obj);
            }

            /// <summary>
            /// Routes DataChannel state events to processReliableDataChannelStateChange. Its
            /// attributes tag processOnNewDataChannel as the enclosing method.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/DataChannel;>;")]
            [EnclosingMethod(null, "processOnNewDataChannel", "(Lfm.mitavik.DataChannel;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class ReliableDataChannelStateChangeHandler1 : java.lang.Object, IActionDelegate1, IAction1
            {
                // Connection notified about the channel's state.
                private readonly Connection connection;

                [LineNumberTable(2545)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal ReliableDataChannelStateChangeHandler1(Connection a)
                {
                    this.connection = a;
                }

                // Forwards the channel unchanged to processReliableDataChannelStateChange.
                [LineNumberTable(new byte[] { 157, 17, 130, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(DataChannel channel)
                {
                    this.connection.processReliableDataChannelStateChange(channel);
                }
                
                // Constant id, the same one ReliableDataChannelStateChangeHandler2 returns.
                [LineNumberTable(2547)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.processReliableDataChannelStateChange";
                }
                
                // Casts to DataChannel and delegates to the typed invoke.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2545)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((DataChannel)obj);
            }

            /// <summary>
            /// Identical in behavior to ReliableDataChannelStateChangeHandler1: same argument type,
            /// target, enclosing method tag and id string.
            /// </summary>
            [SpecialName]
            [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/DataChannel;>;")]
            [EnclosingMethod(null, "processOnNewDataChannel", "(Lfm.mitavik.DataChannel;)V")]
            [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
            internal class ReliableDataChannelStateChangeHandler2 : java.lang.Object, IActionDelegate1, IAction1
            {
                // Owning connection, set once and readonly.
                private readonly Connection connection;

                [LineNumberTable(2553)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal ReliableDataChannelStateChangeHandler2(Connection a)
                {
                    this.connection = a;
                }

                // Passes the channel to processReliableDataChannelStateChange without any checks.
                [LineNumberTable(new byte[] { 157, 15, 130, 111 })]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(DataChannel channel)
                {
                    this.connection.processReliableDataChannelStateChange(channel);
                }
                
                // Returns the same id as ReliableDataChannelStateChangeHandler1, so getId does not
                // distinguish the two.
                [LineNumberTable(2555)]
                public virtual string getId()
                {
                    return "fm.mitavik.Connection.processReliableDataChannelStateChange";
                }

                // Casts to DataChannel and delegates. Null goes through, and other types throw
                // InvalidCastException.
                [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
                [LineNumberTable(2553)]
                [MethodImpl(MethodImplOptions.NoInlining)]
                public virtual void invoke(object obj) => invoke((DataChannel)obj);
            }
        }
    }
}
