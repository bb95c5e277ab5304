/*
 * Builds the video kind of media stream by adding video-typed constructors, format creation and a
 * key-frame gate in front of the inherited frame processing. Every constructor ends in the
 * (inputs, outputs) constructor, which rejects the case where both arrays are null, sets fixed
 * feedback policies and registers whatever inputs and outputs were given. Frames pass through
 * processFrame, which drops them and asks for a full intra frame until a key frame has been seen,
 * then hands every later frame to the base stream. The remaining overrides forward base-typed
 * calls to the video-typed methods by casting, and adjust header-extension and REMB policies when
 * the bandwidth adaptation policy changes.
 */
using System;
namespace valmebex.mitavik
{
	[global::IKVM.Attributes.Signature("Lfm/mitavik/MediaStream<Lfm/mitavik/IVideoOutput;Lfm/mitavik/IVideoOutputCollection;Lfm/mitavik/IVideoInput;Lfm/mitavik/IVideoInputCollection;Lfm/mitavik/IVideoElement;Lfm/mitavik/VideoSource;Lfm/mitavik/VideoSink;Lfm/mitavik/VideoPipe;Lfm/mitavik/VideoTrack;Lfm/mitavik/VideoBranch;Lfm/mitavik/VideoFrame;Lfm/mitavik/VideoBuffer;Lfm/mitavik/VideoBufferCollection;Lfm/mitavik/VideoFormat;Lfm/mitavik/VideoFormatCollection;>;Lfm/mitavik/IVideoStream;Lfm/mitavik/GardaRaStream;Lfm/mitavik/IStream;Lfm/mitavik/IVideoInput;Lfm/mitavik/GardaRaInput<Lfm/mitavik/IVideoOutput;Lfm/mitavik/IVideoInput;Lfm/mitavik/VideoFrame;Lfm/mitavik/VideoBuffer;Lfm/mitavik/VideoBufferCollection;Lfm/mitavik/VideoFormat;>;Lfm/mitavik/IInput<Lfm/mitavik/IVideoOutput;Lfm/mitavik/IVideoInput;Lfm/mitavik/VideoFrame;Lfm/mitavik/VideoBuffer;Lfm/mitavik/VideoBufferCollection;Lfm/mitavik/VideoFormat;>;Lfm/mitavik/IVideoOutput;Lfm/mitavik/GardaRaOutput<Lfm/mitavik/IVideoOutput;Lfm/mitavik/IVideoInput;Lfm/mitavik/VideoFrame;Lfm/mitavik/VideoBuffer;Lfm/mitavik/VideoBufferCollection;Lfm/mitavik/VideoFormat;>;Lfm/mitavik/IOutput<Lfm/mitavik/IVideoOutput;Lfm/mitavik/IVideoInput;Lfm/mitavik/VideoFrame;Lfm/mitavik/VideoBuffer;Lfm/mitavik/VideoBufferCollection;Lfm/mitavik/VideoFormat;>;Lfm/mitavik/IVideoElement;Lfm/mitavik/GardaRaElement;Lfm/mitavik/IElement;")]
	[global::IKVM.Attributes.Implements(new string[] { "fm.mitavik.IVideoStream", "fm.mitavik.GardaRaStream", "fm.mitavik.IStream", "fm.mitavik.IVideoInput", "fm.mitavik.GardaRaInput", "fm.mitavik.IInput", "fm.mitavik.IVideoOutput", "fm.mitavik.GardaRaOutput", "fm.mitavik.IOutput", "fm.mitavik.IVideoElement", "fm.mitavik.GardaRaElement", "fm.mitavik.IElement" })]
	public partial class VideoStream : MediaStream, IVideoStream, GardaRaStream, IStream, IVideoInput, GardaRaInput, IInput, IElement, GardaRaElement, IVideoElement, IVideoOutput, GardaRaOutput, IOutput
	{
		// Gate for processFrame: starts false in the main constructor and turns true on the first
		// frame whose last buffer is a key frame; processFrame itself only ever sets it from false
		// to true. Volatile because the frame path reads and writes it and may run on more than
		// one thread.
		internal volatile bool _readyToSend;

		// Static setup hook. It is empty here, and the type's static constructor calls the
		// MediaStream hook instead.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static new void initializeStatic() {
		}

