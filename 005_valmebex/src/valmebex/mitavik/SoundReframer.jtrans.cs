namespace valmebex.mitavik
{
    using System;
using System.ComponentModel;

    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

    /// <summary>
    /// Cuts PCM audio into frames of a fixed duration. Input and output use the same config, so
    /// only the framing changes, not the format.
    /// </summary>
    public class SoundReframer : AudioPipe
    {
        private SoundReframerContext __reframerContext;

        [LineNumberTable(new byte[] { 159, 106, 98, 117, 115, 150, 101, 133, 110, 244, 72 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoundReframer(AudioConfig config, int frameDuration) : base(new valmebex.mitavik.pcm.Format(config), new valmebex.mitavik.pcm.Format(config))
        {
            // Non-PCM configs are rejected with a RuntimeException during construction.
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
            // Frames built by the context are raised from this pipe through FrameRaiser, not
            // returned by processFrame.
            this.__reframerContext.addOnFrame(new SoundReframer.FrameRaiser(this));
        }

        /// <summary>
        /// Passing 0 selects the default duration of 20.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 109, 130, 107 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoundReframer(AudioConfig config) : this(config, 0)
        {
        }

        [LineNumberTable(new byte[] { 159, 112, 162, 112, 106 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoundReframer(IAudioOutput input, int frameDuration) : this(input.getConfig(), frameDuration)
        {
            this.addInput(input);
        }

        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
        {
            this.doProcessFrame((AudioFrame)mf, (AudioBuffer)mb);
        }

        [LineNumberTable(new byte[] { 159, 136, 162, 112 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer)
        {
            // All buffering and framing state lives in the context. This pipe only forwards each
            // frame to it.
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
            // Turning the bool into an int and back leaves the value unchanged.
            int num = value ? 1 : 0;
            this.__reframerContext.setDisableTimestampReset(num != 0);
        }

        [LineNumberTable(new byte[] { 159, 117, 65, 67, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setForceTimestampReset(bool value)
        {
            int num = value ? 1 : 0;
            this.__reframerContext.setForceTimestampReset(num != 0);
        }

        [LineNumberTable(new byte[] { 159, 114, 66, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setTimestampResetInterval(int value)
        {
            this.__reframerContext.setTimestampResetInterval(value);
        }

        /// <summary>
        /// Adapter that passes each frame produced by the context to raiseFrame on the owning
        /// reframer.
        /// </summary>
        [SpecialName]
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/AudioFrame;>;")]
        [EnclosingMethod(null, "<init>", "(Lfm.mitavik.AudioConfig;I)V")]
        internal class FrameRaiser : java.lang.Object, IActionDelegate1, IAction1
        {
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

            // Returns a fixed identifier, so every FrameRaiser gives the same id whatever reframer
            // it wraps.
            [LineNumberTable(155)]
            public virtual string getId()
            {
                return "fm.mitavik.MediaPipe<fm.mitavik.IAudioOutput,fm.mitavik.IAudioOutputCollection,fm.mitavik.IAudioInput,fm.mitavik.IAudioInputCollection,fm.mitavik.AudioPipe,fm.mitavik.AudioFrame,fm.mitavik.AudioBuffer,fm.mitavik.AudioBufferCollection,fm.mitavik.AudioFormat>.raiseFrame";
            }

            // Untyped entry point. An argument that is not an AudioFrame throws
            // InvalidCastException.
            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
            [LineNumberTable(153)]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((AudioFrame)obj);
            }
        }
    }
    
    [Signature("Lfm/mitavik/Collection<Lfm/mitavik/Stream;Lfm/mitavik/StreamCollection;>;")]
    public class StreamCollection : Collection
    {
        
        
        [LineNumberTable(new byte[] { 159, 127, 66, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StreamCollection()
        {
        }

        /// <summary>
        /// Returns the first stream of the given type in getValues order. Returns null when none
        /// matches, including when the collection is empty.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 134, 162, 122, 111, 3, 231, 69 })]
        [Signature("<T:Lfm/mitavik/Stream;>(Lfm/mitavik/StreamType;)TT;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Stream getByType(StreamType type)
        {
            Stream[] streams = (Stream[])this.getValues();
            int length = streams.Length;
            for (int i = 0; i < length; i++)
            {
                Stream stream = streams[i];
                if (Global.@equals(stream.getType(), type))
                {
                    return stream;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a new list on every call. The list is empty, never null, when nothing matches.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 130, 130, 103, 123, 112, 10, 231, 69 })]
        [Signature("<T:Lfm/mitavik/Stream;>(Lfm/mitavik/StreamType;)Ljava/util/ArrayList<TT;>;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.util.ArrayList getManyByType(StreamType type)
        {
            var arrayList = new java.util.ArrayList();
            Stream[] array = (Stream[])this.getValues();
            int num = array.Length;
            for (int i = 0; i < num; i++)
            {
                Stream stream = array[i];
                if (Global.@equals(stream.getType(), type))
                {
                    arrayList.add(stream);
                }
            }
            return arrayList;
        }

        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual Collection __nfdb18661d34b1a4dcf08081c()
        {
            return createCollection();
        }

        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual object[] __nd1a9fba65c766851c70e0484(java.util.ArrayList al)
        {
            return arrayFromList(al);
        }

        [LineNumberTable(25)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override valmebex.mitavik.Collection createCollection()
        {
            return new StreamCollection();
        }

        [LineNumberTable(16)]
        [Signature("(Ljava/util/ArrayList<Lfm/mitavik/Stream;>;)[Lfm/mitavik/Stream;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override object[] arrayFromList(java.util.ArrayList list)
        {
            // The zero-length Stream[] argument makes toArray return a Stream[], so the cast
            // holds. An empty list gives an empty array.
            return (Stream[])list.toArray(new Stream[0]);
        }
    }

    [Signature("Lfm/mitavik/StateMachine<Lfm/mitavik/StreamState;>;")]
    public class StreamStateMachine : StateMachine
    {
        
        /// <summary>
        /// Starts in uqz. ure can be reached from every state except urf, urh and ure itself. urf
        /// can be reached only from ure, and urh only from urg. Neither urf nor urh has any
        /// outgoing transition. Only the pairs added here are allowed transitions.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 136, 130, 110, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 115 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StreamStateMachine() : base(StreamState.uqz)
        {
            this.addTransition(StreamState.uqz, StreamState.urb);
            this.addTransition(StreamState.uqz, StreamState.ure);
            this.addTransition(StreamState.uqz, StreamState.urg);
            this.addTransition(StreamState.urb, StreamState.urc);
            this.addTransition(StreamState.urb, StreamState.ure);
            this.addTransition(StreamState.urb, StreamState.urg);
            this.addTransition(StreamState.urc, StreamState.urd);
            this.addTransition(StreamState.urc, StreamState.ure);
            this.addTransition(StreamState.urc, StreamState.urg);
            this.addTransition(StreamState.urd, StreamState.ure);
            this.addTransition(StreamState.urd, StreamState.urg);
            this.addTransition(StreamState.urg, StreamState.ure);
            this.addTransition(StreamState.urg, StreamState.urh);
            this.addTransition(StreamState.ure, StreamState.urf);
        }

        [LineNumberTable(51)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override object valueToState(int value)
        {
            // Must stay the inverse of stateToValue: both go through the state's assigned value.
            return StreamState.getByAssignedValue(value);
        }

        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual object __n47d2d01cf4749538c8db7198(int i)
        {
            return this.valueToState(i);
        }

        [LineNumberTable(17)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual int stateToValue(StreamState state)
        {
            return state.getAssignedValue();
        }

        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override int stateToValue(object obj)
        {
            // Untyped entry point. An argument that is not a StreamState throws
            // InvalidCastException.
            return this.stateToValue((StreamState)obj);
        }
    }
}
