/*
 * Wraps Connection's event-handling methods in small adapter objects, so that transports,
 * gatherers, schedulers and media streams can call back into a connection through the IAction1 and
 * IAction2 interfaces. Each adapter is built with the owning Connection, and the media adapters
 * also take a stream; both are kept in private fields. A caller can use either the typed invoke
 * overload or the object overload. The object overload casts its arguments and passes them to the
 * typed one, which makes one call on the connection or stream. getId returns a fixed string naming
 * that target method, and several adapters return the same string.
 */
using System.Linq;

namespace valmebex.mitavik
{
    /// <summary>
    /// A connection represents the continuum of events from when a peer application offers a connection to when it accepts and ultimately disconnects the connection.
    /// </summary>
    public partial class Connection : ConnectionBase
    {

        /// <summary>
        /// Process DTLS transport state changes.
        /// </summary>
        internal class DtlsTransportStateChangeAction : IActionDelegate1, IAction1
        {

			/// <summary>
			/// Stores the owning connection without checking it. A null argument only shows up
			/// later, as a NullReferenceException when invoke dereferences the field.
			/// </summary>
			internal DtlsTransportStateChangeAction(Connection a)
			{
				this.connection = a;
			}

			public void invoke(DtlsTransport transport)
			{
				// Forwards straight to the connection and keeps no state or checks of its own.
				// Ordering and threading therefore depend on whatever fires this callback and on
				// processDtlsTransportStateChange.
				this.connection.processDtlsTransportStateChange(transport);
			}

			public string getId()
			{
				// The string is constant and does not depend on which connection the adapter
				// wraps, so two instances built for different connections report the same id.
				return "fm.mitavik.Connection.processDtlsTransportStateChange";
			}

			/// <summary>
			/// Entry point for callers that only know IAction1. The cast throws
			/// InvalidCastException if obj is not a DtlsTransport, while a null obj casts cleanly
			/// and reaches the typed overload as null.
			/// </summary>
			public void invoke(object obj)
			{
				this.invoke((DtlsTransport)obj);
			}
			/// <summary>
			/// Assigned once in the constructor and never reassigned in this class.
			/// </summary>
			private Connection connection;
        }

        /// <summary>
        /// Process Ice transport state changes.
        /// </summary>
        internal class IceTransportStateChangeAction : IActionDelegate1, IAction1
        {
			/// <summary>
			/// Same shape as the DTLS adapter, with the constructor declared after the members.
			/// Member order has no effect on behaviour.
			/// </summary>
			public void invoke(IceTransport transport)
			{
				this.connection.processIceTransportStateChange(transport);
			}

			public string getId()
			{
				return "fm.mitavik.Connection.processIceTransportStateChange";
			}

			public void invoke(object obj)
			{
				// Casting here means that a source of the wrong type fails with
				// InvalidCastException before processIceTransportStateChange is ever entered.
				this.invoke((IceTransport)obj);
			}
			private Connection connection;

			internal IceTransportStateChangeAction(Connection a)
			{
				this.connection = a;
			}
        }

        /// <summary>
        /// Process active candidate pair changes.
        /// </summary>
        internal class ActiveCandidatePairChangeAction : IActionDelegate2, IAction2
        {

			internal ActiveCandidatePairChangeAction(Connection a)
			{
				this.connection = a;
			}
			private Connection connection;

			/// <summary>
			/// Passes the transport and the new active pair unchanged, so the connection receives
			/// the pair together with the transport it belongs to.
			/// </summary>
			public void invoke(IceTransport transport, IceCandidatePair p)
			{
				this.connection.processActiveCandidatePairChange(transport, p);
			}

			public string getId()
			{
				return "fm.mitavik.Connection.processActiveCandidatePairChange";
			}

			public void invoke(object obj1, object obj2)
			{
				// Arguments are evaluated left to right, so a wrong obj1 throws before obj2 is
				// cast. Either argument may be null on its own and is passed through as null.
				this.invoke((IceTransport)obj1, (IceCandidatePair)obj2);
			}
        }

        /// <summary>
        /// Process new local candidates.
        /// </summary>
        internal class NewLocalCandidateAction : IActionDelegate2, IAction2
        {

