/*
 * Stands in as an audio sink that accepts frames and drops them, while still passing control
 * frames on and reporting a label built from its input format. Frames reach it through the
 * base-typed doProcessFrame overload, which casts them to the audio types and forwards them to the
 * typed overload, where nothing happens. The sink holds no resources of its own, so destroying it
 * has nothing to release.
 */
using valmebex.mitavik;

namespace valmebex.mitavik
{
	public class NullAudioSink : AudioSink
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 130, 105 })]
		public NullAudioSink() : base()
		{
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 129, 66, 106 })]
		public NullAudioSink(AudioFormat inputFormat) : base(inputFormat)
		{
			return;
		}

		/// <summary>
		/// Every audio frame and buffer that arrives here is discarded, so nothing is buffered,
		/// counted or rendered.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(25)]
		protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer)
		{

		}

		/// <summary>
		/// Control frames are not consumed here but raised again through raiseControlFrame, so
		/// whatever listens downstream still sees them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 127, 130, 106 })]
		public virtual void processControlFrame(MediaControlFrame controlFrame)
		{
			raiseControlFrame(controlFrame);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 124, 66, 106 })]
		public virtual void processControlFrames(MediaControlFrame[] controlFrames)
		{
			raiseControlFrames(controlFrames);
			return;
		}

		/// <summary>
		/// The text is "Null Audio Sink (X)", where X is the full name of the input format cast to
		/// AudioFormat.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(33)]
		public override string getLabel()
		{
			return StringExtensions.format("Null Audio Sink ({0})", (object)((AudioFormat)(object)getInputFormat()).getFullName());
		}

		/// <summary>
		/// No recorder, buffer or handle is held, so there is nothing to close.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(15)]
		protected internal override void doDestroy()
		{

		}

		/// <summary>
		/// Casts the frame and buffer to their audio types before forwarding them; a frame or
		/// buffer of any other type throws InvalidCastException.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(8)]
		protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
		{
			this.doProcessFrame((AudioFrame)((object)mf), (AudioBuffer)((object)mb));
		}
	}
}
