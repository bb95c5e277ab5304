namespace valmebex.mitavik.matroska {
    
    
    /// <summary>
    /// Audio settings element of a track. Sampling frequency and channels always hold a value, 8000
    /// Hz and 1 by default; bit depth and output sampling frequency may be absent.
    /// </summary>
    public class Audio : valmebex.mitavik.matroska.Element {
        
        private static byte[] _bitDepthId;
        
        private static byte[] _channelsId;
        
        private static byte[] _outputSamplingFrequencyId;
        
        private static byte[] _samplingFrequencyId;
        
        private valmebex.mitavik.NullableLong _bitDepth;
        
        private long _channels;
        
        private valmebex.mitavik.NullableLong _outputSamplingFrequency;
        
        private long _samplingFrequency;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public static void toy() {
        }
        
        [IKVM.Attributes.LineNumberTable(99)]
        public static long getDefaultChannels() {
            return 1L;
        }
        
        [IKVM.Attributes.LineNumberTable(108)]
        public static long getDefaultSamplingFrequency() {
            return 8000L;
        }
        
        [IKVM.Attributes.LineNumberTable(117)]
        public static byte[] getEbmlId() {
            return new byte[] {
                    225};
        }
        
        /// <summary>
        /// Plain setter: no range check, so 0 or a negative value is kept and written as given.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    90,
                    66,
                    104})]
        public virtual void setSamplingFrequency(long value) {
            _samplingFrequency = value;
        }
        
        [IKVM.Attributes.LineNumberTable(90)]
        public virtual long getChannels() {
            return _channels;
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    95,
                    98,
                    104})]
        public virtual void setChannels(long value) {
            _channels = value;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    136,
                    66,
                    233,
                    49,
                    204,
                    236,
                    76,
                    108,
                    110})]
        public Audio() {
            // Both optional fields start empty, so getInnerBytes leaves them out unless defaults
            // are written.
            _bitDepth = new valmebex.mitavik.NullableLong();
            _outputSamplingFrequency = new valmebex.mitavik.NullableLong();
            // Defaults go through the setters here, so the byte constructor, which chains to this
            // one, keeps them for any child that is missing.
            setSamplingFrequency(getDefaultSamplingFrequency());
            setChannels(getDefaultChannels());
        }
        
        [IKVM.Attributes.LineNumberTable(160)]
        public virtual valmebex.mitavik.NullableLong getOutputSamplingFrequency() {
            return _outputSamplingFrequency;
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    93,
                    130,
                    104})]
        public virtual void setOutputSamplingFrequency(valmebex.mitavik.NullableLong value) {
            _outputSamplingFrequency = value;
        }
        
        [IKVM.Attributes.LineNumberTable(80)]
        public virtual valmebex.mitavik.NullableLong getBitDepth() {
            return _bitDepth;
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    98,
                    162,
                    104})]
        public virtual void setBitDepth(valmebex.mitavik.NullableLong value) {
            _bitDepth = value;
        }
        
        [IKVM.Attributes.LineNumberTable(170)]
        public virtual long getSamplingFrequency() {
            return _samplingFrequency;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(126)]
        public override byte[] getId() {
            return getEbmlId();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    133,
                    66,
                    105,
                    99,
                    109,
                    104,
                    106,
                    104,
                    100,
                    105,
                    108,
                    105,
                    101,
                    111,
                    147,
                    111,
                    149,
                    111,
                    144,
                    111,
                    149,
                    247,
                    69,
                    102})]
        public Audio(byte[] bytes) : 
                this() {
            // Reads the payload as a run of id/value children until the end of the array. An empty
            // array leaves every field at its default. If an ID repeats, the later value wins.
            int index = 0;
            for (; index < bytes.Length; ) {
                // The holder carries the advanced index back out of readId; index must be
                // refreshed before readValue or the value would be read from the ID's bytes.
                valmebex.mitavik.IntegerHolder i = new valmebex.mitavik.IntegerHolder(index);
                byte[] id = readId(bytes, index, i);
                index = i.getValue();
                
                valmebex.mitavik.IntegerHolder j = new valmebex.mitavik.IntegerHolder(index);
                byte[] value = readValue(bytes, index, j);
                index = j.getValue();
                
                if (valmebex.mitavik.matroska.Element.compare(id, _samplingFrequencyId)) {
                    this.setSamplingFrequency(valmebex.mitavik.matroska.Element.readUnsignedInteger(value));
                }
                else if (valmebex.mitavik.matroska.Element.compare(id, _outputSamplingFrequencyId)) {
                    this.setOutputSamplingFrequency(new valmebex.mitavik.NullableLong(valmebex.mitavik.matroska.Element.readUnsignedInteger(value)));
                }
                else if (valmebex.mitavik.matroska.Element.compare(id, _channelsId)) {
                    this.setChannels(valmebex.mitavik.matroska.Element.readUnsignedInteger(value));
                }
                else if (valmebex.mitavik.matroska.Element.compare(id, _bitDepthId)) {
                    this.setBitDepth(new valmebex.mitavik.NullableLong(valmebex.mitavik.matroska.Element.readUnsignedInteger(value)));
                }
                else {
                    // The unknown child's value is already consumed, so parsing continues with the
                    // next child instead of stopping.
                    valmebex.mitavik.Log.warn((("Unrecognized ID in MatroskaAudio: " + valmebex.mitavik.BitAssistant.getHexString(id))));
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    109,
                    162,
                    103,
                    118,
                    147,
                    118,
                    118,
                    146,
                    152,
                    118,
                    147,
                    110,
                    152})]
        protected internal override byte[] getInnerBytes() {
            // Children are written in the order sampling frequency, output sampling frequency,
            // channels, bit depth. With defaults off, an 8000 Hz mono track with nothing else set
            // produces an empty array.
            valmebex.ByteOutputStream stream = new valmebex.ByteOutputStream();
            
            // A non-default rate is always written; 48000 would be, 8000 only when defaults are
            // requested.
            if ((getWriteDefaultValues() || (getSamplingFrequency() != getDefaultSamplingFrequency()))) {
                writeUnsignedInteger(getSamplingFrequency(), _samplingFrequencyId, stream);
            }
            
            if ((getWriteDefaultValues() || getOutputSamplingFrequency().getHasValue())) {
                // Writing defaults fills an absent output rate from the sampling rate, e.g. 8000
                // becomes 8000. The setter call stores it, so the field keeps that value after
                // this call returns.
                if ((getWriteDefaultValues() && !getOutputSamplingFrequency().getHasValue())) {
                    setOutputSamplingFrequency(new valmebex.mitavik.NullableLong(getSamplingFrequency()));
                }
                writeUnsignedInteger(getOutputSamplingFrequency().getValue(), _outputSamplingFrequencyId, stream);
            }
            
            if ((getWriteDefaultValues() || (getChannels() != getDefaultChannels()))) {
                writeUnsignedInteger(getChannels(), _channelsId, stream);
            }
            
            // Bit depth has no default, so it appears only when set, whatever
            // getWriteDefaultValues returns.
            if (getBitDepth().getHasValue()) {
                writeUnsignedInteger(getBitDepth().getValue(), _bitDepthId, stream);
            }
            
            return stream.toArray();
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] {
                    159,
                    125,
                    71,
                    113,
                    118,
                    113,
                    118})]
        static Audio() {
            // Child IDs are set up here. The byte constructor and getInnerBytes compare against
            // and write these arrays, so each ID must match the one the other side uses.
            valmebex.mitavik.matroska.Element.tpt();
            _samplingFrequencyId = new byte[] {
                    181};
            _outputSamplingFrequencyId = new byte[] {
                    120,
                    181};
            _channelsId = new byte[] {
                    159};
            _bitDepthId = new byte[] {
                    98,
                    100};
        }
    }
    
    public partial class AudioSink : valmebex.mitavik.AudioSink {
        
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