			internal NewLocalCandidateAction(Connection a)
			{
				this.connection = a;
			}
			private Connection connection;

			/// <summary>
			/// Hands the gatherer and the candidate to processNewLocalCandidate unchanged and in
			/// that order.
			/// </summary>
			public void invoke(IceGatherer gatherer, IceCandidate iceCandidate)
			{
				this.connection.processNewLocalCandidate(gatherer, iceCandidate);
			}

			public string getId()
			{
				return "fm.mitavik.Connection.processNewLocalCandidate";
			}

			public void invoke(object obj1, object obj2)
			{
				this.invoke((IceGatherer)obj1, (IceCandidate)obj2);
			}
        }

        /// <summary>
        /// Verify gatherers shutdown.
        /// </summary>
        internal class VerifyGatherersDownAction : IActionDelegate1, IAction1
        {

			internal VerifyGatherersDownAction(Connection a)
			{
				this.connection = a;
			}
			private Connection connection;

			/// <summary>
			/// Passes the ScheduledItem itself to verifyGatherersDown, so the check runs with the
			/// item that triggered this call.
			/// </summary>
			public void invoke(ScheduledItem item)
			{
				this.connection.verifyGatherersDown(item);
			}

			public string getId()
			{
				return "fm.mitavik.Connection.verifyGatherersDown";
			}

			public void invoke(object obj)
			{
				this.invoke((ScheduledItem)obj);
			}
        }

        /// <summary>
        /// Receive a video frame.
        /// </summary>
        internal class VideoFrameReceiveAction : IActionDelegate1, IAction1
        {

			/// <summary>
			/// Unlike the transport adapters, this one also takes a VideoStream, and frames go to
			/// that stream rather than to the connection.
			/// </summary>
			internal VideoFrameReceiveAction(Connection a, VideoStream vs)
			{
				this.connection = a;
				this.videoStream = vs;
			}
			private Connection connection;
			private VideoStream videoStream;

			/// <summary>
			/// The connection field plays no part here; the frame is delivered only to the stream
			/// bound at construction.
			/// </summary>
			public void invoke(VideoFrame frame)
			{
				this.videoStream.receiveFrame(frame);
			}

			public string getId()
			{
				// The id names the receiveFrame method of MediaStream with its video type
				// arguments, not a Connection method, which matches where invoke actually sends
				// the frame.
				return "fm.mitavik.MediaStream<fm.mitavik.IVideoOutput,fm.mitavik.IVideoOutputCollection,fm.mitavik.IVideoInput,fm.mitavik.IVideoInputCollection,fm.mitavik.IVideoElement,fm.mitavik.VideoSource,fm.mitavik.VideoSink,fm.mitavik.VideoPipe,fm.mitavik.VideoTrack,fm.mitavik.VideoBranch,fm.mitavik.VideoFrame,fm.mitavik.VideoBuffer,fm.mitavik.VideoBufferCollection,fm.mitavik.VideoFormat,fm.mitavik.VideoFormatCollection>.receiveFrame";
			}

			public void invoke(object obj)
			{
				this.invoke((VideoFrame)obj);
			}
        }

        /// <summary>
        /// Receive control frames.
        /// </summary>
        internal class VideoControlFramesReceiveAction : IActionDelegate1, IAction1
        {

			internal VideoControlFramesReceiveAction(Connection a, VideoStream vs)
			{
				this.connection = a;
				this.videoStream = vs;
			}
			private Connection connection;
			private VideoStream videoStream;

			/// <summary>
			/// The whole array goes to the stream in one call, and an empty or null array is passed
			/// on as it is.
			/// </summary>
			public void invoke(MediaControlFrame[] controlFrames)
			{
				this.videoStream.receiveControlFrames(controlFrames);
			}

			public string getId()
			{
				// Same naming pattern as the frame adapter, but pointing at receiveControlFrames.
				return "fm.mitavik.MediaStream<fm.mitavik.IVideoOutput,fm.mitavik.IVideoOutputCollection,fm.mitavik.IVideoInput,fm.mitavik.IVideoInputCollection,fm.mitavik.IVideoElement,fm.mitavik.VideoSource,fm.mitavik.VideoSink,fm.mitavik.VideoPipe,fm.mitavik.VideoTrack,fm.mitavik.VideoBranch,fm.mitavik.VideoFrame,fm.mitavik.VideoBuffer,fm.mitavik.VideoBufferCollection,fm.mitavik.VideoFormat,fm.mitavik.VideoFormatCollection>.receiveControlFrames";
			}

