namespace valmebex.mitavik{
    /**
     * Represents an audio format.
     */
    public partial class AudioFormat : MediaFormat{[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]public override object __n5a29863c39811c002e3c2751 ()
        {return this.clone ();}

        /**
         * Gets the audio config of the format.
         * @return Audio config.
         */
        private int _channelCount;

        private bool _littleEndian;

        public virtual AudioConfig getConfig(){
            // Built fresh on each call from the clock rate and channel count, so changing the
            // returned config does not change this format.
            return new AudioConfig(base.getClockRate(),this.getChannelCount());
        }

        /**
         * Specifies whether the format represents Pulse-Code Modulation (PCM).
         * @return Boolean.
         */
        public virtual bool getIsPcm(){
            // Codec names are compared case-insensitively with the invariant culture, so "pcm" and
            // "Pcm" also count as PCM. The other codec checks follow the same rule.
            return StringExtensions.isEqual(base.getName(),AudioFormat.getPcmName(),StringComparison.InvariantCultureIgnoreCase);
        }

        /**
         * The name of the Pulse-Code Modulation (PCM) codec.
         * @return The name of the codec.
         */
        public static string getPcmName(){
            return "PCM";
        }

        /**
         * Create a copy of the audio format object.
         * @return The audio format object's copy.
         */
        public virtual AudioFormat clone(){
            // The base copy does not carry the audio-only fields, so channel count and endianness
            // are copied here. Any field added to this class has to be copied here too, or clones
            // lose it.
            AudioFormat clone=(AudioFormat)base.clone();
            clone.setChannelCount(this.getChannelCount());
            clone.setLittleEndian(this.getLittleEndian());
            return clone;
        }

        /**
         * Specifies whether the format represents Dual-Tone Multi-Frequency (DTMF).
         * @return Boolean.
         */
        public virtual bool getIsDtmf(){
            return StringExtensions.isEqual(base.getName(),AudioFormat.getDtmfName(),StringComparison.InvariantCultureIgnoreCase);
        }

        /**
         * Specifies whether the format represents Opus.
         * @return Boolean.
         */
        public virtual bool getIsOpus(){
            return StringExtensions.isEqual(base.getName(),AudioFormat.getOpusName(),StringComparison.InvariantCultureIgnoreCase);
        }

        /**
         * Specifies whether the format represents G.711 A-Law.
         * @return Boolean.
         */
        public virtual bool getIsPcma(){
            return StringExtensions.isEqual(base.getName(),AudioFormat.getPcmaName(),StringComparison.InvariantCultureIgnoreCase);
        }

        /**
         * Specifies whether the format represents G.711 mu-Law.
         * @return Boolean.
         */
        public virtual bool getIsPcmu(){
            return StringExtensions.isEqual(base.getName(),AudioFormat.getPcmuName(),StringComparison.InvariantCultureIgnoreCase);
        }

        /**
         * Specifies whether the PCM format is little or big endian.
         * @return Boolean.
         */
        public virtual bool getLittleEndian(){
            return this._littleEndian;
        }

        /**
         * Deserializes an audio format from JSON.
         * @parm audioFormatJson Audio format JSON.
         * @return Audio format.
         */
        public static AudioFormat fromJson(string audioFormatJson){
            // The creator makes an empty format and the reader applies each JSON property to it.
            // Properties the reader does not recognise are ignored.
            return (AudioFormat)JsonSerializer.deserializeObject(audioFormatJson,new AudioFormatCreator(),new AudioFormatPropertyReader());
        }

        /**
         * Create a new instance of AudioFormat.
         * @return AudioFormat.
         */
        protected internal override MediaFormat createInstance(){
            return new AudioFormat();
        }

        /**
         * Initializes a new instance of the AudioFormat class with the specified audio format name and clock rate.
         * @param name Name of the format.
         * @param clockRate Clock rate of the format, in hertz.
         * @param channelCount The number of audio channels.
         */
        public AudioFormat(string name,int clockRate,int channelCount):base(name,clockRate){
            this.setChannelCount(channelCount);
        }

