/*
 * Wrapper objects that let the connection pass its own methods, and one audio stream's method, to
 * code that expects the IAction1/IAction2 callback interfaces. Each nested class stores its target
 * in the constructor, and its typed invoke forwards the arguments unchanged to a single method.
 * The untyped invoke(object...) overload casts its arguments and calls the typed one, so an
 * argument of the wrong type throws InvalidCastException at the cast. getId returns a fixed string
 * that names the method being forwarded to.
 */
namespace valmebex.mitavik
{
    using System;
    /// <summary>
    /// Defines a local connection to a remote connection, and negotiates NAT and firewall traversal
    /// to establish a path by which audio, video, and data streams can be sent between peers.
    /// </summary>
    public partial class Connection : ConnectionBase
    {
        /// <summary>
        /// Passes received control frames on to an audio stream.
        /// </summary>
        internal class ReceiveControlFramesDelegate : java.lang.Object, IActionDelegate1, IAction1
        {
            private Connection connection;
            private AudioStream audioStream;
            internal ReceiveControlFramesDelegate(Connection connection, AudioStream audioStream)
            {
                this.connection = connection;
                this.audioStream = audioStream;
            }
            /// <summary>
            /// Hands the whole array reference to the audio stream captured at construction, with
            /// no null check or copy here.
            /// </summary>
            public virtual void invoke(MediaControlFrame[] controlFrames)
            {
                audioStream.receiveControlFrames(controlFrames);
            }
            public virtual string getId()
            {
                // Constant text, identical for every instance whatever stream was captured, so two
                // wrappers around different streams report the same id.
                return "fm.mitavik.MediaStream<fm.mitavik.IAudioOutput,fm.mitavik.IAudioOutputCollection,fm.mitavik.IAudioInput,fm.mitavik.IAudioInputCollection,fm.mitavik.IAudioElement,fm.mitavik.AudioSource,fm.mitavik.AudioSink,fm.mitavik.AudioPipe,fm.mitavik.AudioTrack,fm.mitavik.AudioBranch,fm.mitavik.AudioFrame,fm.mitavik.AudioBuffer,fm.mitavik.AudioBufferCollection,fm.mitavik.AudioFormat,fm.mitavik.AudioFormatCollection>.receiveControlFrames";
            }
            public virtual void invoke(object obj)
            {
                // Entry point for untyped callers: casts to MediaControlFrame[] and calls the
                // typed overload; a null object passes the cast and reaches the stream as null.
                invoke((MediaControlFrame[])obj);
            }
        }
        /// <summary>
        /// Processes the DTLS transport state change.
        /// </summary>
        internal class ProcessDtlsTransportStateChangeDelegate : java.lang.Object, IActionDelegate1, IAction1
        {
            private Connection connection;
            internal ProcessDtlsTransportStateChangeDelegate(Connection connection)
            {
                this.connection = connection;
            }
            public virtual void invoke(DtlsTransport transport)
            {
                // Hands the transport whose state changed back to the owning connection; how the
                // new state is handled is up to processDtlsTransportStateChange.
                connection.processDtlsTransportStateChange(transport);
            }
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processDtlsTransportStateChange";
            }
            public virtual void invoke(object obj)
            {
                invoke((DtlsTransport)obj);
            }
        }
        /// <summary>
        /// Processes new local candidate.
        /// </summary>
        internal class ProcessNewLocalCandidateDelegate : java.lang.Object, IActionDelegate2, IAction2
        {
            private Connection connection;
            internal ProcessNewLocalCandidateDelegate(Connection connection)
            {
                this.connection = connection;
            }
            public virtual void invoke(IceGatherer gatherer, IceCandidate iceCandidate)
            {
                // Passes both the gatherer and its new candidate, in that order, to
                // processNewLocalCandidate.
                connection.processNewLocalCandidate(gatherer, iceCandidate);
            }
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processNewLocalCandidate";
            }
            public virtual void invoke(object obj1, object obj2)
            {
                // Argument order matters: obj1 must be the IceGatherer and obj2 the IceCandidate,
                // or the casts throw InvalidCastException.
                invoke((IceGatherer)obj1, (IceCandidate)obj2);
            }
        }
        /// <summary>
        /// Processes the gatherer state change.
        /// </summary>
        internal class ProcessGathererStateChangeDelegate : java.lang.Object, IActionDelegate1, IAction1
        {
            private Connection connection;
            internal ProcessGathererStateChangeDelegate(Connection connection)
            {
                this.connection = connection;
            }
            public virtual void invoke(IceGatherer gatherer)
            {
                connection.processGathererStateChange(gatherer);
            }
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processGathererStateChange";
            }
            public virtual void invoke(object obj)
            {
                invoke((IceGatherer)obj);
            }
        }
        /// <summary>
        /// Processes the state of the SRTP listener.
        /// </summary>
        internal class ProcessSrtpListenerStateChangeDelegate : java.lang.Object, IActionDelegate1, IAction1
        {
            private Connection connection;
            internal ProcessSrtpListenerStateChangeDelegate(Connection connection)
            {
                this.connection = connection;
            }
            public virtual void invoke(SrtpListener transport)
            {
                // The parameter is named transport but is the SRTP listener whose state changed.
                connection.processSrtpListenerStateChange(transport);
            }
            public virtual string getId()
            {
                return "fm.mitavik.Connection.processSrtpListenerStateChange";
            }
            public virtual void invoke(object obj)
            {
                invoke((SrtpListener)obj);
            }
        }
    }
}
