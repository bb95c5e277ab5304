/*
 * Passes PCM audio frames through a SoundReframerContext, which regroups them into frames of a set
 * duration. The pipe's input and output formats come from the same config, so only the frame size
 * changes, not the format. Input frames go straight to the context. Finished frames come back
 * through the FrameRaiser callback, which raises them from this pipe. The timestamp-reset settings
 * and the frame duration are read and written on the context.
 */
namespace valmebex.mitavik
{
    using System;
using System.ComponentModel;

    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

    public class SoundReframer : AudioPipe
    {
        /// <summary>
        /// Holds the buffered audio and the reset settings; FrameRaiser is registered on it to emit
        /// output frames.
        /// </summary>
        private SoundReframerContext __reframerContext;

        [LineNumberTable(new byte[] { 159, 106, 98, 117, 115, 150, 101, 133, 110, 244, 72 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoundReframer(AudioConfig config, int frameDuration) : base(new valmebex.mitavik.pcm.Format(config), new valmebex.mitavik.pcm.Format(config))
        {
            // A non-PCM config is rejected before the context is built.
            if (!((AudioFormat)this.getInputFormat()).getIsPcm())
            {
                java.lang.Exception e = new java.lang.Exception("Input format must be PCM.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();

				throw new java.lang.RuntimeException((System.Exception)e);
            }
            // Zero or a negative duration falls back to 20.
            if (frameDuration <= 0)
            {
                frameDuration = 20;
            }
            this.__reframerContext = new SoundReframerContext(frameDuration, config);
            // Without this callback the context would have no way to pass finished frames back to
            // the pipe.
            this.__reframerContext.addOnFrame(new SoundReframer.FrameRaiser(this));
        }

        [LineNumberTable(new byte[] { 159, 109, 130, 107 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoundReframer(AudioConfig config) : this(config, 0)
        {
        }

        [LineNumberTable(new byte[] { 159, 112, 162, 112, 106 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoundReframer(IAudioOutput input, int frameDuration) : this(input.getConfig(), frameDuration)
        {
            // The config is read from the input before the input is attached.
            this.addInput(input);
        }

        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
        {
            // Casts to the audio types and forwards to the typed overload.
            this.doProcessFrame((AudioFrame)mf, (AudioBuffer)mb);
        }

        [LineNumberTable(new byte[] { 159, 136, 162, 112 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer)
        {
            // This method raises nothing itself; output frames, if any, arrive through
            // FrameRaiser.
            this.__reframerContext.processFrame(frame, inputBuffer);
        }

        [LineNumberTable(17)]
        protected internal override void doDestroy()
        {
        }

        [LineNumberTable(38)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool getDisableTimestampReset()
        {
            // All the getters and setters below hold no state of their own and go straight to the
            // context.
            return this.__reframerContext.getDisableTimestampReset();
        }

        [LineNumberTable(48)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool getForceTimestampReset()
        {
            return this.__reframerContext.getForceTimestampReset();
        }

        [LineNumberTable(58)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getFrameDuration()
        {
            return this.__reframerContext.getFrameDuration();
        }

        [LineNumberTable(67)]
        public override string getLabel()
        {
            return "Sound Reframer";
        }

        [LineNumberTable(79)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getTimestampResetInterval()
        {
            return this.__reframerContext.getTimestampResetInterval();
        }

        [LineNumberTable(new byte[] { 159, 120, 129, 67, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setDisableTimestampReset(bool value)
        {
            this.__reframerContext.setDisableTimestampReset(value);
        }

        [LineNumberTable(new byte[] { 159, 117, 65, 67, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setForceTimestampReset(bool value)
        {
            this.__reframerContext.setForceTimestampReset(value);
        }

        [LineNumberTable(new byte[] { 159, 114, 66, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setTimestampResetInterval(int value)
        {
            this.__reframerContext.setTimestampResetInterval(value);
        }

        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/AudioFrame;>;")]
        [EnclosingMethod(null, "<init>", "(Lfm.mitavik.AudioConfig;I)V")]
        internal class FrameRaiser : java.lang.Object, IActionDelegate1, IAction1
        {
            // The pipe whose raiseFrame gets every frame the context produces.
            private SoundReframer reframer;

            [LineNumberTable(new byte[] { 159, 103, 130, 111 })]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(AudioFrame frame)
            {
                this.reframer.raiseFrame(frame);
            }

            [LineNumberTable(153)]
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal FrameRaiser(SoundReframer reframer)
            {
                this.reframer = reframer;
            }

            [LineNumberTable(155)]
            public virtual string getId()
            {
                // Returns a fixed identifier, the same for every instance.
                return "fm.mitavik.MediaPipe<fm.mitavik.IAudioOutput,fm.mitavik.IAudioOutputCollection,fm.mitavik.IAudioInput,fm.mitavik.IAudioInputCollection,fm.mitavik.AudioPipe,fm.mitavik.AudioFrame,fm.mitavik.AudioBuffer,fm.mitavik.AudioBufferCollection,fm.mitavik.AudioFormat>.raiseFrame";
            }

            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
            [LineNumberTable(153)]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                // Untyped entry point; casts to AudioFrame, so any other object type throws
                // InvalidCastException.
                this.invoke((AudioFrame)obj);
            }
        }
    }
}