        /**
         * Initializes a new instance of the AudioFormat class with the specified audio format name and config.
         * @param name Name of the format.
         * @param config Audio config.
         */
        public AudioFormat(string name,valmebex.mitavik.AudioConfig config):this(name,config.getClockRate(),config.getChannelCount()){}

        /**
         * Creates an SDP fmtp string from the format.
         * @return The fmtp string.
         */
        public override string getParameters(){
            // Builds the SDP fmtp value from the channel count alone.
            int channelCount=this.getChannelCount();
            // Mono gives no parameters (null). Any other count is written as a decimal string, for
            // example 2 gives "2". Zero or negative counts are also written.
            if(1==channelCount)
            {
                return null;
            }
            return IntegerExtensions.toString(java.lang.Integer.valueOf(channelCount));
        }

        /**
         * Serializes an audio format to JSON.
         * @return Input audio format as JSON.
         */
        public virtual string toJson(){
            return AudioFormat.toJson(this);
        }

        /// <summary>
        /// These bridges cast the argument to AudioFormat. Passing another MediaFormat subtype
        /// throws InvalidCastException.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]public override bool isEquivalent (valmebex.mitavik.MediaFormat mf,bool b){return this.isEquivalent ((valmebex.mitavik.AudioFormat) mf,b);}[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]protected internal virtual valmebex.mitavik.MediaFormat __n29fd496bd90a4781aa7c9e0b (){return this.createInstance ();}

        /**
         * Gets a value that specifies whether this audio format is equivalent to another.
         * @return Boolean value.
         */
        public virtual bool isEquivalent(AudioFormat format,bool ignoreIsPacketized){
            // The base checks run first; channel count is compared only if they pass. Formats that
            // differ only in endianness still count as equivalent.
            return base.isEquivalent(format,ignoreIsPacketized) && this.getChannelCount()==format.getChannelCount();
        }

        /**
         * Sets the number of audio channels.
         * @param value The number of audio channels.
         */
        public virtual void setChannelCount(int value){
            this._channelCount=value;
        }

        /**
         * The name of the Opus codec.
         * @return The name of the codec.
         */
        public static string getOpusName(){
            // Lowercase here, but getIsOpus compares without case, so "OPUS" still matches.
            return "opus";
        }

        /**
         * Serializes an audio format to JSON.
         * @param audioFormat Audio format.
         * @return Input audio format as JSON.
         */
        public static string toJson(AudioFormat audioFormat){
            // Keys written here are the same ones AudioFormatPropertyReader accepts, so output
            // from this method goes back through fromJson.
            return JsonSerializer.serializeObject(audioFormat,new AudioFormatPropertyWriter(audioFormat));
        }

        /**
         * The name of the G.711 A-Law codec.
         * @return The name of the codec.
         */
        public static string getPcmaName(){
            return "PCMA";
        }

        /**
         * The name of the G.711 mu-Law codec.
         * @return The name of the codec.
         */
        public static string getPcmuName(){
            return "PCMU";
        }

        /**
         * Gets the number of audio channels.
         * @return The number of audio channels.
         */
        public virtual int getChannelCount(){
            return this._channelCount;
        }

        /**
         * Specifies whether the PCM format is little or big endian.
         * @param value Boolean.
         */
        public virtual void setLittleEndian(bool value){
            this._littleEndian=value;
        }

        /**
         * Initializes a new instance of the AudioFormat class.
         */
        protected internal AudioFormat(){}

        /**
         * The name of the Dual-Tone Multi-Frequency codec.
         * @return The name of the codec.
         */
        public static string getDtmfName(){
            // DTMF is identified by the name "telephone-event", not "DTMF".
            return "telephone-event";
        }

        /**
         * Creates empty audio formats for deserialization.
         */
        internal sealed class AudioFormatCreator : IFunction0{
            internal AudioFormatCreator(){}

            public AudioFormat invoke(){
                return new AudioFormat();
            }