			public void invoke(object obj)
			{
				// The cast needs an actual MediaControlFrame array, or an array of a derived
				// element type through array covariance. A single frame or a list throws
				// InvalidCastException.
				this.invoke((MediaControlFrame[])obj);
			}
        }

        /// <summary>
        /// Receive an audio frame.
        /// </summary>
        internal class AudioFrameReceiveAction : IActionDelegate1, IAction1
        {

			/// <summary>
			/// The @ prefix lets the C# keyword "as" serve as the parameter name.
			/// </summary>
			internal AudioFrameReceiveAction(Connection a, AudioStream @as)
			{
				this.connection = a;
				this.audioStream = @as;
			}
			private Connection connection;
			private AudioStream audioStream;

			public void invoke(AudioFrame frame)
			{
				// Audio counterpart of the video frame adapter: the frame goes only to the
				// AudioStream given at construction.
				this.audioStream.receiveFrame(frame);
			}

			public string getId()
			{
				// Same form as the video id, using the audio type arguments of MediaStream.
				return "fm.mitavik.MediaStream<fm.mitavik.IAudioOutput,fm.mitavik.IAudioOutputCollection,fm.mitavik.IAudioInput,fm.mitavik.IAudioInputCollection,fm.mitavik.IAudioElement,fm.mitavik.AudioSource,fm.mitavik.AudioSink,fm.mitavik.AudioPipe,fm.mitavik.AudioTrack,fm.mitavik.AudioBranch,fm.mitavik.AudioFrame,fm.mitavik.AudioBuffer,fm.mitavik.AudioBufferCollection,fm.mitavik.AudioFormat,fm.mitavik.AudioFormatCollection>.receiveFrame";
			}

			public void invoke(object obj)
			{
				this.invoke((AudioFrame)obj);
			}
        }

        /// <summary>
        /// Process SCTP transport state changes.
        /// </summary>
        internal class SctpTransportStateChangeAction : IActionDelegate1, IAction1
        {

			internal SctpTransportStateChangeAction(Connection a)
			{
				this.connection = a;
			}

			/// <summary>
			/// Forwards the SCTP transport whose state changed; like the other transport adapters,
			/// it adds no filtering.
			/// </summary>
			public void invoke(SctpTransport transport)
			{
				this.connection.processSctpTransportStateChange(transport);
			}

			public string getId()
			{
				return "fm.mitavik.Connection.processSctpTransportStateChange";
			}

			public void invoke(object obj)
			{
				this.invoke((SctpTransport)obj);
			}
			private Connection connection;
        }

        /// <summary>
        /// Process SRTP listener state changes.
        /// </summary>
        internal class SrtpListenerStateChangeAction1 : IActionDelegate1, IAction1
        {

			/// <summary>
			/// SrtpListenerStateChangeAction1 and SrtpListenerStateChangeAction2 have the same
			/// code. Both forward to processSrtpListenerStateChange and return the same id, so only
			/// the class tells them apart.
			/// </summary>
			internal SrtpListenerStateChangeAction1(Connection a)
			{
				this.connection = a;
			}
			private Connection connection;

			public void invoke(SrtpListener transport)
			{
				this.connection.processSrtpListenerStateChange(transport);
			}

			public string getId()
			{
				return "fm.mitavik.Connection.processSrtpListenerStateChange";
			}

			public void invoke(object obj)
			{
				this.invoke((SrtpListener)obj);
			}
        }

        /// <summary>
        /// Process media transport state changes.
        /// </summary>
        internal class MediaTransportStateChangeAction1 : IActionDelegate1, IAction1
        {

			/// <summary>
			/// The four numbered media transport adapters and MediaStreamTransportStateChangeAction
			/// share one body. Each forwards a GardaRaTransport to
			/// processMediaTransportStateChange.
			/// </summary>
			internal MediaTransportStateChangeAction1(Connection a)
			{
				this.connection = a;
			}
			private Connection connection;

