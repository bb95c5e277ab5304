/*
 * Models the audio settings element of a Matroska track: sampling frequency, an optional output
 * sampling frequency, channel count and an optional bit depth. The byte constructor first applies
 * defaults through the parameterless constructor. It then walks the payload as ID/value pairs,
 * matches each ID against the static ID tables and converts the value with
 * Element.readUnsignedInteger. getInnerBytes reverses this, writing each field after its ID. It
 * leaves out sampling frequency and channels at their defaults and the optional fields when unset,
 * and getWriteDefaultValues() forces out all but bit depth. The static constructor fills the ID
 * tables, and the empty ensureInitialized can force it to run.
 */
namespace valmebex.mitavik.matroska {
    
    
    public class Audio : valmebex.mitavik.matroska.Element {
        
        /// <summary>
        /// ID tables, set once in the static constructor. The parsing constructor matches each
        /// child ID against them, and getInnerBytes writes them ahead of each value.
        /// </summary>
        private static byte[] _bitDepthId;
        
        private static byte[] _channelsId;
        
        private static byte[] _outputSamplingFrequencyId;
        
        private static byte[] _samplingFrequencyId;
        
        /// <summary>
        /// Bit depth and output sampling frequency are optional and held in NullableLong, so an
        /// unset value is told apart by getHasValue. Channels and sampling frequency are plain
        /// longs that always hold a number.
        /// </summary>
        private valmebex.mitavik.NullableLong _bitDepth;
        
        private long _channels;
        
        private valmebex.mitavik.NullableLong _outputSamplingFrequency;
        
        private long _samplingFrequency;
        
        /// <summary>
        /// Has an empty body: the runtime runs the static constructor before any static member is
        /// used, so calling this guarantees the ID tables are filled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public static void ensureInitialized() {
        }
        
        [IKVM.Attributes.LineNumberTable(99)]
        public static long getDefaultChannels() {
            // Besides seeding new instances, this is the value getInnerBytes compares against to
            // decide whether channels may be omitted.
            return 1L;
        }
        
        [IKVM.Attributes.LineNumberTable(108)]
        public static long getDefaultSamplingFrequency() {
            // Seeds new instances, and a sampling frequency equal to it is not written by
            // getInnerBytes unless default values are requested.
            return 8000L;
        }
        
        [IKVM.Attributes.LineNumberTable(117)]
        public static byte[] getEbmlId() {
            // Returns a fresh array each call, so a caller that changes the returned bytes cannot
            // alter the ID others see.
            return new byte[] {
                    225};
        }
        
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
            // Both optional fields start as empty NullableLong instances, which getInnerBytes
            // relies on when it calls getHasValue on them.
            _bitDepth = new valmebex.mitavik.NullableLong();
            _outputSamplingFrequency = new valmebex.mitavik.NullableLong();
            // The defaults go through the virtual setters, so a subclass override runs here before
            // the subclass's own constructor body.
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
            // index is the read position. readId and readValue each report the position after what
            // they consumed through an IntegerHolder, which is copied back before the next read.
            int index = 0;
            // Each pass consumes one child element. Fields absent from bytes keep the defaults set
            // by this(), and a repeated ID overwrites the earlier value.
            for (; index < bytes.Length; ) {
                valmebex.mitavik.IntegerHolder i = new valmebex.mitavik.IntegerHolder(index);
                byte[] id = readId(bytes, index, i);
                index = i.getValue();
                
                valmebex.mitavik.IntegerHolder j = new valmebex.mitavik.IntegerHolder(index);
                byte[] value = readValue(bytes, index, j);
                index = j.getValue();
                
                // == on arrays compares references, so IDs are matched through Element.compare.
                if (valmebex.mitavik.matroska.Element.compare(id, _samplingFrequencyId)) {
                    this.setSamplingFrequency(valmebex.mitavik.matroska.Element.readUnsignedInteger(value));
                }
                else if (valmebex.mitavik.matroska.Element.compare(id, _outputSamplingFrequencyId)) {
                    // The optional fields are wrapped in a new NullableLong, replacing the empty
                    // one created at construction.
                    this.setOutputSamplingFrequency(new valmebex.mitavik.NullableLong(valmebex.mitavik.matroska.Element.readUnsignedInteger(value)));
                }
                else if (valmebex.mitavik.matroska.Element.compare(id, _channelsId)) {
                    this.setChannels(valmebex.mitavik.matroska.Element.readUnsignedInteger(value));
                }
                else if (valmebex.mitavik.matroska.Element.compare(id, _bitDepthId)) {
                    this.setBitDepth(new valmebex.mitavik.NullableLong(valmebex.mitavik.matroska.Element.readUnsignedInteger(value)));
                }
                else {
                    // An unknown child is logged with its ID in hex and skipped. Its value has
                    // already been consumed, so parsing continues with the next element.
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
            // Children are written in a fixed order: sampling frequency, output sampling
            // frequency, channels, bit depth.
            valmebex.ByteOutputStream stream = new valmebex.ByteOutputStream();
            
            // Omitted at the 8000 default unless defaults are requested; for example, 48000 is
            // written and 8000 is not.
            if ((getWriteDefaultValues() || (getSamplingFrequency() != getDefaultSamplingFrequency()))) {
                writeUnsignedInteger(getSamplingFrequency(), _samplingFrequencyId, stream);
            }
            
            if ((getWriteDefaultValues() || getOutputSamplingFrequency().getHasValue())) {
                // With defaults requested and no output frequency set, the output frequency is
                // copied from the sampling frequency and stored on the object, so this call
                // changes state. At 44100, the output frequency becomes 44100 and stays set for
                // later calls, even with defaults off.
                if ((getWriteDefaultValues() && !getOutputSamplingFrequency().getHasValue())) {
                    setOutputSamplingFrequency(new valmebex.mitavik.NullableLong(getSamplingFrequency()));
                }
                writeUnsignedInteger(getOutputSamplingFrequency().getValue(), _outputSamplingFrequencyId, stream);
            }
            
            // Same omission rule as the sampling frequency, checked against the default of one
            // channel.
            if ((getWriteDefaultValues() || (getChannels() != getDefaultChannels()))) {
                writeUnsignedInteger(getChannels(), _channelsId, stream);
            }
            
            // Bit depth has no default, so it is written only when set, whatever
            // getWriteDefaultValues() returns.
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
            // Element's initialization runs before the ID tables are assigned.
            valmebex.mitavik.matroska.Element.ensureInitialized();
            // Sampling frequency and channels use one-byte IDs; output sampling frequency and bit
            // depth use two-byte IDs.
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
}
