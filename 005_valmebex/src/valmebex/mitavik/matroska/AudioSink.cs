namespace valmebex.mitavik.matroska {
    
    public partial class AudioSink : valmebex.mitavik.AudioSink {
		internal valmebex.mitavik.matroska.AudioRecorder __recorder;

        
        /// <summary>
        /// Guards __recorder. Frame processing, the disable handler and doDestroy all take this
        /// lock, so a close cannot interleave with a write.
        /// </summary>
        private object __locker;
        
        private string _path;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTable(8)]
        internal static void invokeOnDisabledChange(valmebex.mitavik.matroska.AudioSink sink) {
            sink.audioSink_OnDisabledChange();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    130,
                    162,
                    105,
                    110,
                    105,
                    108,
                    136,
                    144})]
        private void audioSink_OnDisabledChange() {
            // Only a change to disabled does anything. Re-enabling is left to doProcessFrame,
            // which opens a new recorder on the same path at the next frame.
            if (getDisabled()) {
                lock (__locker) {
                    if (this.__recorder != null) {
                        this.__recorder.close();
                        // Clearing the field makes the next enabled frame create a fresh recorder
                        // instead of writing to a closed one.
                        this.__recorder = null;
                    }
                }
            }
        }
        
        [IKVM.Attributes.LineNumberTable(109)]
        public virtual string getPath() {
            return this._path;
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    111,
                    98,
                    104})]
        private void setPath(string value) {
            this._path = value;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    122,
                    162,
                    110,
                    105,
                    105,
                    125,
                    140,
                    148,
                    112})]
        protected internal virtual void doProcessFrame(valmebex.mitavik.AudioFrame frame, valmebex.mitavik.AudioBuffer inputBuffer) {
            // The disabled check sits inside the lock, so a frame that races with disabling either
            // completes its write before the close or sees the sink disabled and skips it.
            lock (__locker) {
                if (!getDisabled()) {
                    // The recorder is created lazily, on the first frame that arrives while
                    // enabled, using the path and the input format current at that moment.
                    if (this.__recorder == null) {
                        this.__recorder = new valmebex.mitavik.matroska.AudioRecorder(getPath(), ((valmebex.mitavik.AudioFormat)(getInputFormat())));
                        this.__recorder.open();
                    }
                    // Every buffer is written with its frame's timestamp.
                    this.__recorder.write(inputBuffer, frame.getTimestamp());
                }
            }
        }
        
        [IKVM.Attributes.LineNumberTable(100)]
        public override string getLabel() {
            return "Matroska Audio Sink";
        }
        
        /// <summary>
        /// Forwards to the audio overload. A non-audio frame or buffer fails the cast with
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [IKVM.Attributes.LineNumberTable(8)]
        protected internal override void doProcessFrame(valmebex.mitavik.MediaFrame mf, valmebex.mitavik.MediaBuffer mb) {
            this.doProcessFrame(((valmebex.mitavik.AudioFrame)(mf)), ((valmebex.mitavik.AudioBuffer)(mb)));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    114,
                    98,
                    104,
                    239,
                    72})]
        private void initialize(string path) {
            // The path must be stored before the handler is attached, since a disable followed by
            // a new frame reads it.
            this.setPath(path);
            addOnDisabledChange(new OnDisabledChangeHandler(this));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    131,
                    98,
                    106,
                    108,
                    106})]
        public AudioSink(string path, valmebex.mitavik.AudioFormat format) : 
                base(format) {
            // The lock object is created before initialize registers the handler that uses it.
            __locker = new java.lang.Object();
            this.initialize(path);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    137,
                    98,
                    117,
                    106})]
        public AudioSink(string path, valmebex.mitavik.IAudioOutput input) : 
                this(path, ((valmebex.mitavik.AudioFormat)(input.getOutputFormat()))) {
            // Runs after the chained constructor, so the lock, path and handler are ready before
            // the source is attached and can deliver frames.
            this.addInput(((valmebex.mitavik.GardaRaOutput)(input)));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    134,
                    66,
                    105,
                    108,
                    106})]
        public AudioSink(string path) {
            // Same order as the format constructor: lock first, then initialize.
            __locker = new java.lang.Object();
            this.initialize(path);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    126,
                    162,
                    110,
                    105,
                    108,
                    136,
                    112})]
        protected internal override void doDestroy() {
            // Closes under the same lock as frame writes; a sink with no recorder open does
            // nothing here.
            lock (__locker) {
                if (this.__recorder != null) {
                    this.__recorder.close();
                    this.__recorder = null;
                }
            }
        }
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "initialize", "(Ljava.lang.String;)V")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                    "fm.mitavik.IActionDelegate0"})]
        internal class OnDisabledChangeHandler : java.lang.Object, valmebex.mitavik.IActionDelegate0, valmebex.mitavik.IAction0 {
            
            [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal valmebex.mitavik.matroska.AudioSink sink;
            
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTable(114)]
            internal OnDisabledChangeHandler(valmebex.mitavik.matroska.AudioSink owner) {
                this.sink = owner;
            }
            
            [IKVM.Attributes.LineNumberTable(116)]
            public virtual string getId() {
                // A fixed identifier, so every handler instance of this sink type reports the same
                // ID.
                return "fm.mitavik.matroska.AudioSink.audioSink_OnDisabledChange";
            }
            
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTable(new byte[] {
                        159,
                        113,
                        162,
                        110})]
            public virtual void invoke() {
                valmebex.mitavik.matroska.AudioSink.invokeOnDisabledChange(this.sink);
            }
        }
    }
}
