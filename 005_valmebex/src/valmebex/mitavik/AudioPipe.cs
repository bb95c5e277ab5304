/*
 * Serves as the base for audio pipeline stages, adding two level controls on top of MediaPipe and
 * narrowing its generic frame, buffer and collection methods to audio types. Gain is applied to
 * the PCM buffer of each frame entering through processFrame, and volume to each frame leaving
 * through raiseFrame. Each is applied only when the matching format is PCM and the level is not
 * exactly 1. The generic overrides and explicit interface members only cast and forward to the
 * typed versions, so subclasses override the audio-typed methods.
 */
using System.ComponentModel;
using java.net;
using java.lang;
using java.util;
using java.io;
using System.Net.Sockets;
using IKVM.Attributes;

namespace valmebex.mitavik
{
    public abstract partial class AudioPipe : MediaPipe, IAudioInput, GardaRaInput, IInput, IElement, GardaRaElement, IAudioElement, IAudioOutput, GardaRaOutput, IOutput
    {
		/// <summary>
		/// Input level, kept at 0 or above with no upper bound; it starts at 1, which leaves
		/// samples unchanged.
		/// </summary>
		internal double __gain;
		/// <summary>
		/// Output level, kept between 0 and 1; it starts at 1.
		/// </summary>
		internal double __volume;

        /// <summary>
        /// A pipe's config is its output config; AudioMixer sizes its frames and buffers from it.
        /// </summary>
        [LineNumberTable(73)]
        public virtual AudioConfig getConfig()
        {
            return getOutputConfig();
        }

        [LineNumberTable(new byte[]
        {
            159, 
            137, 
            66, 
            107, 
            109, 
            109
        })]
        public AudioPipe(AudioFormat inputFormat, AudioFormat outputFormat) : base(inputFormat, outputFormat)
        {
            this.__gain = 1.0;
            this.__volume = 1.0;
        }

        [LineNumberTable(new byte[]
        {
            159, 
            116, 
            162, 
            109, 
            100, 
            138
        })]
        public virtual AudioConfig getOutputConfig()
        {
            // Returns null when no output format is set, instead of throwing.
            AudioFormat audioFormat = (AudioFormat)this.getOutputFormat();
            AudioConfig result;
            if (audioFormat != null)
            {
                result = audioFormat.getConfig();
            }
            else
            {
                result = null;
            }
            return result;
        }

        [LineNumberTable(85)]
        public virtual double getGain()
        {
            return this.__gain;
        }

        [LineNumberTable(122)]
        public virtual double getVolume()
        {
            return this.__volume;
        }

        [LineNumberTable(new byte[]
        {
            159, 
            105, 
            98, 
            115, 
            114, 
            113, 
            173, 
            106
        })]
        protected internal virtual void raiseFrame(AudioFrame frame)
        {
            // Volume touches only PCM output, and the work is skipped at exactly 1, since 1f
            // widens to exactly 1.0.
            if (((AudioFormat)this.getOutputFormat()).getIsPcm())
            {
                AudioBuffer audioBuffer = (AudioBuffer)frame.getBuffer(AudioFormat.getPcmName());
                if (audioBuffer != null && this.getVolume() != 1f)
                {
                    audioBuffer.applyGain(this.getVolume());
                }
            }
            base.raiseFrame(frame);
        }

        [LineNumberTable(new byte[]
        {
            159, 
            109, 
            98, 
            115, 
            114, 
            113, 
            173
        })]
        public virtual bool processFrame(AudioFrame frame)
        {
            // Gain is applied to the PCM buffer before the frame goes to base processing.
            if (((AudioFormat)this.getInputFormat()).getIsPcm())
            {
                AudioBuffer audioBuffer = (AudioBuffer)frame.getBuffer(AudioFormat.getPcmName());
                if (audioBuffer != null && this.getGain() != 1f)
                {
                    audioBuffer.applyGain(this.getGain());
                }
            }
            return base.processFrame(frame);
        }

        [LineNumberTable(63)]
        protected internal virtual IAudioOutputCollection createOutputCollection(IAudioInput input)
        {
            return new IAudioOutputCollection(input);
        }

        [LineNumberTable(53)]
        protected internal virtual IAudioInputCollection createInputCollection(IAudioOutput output)
        {
            return new IAudioInputCollection(output);
        }

        /// <summary>
        /// Frames made here carry a duration of -1, unlike AudioMixer's frames, which carry their
        /// frame duration.
        /// </summary>
        [LineNumberTable(43)]
        protected internal virtual AudioFrame createFrame(AudioBuffer buffer)
        {
            return new AudioFrame(-1, buffer);
        }

        /// <summary>
        /// Leaves the input format null, in which case getInputConfig returns null.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 
            134, 
            66, 
            107
        })]
        public AudioPipe(AudioFormat outputFormat) : this(null, outputFormat)
        {
        }

        [LineNumberTable(new byte[]
        {
            159, 
            119, 
            130, 
            109, 
            100, 
            138
        })]
        public virtual AudioConfig getInputConfig()
        {
            AudioFormat audioFormat = (AudioFormat)this.getInputFormat();
            AudioConfig result;
            if (audioFormat != null)
            {
                result = audioFormat.getConfig();
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Negative values become 0 and there is no upper limit; e.g. -2 gives 0 and 3 stays 3.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 
            101, 
            162, 
            116
        })]
        public virtual void setGain(double value)
        {
            this.__gain = MathAssistant.max(value, 0.0);
        }

        /// <summary>
        /// Clamped to the range 0 to 1; e.g. 1.5 gives 1.0 and -0.5 gives 0.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 
            98, 
            130, 
            126
        })]
        public virtual void setVolume(double value)
        {
            this.__volume = MathAssistant.min(MathAssistant.max(value, 0.0), 1.0);
        }

        /// <summary>
        /// Casts and forwards to the audio overload; a frame that is not an AudioFrame throws
        /// InvalidCastException.
        /// </summary>
        [Modifiers(Modifiers.Protected | Modifiers.Synthetic | Modifiers.Bridge)]
        [LineNumberTable(8)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override void raiseFrame(MediaFrame mf)
        {
            this.raiseFrame((AudioFrame)mf);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
        [LineNumberTable(8)]
        public override bool processFrame(MediaFrame mf)
        {
            return this.processFrame((AudioFrame)mf);
        }

        [Modifiers(Modifiers.Protected | Modifiers.Synthetic | Modifiers.Bridge)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        protected internal override GardaRaOutputCollection createOutputCollection(GardaRaInput imi)
        {
            return this.createOutputCollection((IAudioInput)imi);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Modifiers(Modifiers.Protected | Modifiers.Synthetic | Modifiers.Bridge)]
        [LineNumberTable(8)]
        protected internal override GardaRaInputCollection createInputCollection(GardaRaOutput imo)
        {
            return this.createInputCollection((IAudioOutput)imo);
        }

        [Modifiers(Modifiers.Protected | Modifiers.Synthetic | Modifiers.Bridge)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        protected internal override MediaFrame createFrame(MediaBuffer mb)
        {
            return this.createFrame((AudioBuffer)mb);
        }

        /// <summary>
        /// Explicit interface members return the base results cast to the non-generic interface
        /// types.
        /// </summary>
        IOutput IInput.getInput()
        {
            return (IOutput)this.getInput();
        }

        IOutput[] IInput.getInputs()
        {
            return (IOutput[])this.getInputs();
        }

        IInput IOutput.getOutput()
        {
            return (IInput)this.getOutput();
        }

        IInput[] IOutput.getOutputs()
        {
            return (IInput[])this.getOutputs();
        }
    }
}
