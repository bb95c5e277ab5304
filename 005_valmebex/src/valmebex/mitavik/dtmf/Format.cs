namespace valmebex.mitavik.dtmf
{
    /// <summary>
    /// DTMF media format.
    /// </summary>
    public class Format : AudioFormat
    {
        /// <summary>
        /// Gets the default clock rate.
        /// </summary>
        /// <returns>The default clock rate.</returns>
		public new static int getDefaultClockRate()
        {
            // 8000 Hz. The parameterless Format constructor uses it, and so, through it, does the
            // parameterless Receiver constructor.
            return 8000;
        }
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public Format()
            : this(getDefaultClockRate())
        {
        }
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="clockRate">The clock rate (8kHz, for example).</param>
        public Format(int clockRate)
            : base(AudioFormat.getDtmfName(), clockRate, 1)
        {
			 // Both flags are set on every instance, whatever clock rate is passed.
			 setIsFixedBitrate(true);
			 setIsInjected(true);
        }
    }
}
