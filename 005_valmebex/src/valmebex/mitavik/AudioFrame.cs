namespace valmebex.mitavik{
    /**
     * Represents an audio frame.
     */
    public partial class AudioFrame : MediaFrame{
		internal int __duration;
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]protected internal virtual MediaBufferCollection __ncfb94a20e9619578440185e5 (){return this.createMediaBufferCollection ();}[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]public virtual valmebex.mitavik.MediaFrame __n29fd496bd90a4781aa7c9e0b (){return this.createInstance ();}[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]public override object __n5a29863c39811c002e3c2751 ()
        {return this.clone ();}

        /**
         * Returns value indicating the duration of the frame in milliseconds.
         * @return The number of milliseconds.
         */
        public virtual int getDuration(){
            // -1 marks the duration as unknown. It is then worked out from the PCM buffer, if
            // there is one, and cached. With no PCM buffer it stays -1 and -1 is returned.
            if(-1==this.__duration)
            {
                AudioBuffer pcmBuffer=(AudioBuffer)this.getBuffer(AudioFormat.getPcmName());
                if(null!=pcmBuffer)
                {
                    // The cached value is not updated when buffers change later. Call
                    // setDuration(-1) to force it to be worked out again.
                    this.__duration=SoundUtility.calculateDuration(pcmBuffer.getDataBuffer().getLength(),((AudioFormat)pcmBuffer.getFormat()).getConfig());
                }
            }
            return this.__duration;
        }

        /**
         * Creates a copy of the frame.
         * @return The copy of the frame.
         */
        public virtual AudioFrame clone(){
            AudioFrame clone=(AudioFrame)base.clone();
            // getDuration may work out and cache the value first, so the copy receives the
            // computed duration rather than -1.
            clone.setDuration(this.getDuration());
            return clone;
        }

        /**
         * Sets the duration of the frame in milliseconds.
         * @param value The number of milliseconds.
         */
        public virtual void setDuration(int value){
            this.__duration=value;
        }

        /**
         * Initializes a new instance of the AudioFrame class by using the specified duration and buffer.
         * @param duration The number of milliseconds.
         * @param buffer The buffer for the frame.
         */
        public AudioFrame(int duration,valmebex.mitavik.AudioBuffer buffer):base(buffer){
            this.setDuration(duration);
        }

        /**
         * Initializes a new instance of the AudioFrame class by using the specified duration.
         * @param duration The number of milliseconds.
         */
        public AudioFrame(int duration){
            this.setDuration(duration);
        }

        /**
         * Create a new instance of AudioBufferCollection.
         * @return Audio buffer collection.
         */
        protected internal override valmebex.mitavik.MediaBufferCollection createMediaBufferCollection(){
            return new AudioBufferCollection();
        }

        /**
         * Create a new instance of the audio frame.
         * @return Initialized audio frame.
         */
        public override valmebex.mitavik.MediaFrame createInstance(){
            // -1 leaves the duration to be worked out from the PCM buffer on first use.
            return new AudioFrame(-1);
        }

        /**
         * Initializes a new instance of the AudioFrame class by using the specified duration and buffer.
         * @param duration The number of milliseconds.
         * @param buffers The buffers for the frame.
         */
        public AudioFrame(int duration,valmebex.mitavik.AudioBuffer[] buffers):base(buffers){
            this.setDuration(duration);
        }

        /**
         * Calculates the timestamp delta between the start of the frame and the end of the frame with the specified clockrate, returning the delta in clockrate units.
         * @param duration The duration of the frame in milliseconds.
         * @param clockRate The clockrate of the format the frame is in.
         * @return The timestamp delta.
         */
        public static int calculateTimestampDelta(int duration,int clockRate){
            // Multiplying before dividing keeps whole-millisecond precision. With 1000 ms per
            // second, 20 ms at 48000 Hz gives 960 and at 8000 Hz gives 160. Integer division
            // truncates. The product overflows int above about 44739 ms at 48000 Hz.
            return clockRate*duration/Constants.getMillisecondsPerSecond();
        }

        /**
         * Represents the frame in string format.
         * @return The string representation of the frame.
         */
        public override string toString(){
            // Calls getDuration, so it may work out and cache the duration. An unknown duration
            // prints as "-1ms".
            return "Audio Frame ("+IntegerExtensions.toString(java.lang.Integer.valueOf(this.getDuration()))+"ms)";
        }
    }
}