			public void invoke(GardaRaTransport transport)
			{
				this.connection.processMediaTransportStateChange(transport);
			}

			public string getId()
			{
				// Identical to the id of the other media transport adapters, so this string alone
				// cannot tell which adapter was used.
				return "fm.mitavik.Connection.processMediaTransportStateChange";
			}

			public void invoke(object obj)
			{
				this.invoke((GardaRaTransport)obj);
			}
        }

        /// <summary>
        /// Process media transport state changes.
        /// </summary>
        internal class MediaTransportStateChangeAction3 : IActionDelegate1, IAction1
        {

			internal MediaTransportStateChangeAction3(Connection a)
			{
				this.connection = a;
			}
			private Connection connection;

			/// <summary>
			/// Same forwarding as MediaTransportStateChangeAction1; any change to how media
			/// transport changes are handled belongs in processMediaTransportStateChange, not in
			/// one adapter.
			/// </summary>
			public void invoke(GardaRaTransport transport)
			{
				this.connection.processMediaTransportStateChange(transport);
			}

			public string getId()
			{
				return "fm.mitavik.Connection.processMediaTransportStateChange";
			}

			public void invoke(object obj)
			{
				this.invoke((GardaRaTransport)obj);
			}
        }

        /// <summary>
        /// Process media transport state changes.
        /// </summary>
        internal class MediaTransportStateChangeAction4 : IActionDelegate1, IAction1
        {

			internal MediaTransportStateChangeAction4(Connection a)
			{
				this.connection = a;
			}
			private Connection connection;

			/// <summary>
			/// Forwards exactly like the other numbered media transport adapters.
			/// </summary>
			public void invoke(GardaRaTransport transport)
			{
				this.connection.processMediaTransportStateChange(transport);
			}

			public string getId()
			{
				return "fm.mitavik.Connection.processMediaTransportStateChange";
			}

			public void invoke(object obj)
			{
				this.invoke((GardaRaTransport)obj);
			}
        }

        /// <summary>
        /// Process SRTP listener state changes.
        /// </summary>
        internal class SrtpListenerStateChangeAction2 : IActionDelegate1, IAction1
        {

			internal SrtpListenerStateChangeAction2(Connection a)
			{
				this.connection = a;
			}
			private Connection connection;

			public void invoke(SrtpListener transport)
			{
				this.connection.processSrtpListenerStateChange(transport);
			}

			public string getId()
			{
				return "fm.mitavik.Connection.processSrtpListenerStateChange";
			}

			public void invoke(object obj)
			{
				this.invoke((SrtpListener)obj);
			}
        }

        /// <summary>
        /// Process media transport state changes of a built media stream.
        /// </summary>
        internal class MediaStreamTransportStateChangeAction : IActionDelegate1, IAction1
        {

			/// <summary>
			/// Same target as the numbered media transport adapters, with the constructor declared
			/// after the members.
			/// </summary>
			public void invoke(GardaRaTransport transport)
			{
				this.connection.processMediaTransportStateChange(transport);
			}

			public string getId()
			{
				return "fm.mitavik.Connection.processMediaTransportStateChange";
			}

			public void invoke(object obj)
			{
				this.invoke((GardaRaTransport)obj);
			}

			internal MediaStreamTransportStateChangeAction(Connection a)
			{
				this.connection = a;
			}
			private Connection connection;
        }

        /// <summary>
        /// Process media transport state changes.
        /// </summary>
        internal class MediaTransportStateChangeAction2 : IActionDelegate1, IAction1
        {

			internal MediaTransportStateChangeAction2(Connection a)
			{
				this.connection = a;
			}
			private Connection connection;

			public void invoke(GardaRaTransport transport)
			{
				this.connection.processMediaTransportStateChange(transport);
			}

			public string getId()
			{
				return "fm.mitavik.Connection.processMediaTransportStateChange";
			}

			public void invoke(object obj)
			{
				// Like every object overload here, the cast throws InvalidCastException for a
				// non-GardaRaTransport argument and passes null through.
				this.invoke((GardaRaTransport)obj);
			}
        }
    }
}