            object IFunction0.invoke(){
                return this.invoke();
            }
        }

        /**
         * Applies a deserialized JSON property to an audio format.
         */
        internal sealed class AudioFormatPropertyReader : IAction3{
            internal AudioFormatPropertyReader(){}

            public void invoke(AudioFormat audioFormat,string name,string valueJson){
                string nameString=name;
                // Property names are matched exactly, with case, unlike the codec-name checks.
                if(java.lang.String.instancehelper_equals(nameString,"channelCount"))
                {
                    audioFormat.setChannelCount(JsonSerializer.deserializeInteger(valueJson).getValue());
                }
                else if(java.lang.String.instancehelper_equals(nameString,"littleEndian"))
                {
                    audioFormat.setLittleEndian(JsonSerializer.deserializeBoolean(valueJson).getValue());
                }
                else if(java.lang.String.instancehelper_equals(nameString,"name"))
                {
                    audioFormat.setName(JsonSerializer.deserializeString(valueJson));
                }
                else if(java.lang.String.instancehelper_equals(nameString,"clockRate"))
                {
                    audioFormat.setClockRate(JsonSerializer.deserializeInteger(valueJson).getValue());
                }
                else if(java.lang.String.instancehelper_equals(nameString,"isPacketized"))
                {
                    audioFormat.setIsPacketized(JsonSerializer.deserializeBoolean(valueJson).getValue());
                }
                else if(java.lang.String.instancehelper_equals(nameString,"isEncrypted"))
                {
                    audioFormat.setIsEncrypted(JsonSerializer.deserializeBoolean(valueJson).getValue());
                }
                else if(java.lang.String.instancehelper_equals(nameString,"registeredPayloadType"))
                {
                    audioFormat.setRegisteredPayloadType(JsonSerializer.deserializeInteger(valueJson).getValue());
                }
                else if(java.lang.String.instancehelper_equals(nameString,"staticPayloadType"))
                {
                    audioFormat.setStaticPayloadType(JsonSerializer.deserializeInteger(valueJson).getValue());
                }
            }

            /// <summary>
            /// Untyped entry point; arguments of other types throw InvalidCastException.
            /// </summary>
            public void invoke(object o1,object o2,object o3){
                this.invoke((AudioFormat)o1,(string)o2,(string)o3);
            }
        }

        /**
         * Writes the properties of an audio format into a JSON object.
         */
        internal sealed class AudioFormatPropertyWriter : IAction2{
            private AudioFormat audioFormat;

            internal AudioFormatPropertyWriter(AudioFormat af){
                this.audioFormat=af;
            }

            /// <summary>
            /// Values come from the format given to the constructor. Each key must stay in step
            /// with AudioFormatPropertyReader.
            /// </summary>
            public void invoke(AudioFormat obj,java.util.HashMap jsonObject){
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject),"channelCount",JsonSerializer.serializeInteger(new NullableInteger(this.audioFormat.getChannelCount())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject),"littleEndian",JsonSerializer.serializeBoolean(new NullableBoolean(this.audioFormat.getLittleEndian())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject),"name",JsonSerializer.serializeString(this.audioFormat.getName()));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject),"clockRate",JsonSerializer.serializeInteger(new NullableInteger(this.audioFormat.getClockRate())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject),"isPacketized",JsonSerializer.serializeBoolean(new NullableBoolean(this.audioFormat.getIsPacketized())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject),"isEncrypted",JsonSerializer.serializeBoolean(new NullableBoolean(this.audioFormat.getIsEncrypted())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject),"registeredPayloadType",JsonSerializer.serializeInteger(new NullableInteger(this.audioFormat.getRegisteredPayloadType())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject),"staticPayloadType",JsonSerializer.serializeInteger(new NullableInteger(this.audioFormat.getStaticPayloadType())));
            }

            public void invoke(object o1,object o2){
                this.invoke((AudioFormat)o1,(java.util.HashMap)o2);
            }
        }
    }
}