		// Builds a packetized format from the name, clock rate and payload type. It then copies
		// the injected flag from every connected element whose format is equivalent. Each match
		// overwrites the flag, and outputs are checked after inputs, so the last equivalent
		// element wins. For example, an equivalent input with injected true followed by an
		// equivalent output with injected false yields false. With no match the flag keeps the
		// value VideoFormat's constructor gave it.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 98, 105, 105, 104, 123, 111, 107, 238, 
			61, 231, 70, 127, 4, 111, 107, 238, 61, 233, 70 })]
		protected internal virtual VideoFormat createFormat(string name, int clockRate, string parameters, int payloadType) {
			VideoFormat format = new VideoFormat(name, clockRate);
			format.setRegisteredPayloadType(payloadType);
			format.setIsPacketized(true);
			// A stream's inputs are upstream outputs, hence the IVideoOutput element type; their
			// output formats are compared here.
			IVideoOutput[] imoArray = (IVideoOutput[])(object)this.getInputs();
			int inputCount = imoArray.Length;
			int inputIndex = 0;
			IVideoOutput imo;
			VideoFormat vf;
			while (true) {
				if (inputIndex >= inputCount) {
					break;
				}
				imo = imoArray[inputIndex];
				vf = (VideoFormat)(object)imo.getOutputFormat();
				if (vf.isEquivalent((MediaFormat)format)) {
					format.setIsInjected(vf.getIsInjected());
				}
				inputIndex++;
			}
			// Outputs are downstream inputs, and their input formats are compared the same way.
			// Because this loop runs second, a match here overrides one found among the inputs.
			IVideoInput[] imiArray = (IVideoInput[])(object)this.getOutputs();
			int outputCount = imiArray.Length;
			int outputIndex = 0;
			while (true) {
				if (outputIndex >= outputCount) {
					break;
				}
				IVideoInput imi = imiArray[outputIndex];
				VideoFormat vf2 = (VideoFormat)(object)imi.getInputFormat();
				if (vf2.isEquivalent((MediaFormat)format)) {
					format.setIsInjected(vf2.getIsInjected());
				}
				outputIndex++;
			}
			return format;
		}

		// All other constructors end here. A null array leaves that side empty, but null on both
		// sides throws a RuntimeException. The parameterless constructor passes an empty inputs
		// array, not null, so it passes this check. Feedback policies are set before any element
		// is attached: RED/FEC and PLI-on-NACK are disabled, while NACK and FIR are enabled.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 83, 66, 115, 111, 103, 150, 108, 108, 108, 
			108, 100, 136, 100, 136, 110 })]
		public VideoStream(IVideoOutput[] inputs, IVideoInput[] outputs) : base(StreamType.Video, new JitterConfig()) {
			this._readyToSend = false;
			// Full fence so the initial false is ordered before the stream is wired to any input
			// or output.
			global::System.Threading.Thread.MemoryBarrier();
			// Example: new VideoStream((IVideoOutput)null) wraps nothing and passes null to the
			// single-array constructor, which adds null for outputs, so this check throws.
			if (inputs == null && outputs == null) {
				global::java.lang.Exception exc = new global::java.lang.Exception("Cannot initialize video stream if no inputs and no outputs are provided.");
				throw new global::java.lang.RuntimeException((global::System.Exception) exc);
			}
			base.setRedFecPolicy(RedFecPolicy.Disabled);
			base.setNackPolicy(NackPolicy.enabled);
			base.setNackPliPolicy(NackPliPolicy.Disabled);
			base.setCcmFirPolicy(CcmFirPolicy.enabled);
			if (inputs != null) {
				base.addInputs((GardaRaOutput[])inputs);
			}
			if (outputs != null) {
				base.addOutputs((GardaRaInput[])outputs);
			}
			// Absolute sender time starts disabled. processBandwidthAdapatationPolicyChange
			// switches it to negotiated when the policy becomes receiver.
			base.setAbsoluteSenderTimePolicy(MediaHeaderExtensionPolicy.Disabled);
		}

		// Receive-only form: no inputs are attached. A null array throws, because inputs are null
		// as well.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 104, 66, 107 })]
		public VideoStream(IVideoInput[] outputs) : this((IVideoOutput[])null, outputs) {
		}

		// Takes the video track of each media object, or null when that media is null, and
		// delegates to the track constructor. The media objects are recorded only after the
		// tracks' elements have been wired in.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 77, 130, 127, 12, 104, 106 })]
		public VideoStream(LocalMedia localMedia, RemoteMedia remoteMedia) : this((localMedia != null) ? ((VideoTrack)(object)localMedia.getVideoTrack()) : null, (remoteMedia != null) ? ((VideoTrack)(object)remoteMedia.getVideoTrack()) : null) {
			base.setLocalMedia(localMedia);
			base.setRemoteMedia(remoteMedia);
		}

		// Send-only form: no outputs are attached. A null array throws, because outputs are null
		// as well.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 109, 66, 107 })]
		public VideoStream(IVideoOutput[] inputs) : this(inputs, (IVideoInput[])null) {
		}

		// The local track's outputs become this stream's inputs and the remote track's inputs
		// become its outputs. Both tracks null means both arrays are null, so the main constructor
		// throws before either track is recorded.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 89, 66, 127, 12, 104, 106 })]
		public VideoStream(VideoTrack localTrack, VideoTrack remoteTrack) : this((localTrack != null) ? ((IVideoOutput[])(object)localTrack.getOutputs()) : null, (remoteTrack != null) ? ((IVideoInput[])(object)remoteTrack.getInputs()) : null) {
			base.setLocalTrack(localTrack);
			base.setRemoteTrack(remoteTrack);
		}

		// Until a key frame arrives, each frame is dropped with a false return and an FIR request
		// is raised. From the first key frame on, this frame and all later ones go to the base
		// processFrame and return its result.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 114, 162, 107, 158, 107, 127, 1, 131 })]
		public virtual bool processFrame(VideoFrame frame) {
			bool isKeyFrame;
			if (!this._readyToSend) {
				// Only the frame's last buffer decides whether it counts as a key frame.
				isKeyFrame = ((VideoBuffer)(object)frame.getLastBuffer()).getIsKeyFrame();
				this._readyToSend = isKeyFrame;
				global::System.Threading.Thread.MemoryBarrier();
			}
			if (this._readyToSend) {
				return base.processFrame(frame);
			}
			// One FIR control frame carrying the current FIR sequence number is raised per
			// rejected frame. The request therefore repeats on every frame until a key frame gets
			// through.
			base.raiseControlFrames(new FirControlFrame[1] { new FirControlFrame(new FirEntry(base.getFirSequenceNumber())) });
			return false;
		}

		// Java's toArray with a zero-length VideoFormat array allocates a new VideoFormat array
		// sized to the list. An empty list yields an empty array.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lfm/mitavik/VideoFormat;>;)[Lfm/mitavik/VideoFormat;")]
		[global::IKVM.Attributes.LineNumberTable(85)]
		protected internal virtual VideoFormat[] formatArrayFromList(global::java.util.ArrayList formatList) {
			return (VideoFormat[])(object)(global::System.Object[])formatList.toArray((global::System.Object[])new VideoFormat[0]);
		}

		// Factories for the video-typed collections that the base stream uses to track connected
		// elements and formats.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(75)]
		protected internal virtual IVideoOutputCollection createOutputCollection(IVideoInput input) {
			return new IVideoOutputCollection(input);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(65)]
		protected internal virtual VideoFormatCollection createMediaFormatCollection() {
			return new VideoFormatCollection();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(56)]
		protected internal virtual IVideoInputCollection createInputCollection(IVideoOutput output) {
			return new IVideoInputCollection(output);
		}

		// Unpacks the RTP map attribute's name, clock rate, parameters and payload type into the
		// four-argument createFormat, so both routes apply the same injected-flag matching.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(46)]
		protected internal virtual VideoFormat createFormat(valmebex.mitavik.sdp.rtp.MapAttribute attribute) {
			return this.createFormat(attribute.getFormatName(), attribute.getClockRate(), attribute.getFormatParameters(), attribute.getPayloadType());
		}

		// The base handling runs first. Receiver mode makes absolute sender time send-only and
		// negotiated and enables REMB. Sender mode disables both. Any other policy leaves them as
		// the base call left them.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 119, 130, 104, 110, 108, 108, 142, 110, 108, 
			174 })]
		protected internal override void processBandwidthAdapatationPolicyChange(BandwidthAdaptationPolicy policy) {
			base.processBandwidthAdapatationPolicyChange(policy);
			if (global::valmebex.mitavik.Global.equals((object)policy, (object)BandwidthAdaptationPolicy.receiver)) {
				base.setAbsoluteSenderTimeLocalDirection(StreamDirection.sendOnly);
				base.setAbsoluteSenderTimePolicy(MediaHeaderExtensionPolicy.Negotiated);
				base.setRembPolicy(RembPolicy.enabled);
				return;
			}
			if (global::valmebex.mitavik.Global.equals((object)policy, (object)BandwidthAdaptationPolicy.sender)) {
				base.setAbsoluteSenderTimePolicy(MediaHeaderExtensionPolicy.Disabled);
				base.setRembPolicy(RembPolicy.Disabled);
			}
		}

		// A null output is passed on as a null array, so with no inputs this throws.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 107, 130, 121 })]
		public VideoStream(IVideoInput output) : this((output != null) ? new IVideoInput[1] { output } : null) {
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 102, 130, 107 })]
		public VideoStream(LocalMedia localMedia) : this(localMedia, (RemoteMedia)null) {
		}

		// Uses an empty inputs array rather than null, so it builds a stream with no elements
		// attached instead of throwing.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 100, 162, 111 })]
		public VideoStream() : this(new IVideoOutput[0]) {
		}

		// A null input is passed on as a null array, so with no outputs this throws.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 97, 98, 121 })]
		public VideoStream(IVideoOutput input) : this((input != null) ? new IVideoOutput[1] { input } : null) {
		}

		// Remote-only form; a null remoteMedia gives two null tracks and therefore throws.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 95, 162, 107 })]
		public VideoStream(RemoteMedia remoteMedia) : this((LocalMedia)null, remoteMedia) {
		}

		// Local-only form; a null localTrack throws for the same reason.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 92, 98, 107 })]
		public VideoStream(VideoTrack localTrack) : this(localTrack, (VideoTrack)null) {
		}

		// Wraps each non-null element in a one-element array. Both null throws in the main
		// constructor.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 86, 98, 127, 10 })]
		public VideoStream(IVideoOutput input, IVideoInput output) : this((input != null) ? new IVideoOutput[1] { input } : null, (output != null) ? new IVideoInput[1] { output } : null) {
		}

		// Base-typed entry point that casts to VideoFrame and runs the key-frame gate. A frame of
		// another runtime type throws InvalidCastException.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		public override bool processFrame(MediaFrame mf) {
			return this.processFrame((VideoFrame)(object)mf);
		}

		// These overrides let the base stream's generic calls reach the video-typed methods above.
		// Each one only casts and forwards.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		protected internal override MediaFormat[] __nf8eb04d6576b891f6f065e0a(global::java.util.ArrayList al) {
			return (MediaFormat[])(object)this.formatArrayFromList(al);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		protected internal override GardaRaOutputCollection createOutputCollection(GardaRaInput imi) {
			return this.createOutputCollection((IVideoInput)(object)imi);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		protected internal override MediaFormatCollection __n318b804f25158419b18893a2() {
			return (MediaFormatCollection)(object)this.createMediaFormatCollection();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		protected internal override GardaRaInputCollection createInputCollection(GardaRaOutput imo) {
			return this.createInputCollection((IVideoOutput)(object)imo);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		protected internal override MediaFormat __ndb79e59e62ce83a54b699d0b(string str1, int i1, string str2, int i2) {
			return this.createFormat(str1, i1, str2, i2);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		protected internal override MediaFormat __ndb79e59e62ce83a54b699d0b(valmebex.mitavik.sdp.rtp.MapAttribute ma) {
			return this.createFormat(ma);
		}

		// Runs the MediaStream static setup before any VideoStream is used.
		[global::IKVM.Attributes.HideFromJava]
		static VideoStream() {
			global::valmebex.mitavik.MediaStream.initializeStatic();
		}

		// Explicit interface members forward to the inherited base implementations.
		IOutput IInput.getInput() {
			return this.__nb274dcb1763029dfbf7e1a38();
		}

		IOutput[] IInput.getInputs() {
			return this.__nead46afcf2207424a718964d();
		}

		IInput IOutput.getOutput() {
			return this.__nee07185859e25bb90ec94c7f();
		}

		IInput[] IOutput.getOutputs() {
			return this.__n9eb9a8aa9991e2dd4872d08a();
		}
	}
}
