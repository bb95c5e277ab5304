/*
 * Receives audio frames and can scale PCM samples by a gain before passing each frame on to the
 * MediaSink base. Both constructors start the gain at 1.0, and setGain changes it. processFrame
 * reads the input format and the gain on every call, so a change takes effect from the next frame.
 * The bridge overloads cast general frames and inputs to their audio types. The explicit IInput
 * members forward to the base.
 */
using valmebex.mitavik;

namespace valmebex.mitavik
{
    [global::IKVM.Attributes.Signature("Lfm/mitavik/MediaSink<Lfm/mitavik/IAudioOutput;Lfm/mitavik/IAudioOutputCollection;Lfm/mitavik/IAudioInput;Lfm/mitavik/AudioSink;Lfm/mitavik/AudioFrame;Lfm/mitavik/AudioBuffer;Lfm/mitavik/AudioBufferCollection;Lfm/mitavik/AudioFormat;>;Lfm/mitavik/IAudioInput;Lfm/mitavik/GardaRaInput<Lfm/mitavik/IAudioOutput;Lfm/mitavik/IAudioInput;Lfm/mitavik/AudioFrame;Lfm/mitavik/AudioBuffer;Lfm/mitavik/AudioBufferCollection;Lfm/mitavik/AudioFormat;>;Lfm/mitavik/IInput<Lfm/mitavik/IAudioOutput;Lfm/mitavik/IAudioInput;Lfm/mitavik/AudioFrame;Lfm/mitavik/AudioBuffer;Lfm/mitavik/AudioBufferCollection;Lfm/mitavik/AudioFormat;>;Lfm/mitavik/IAudioElement;Lfm/mitavik/GardaRaElement;Lfm/mitavik/IElement;")]
    [global::IKVM.Attributes.Implements(new string[] {
        "fm.mitavik.IAudioInput",
        "fm.mitavik.GardaRaInput",
        "fm.mitavik.IInput",
        "fm.mitavik.IAudioElement",
        "fm.mitavik.GardaRaElement",
        "fm.mitavik.IElement"
    })]
    public abstract class AudioSink : global::valmebex.mitavik.MediaSink, global::valmebex.mitavik.IAudioInput, global::valmebex.mitavik.GardaRaInput, global::valmebex.mitavik.IInput, global::valmebex.mitavik.IElement, global::valmebex.mitavik.GardaRaElement, global::valmebex.mitavik.IAudioElement
    {
        // Multiplier for PCM samples. A value of 1.0 leaves the samples unchanged, and
        // processFrame skips the scaling step for it.
        private double __gain;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.Signature("()D")]
        [global::IKVM.Attributes.LineNumberTable(64)]
        public virtual double getGain()
        {
            return __gain;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/AudioFrame;)Z")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			124,
			162,
			115,
			114,
			113,
			173
		})]
        public virtual bool processFrame(global::valmebex.mitavik.AudioFrame frame)
        {
            // The format is read from the sink on every call rather than cached, so the check
            // follows whatever input format the base holds at that moment.
            var format = (global::valmebex.mitavik.AudioFormat)this.getInputFormat();
            // Gain is applied only to PCM audio; frames in any other format pass through unscaled.
            if (format.getIsPcm())
            {
                // The buffer is looked up by the PCM format's name. A frame with no such buffer
                // yields null and is passed on without scaling.
                var buffer = (global::valmebex.mitavik.AudioBuffer)frame.getBuffer(global::valmebex.mitavik.AudioFormat.getPcmName());
                // A gain of exactly 1 is skipped, since scaling by it would not change the
                // samples.
                if (buffer != null && this.getGain() != 1)
                {
                    buffer.applyGain(this.getGain());
                }
            }
            // The gain is applied before the base runs, so whatever the base does with the frame
            // sees the scaled samples. The base's result is returned as is.
            return base.processFrame(frame);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAudioInput;)Lfm/mitavik/IAudioOutputCollection;")]
        [global::IKVM.Attributes.LineNumberTable(39)]
        protected internal virtual valmebex.mitavik.IAudioOutputCollection createOutputCollection(valmebex.mitavik.IAudioInput input)
        {
            // IAudioOutputCollection is created here as a concrete object built around the input
            // it is given.
            return new IAudioOutputCollection(input);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/AudioFormat;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			138,
			130,
			106,
			109
		})]
        public AudioSink(global::valmebex.mitavik.AudioFormat inputFormat) : base(inputFormat)
        {
            // Starts at unity gain, so frames leave unchanged until setGain is called.
            __gain = 1.0;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.Signature("()V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			135,
			66,
			105,
			109
		})]
        public AudioSink()
        {
            // Same default as the other constructor; this one relies on the base's parameterless
            // constructor for its input format.
            __gain = 1.0;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.Signature("()Lfm/mitavik/AudioConfig;")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			130,
			66,
			109,
			100,
			138
		})]
        public virtual valmebex.mitavik.AudioConfig getConfig()
        {
            // Unlike processFrame, this path checks for a missing input format and returns null
            // instead of calling into it.
            var inputFormat = (global::valmebex.mitavik.AudioFormat)this.getInputFormat();
            if (inputFormat != null)
            {
                return inputFormat.getConfig();
            }
            return null;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.Signature("(D)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			119,
			98,
			116
		})]
        public virtual void setGain(double value)
        {
            // The stored gain is whatever MathAssistant.max returns for the value and 0.0.
            // processFrame reads it back through getGain on every PCM frame.
            __gain = global::valmebex.mitavik.MathAssistant.max(value, 0.0);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::IKVM.Attributes.LineNumberTable(8)]
        public override bool processFrame(global::valmebex.mitavik.MediaFrame mf)
        {
            // The frame is cast to AudioFrame, so a frame of any other kind throws
            // InvalidCastException before any gain is applied.
            return this.processFrame((global::valmebex.mitavik.AudioFrame)mf);
        }

        // Takes any GardaRaInput and casts it to IAudioInput before building the output collection,
        // so a non-audio input throws InvalidCastException.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::IKVM.Attributes.LineNumberTable(8)]
        protected internal override global::valmebex.mitavik.GardaRaOutputCollection createOutputCollection(global::valmebex.mitavik.GardaRaInput imi)
        {
            return this.createOutputCollection((global::valmebex.mitavik.IAudioInput)imi);
        }

        // The explicit IInput members forward to the base's getInput and getInputs, so callers
        // using the interface see the base's inputs.
        global::valmebex.mitavik.IOutput global::valmebex.mitavik.IInput.getInput() => base.getInput();
        global::valmebex.mitavik.IOutput[] global::valmebex.mitavik.IInput.getInputs() => base.getInputs();
    }

}
