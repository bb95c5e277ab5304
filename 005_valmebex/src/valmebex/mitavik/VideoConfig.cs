namespace valmebex.mitavik
{
    /// <summary>
    /// Represents a video media configuration for use in WebRTC connections.
    /// </summary>
    public class VideoConfig : valmebex.mitavik.MediaConfig
    {
        /// <summary>
        /// These fields are set only through private setters called from the constructor, so the
        /// values are fixed once the config is built.
        /// </summary>
        private int _frameRate;
        private int _height;
        private int _width;

        /// <summary>
        /// Initializes a new instance of the VideoConfig class with a clock rate of 90000.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="frameRate">The frame rate.</param>
        public VideoConfig(int width, int height, int frameRate)
            : this(width, height, frameRate, 90000)
        {
        }

        /// <summary>
        /// Initializes a new instance of the VideoConfig class.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="frameRate">The frame rate.</param>
        /// <param name="clockRate">The clock rate.</param>
        public VideoConfig(int width, int height, int frameRate, int clockRate)
            : base(clockRate)
        {
            // There are no range checks. Zero or negative sizes and frame rates are stored as
            // given.
            setWidth(width);
            setHeight(height);
            setFrameRate(frameRate);
        }

        /// <summary>
        /// Gets the frame rate.
        /// </summary>
        public virtual int getFrameRate()
        {
            return _frameRate;
        }

        private void setFrameRate(int value)
        {
            _frameRate = value;
        }

        /// <summary>
        /// Gets the height.
        /// </summary>
        public virtual int getHeight()
        {
            return _height;
        }

        private void setHeight(int value)
        {
            _height = value;
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        public virtual int getWidth()
        {
            return _width;
        }

        private void setWidth(int value)
        {
            _width = value;
        }

        /// <summary>
        /// Determines whether the specified configuration is equivalent to this one.
        /// </summary>
        /// <param name="config">The configuration.</param>
        public override bool isEquivalent(valmebex.mitavik.MediaConfig mc)
        {
            return this.isEquivalent((VideoConfig)mc);
        }

        public virtual bool isEquivalent(VideoConfig config)
        {
            // The base check runs first. Only when it passes are width, height and frame rate
            // compared, and all three must match exactly.
            if (!base.isEquivalent(config))
            {
                return false;
            }
            return getWidth() == config.getWidth() && getHeight() == config.getHeight() && getFrameRate() == config.getFrameRate();
        }

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        public override string toString()
        {
            // Clock rate comes first although it is the last constructor argument, for example
            // "Clock Rate: 90000, Width: 640, Height: 480, Frame Rate: 30".
            return StringExtensions.format("Clock Rate: {0}, Width: {1}, Height: {2}, Frame Rate: {3}", new object[]
            {
                IntegerExtensions.toString(java.lang.Integer.valueOf(getClockRate())),
                IntegerExtensions.toString(java.lang.Integer.valueOf(getWidth())),
                IntegerExtensions.toString(java.lang.Integer.valueOf(getHeight())),
                IntegerExtensions.toString(java.lang.Integer.valueOf(getFrameRate()))
            });
        }
    }
}
