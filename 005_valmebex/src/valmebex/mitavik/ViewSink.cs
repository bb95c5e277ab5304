using System.ComponentModel;

namespace valmebex.mitavik
{
    /// <summary>
    /// Defines a video sink that can output to a view.
    /// </summary>
    public abstract class ViewSink : VideoSink, IViewSink
    {
        /// <summary>
        /// Started lazily on the first frame and stopped in doDestroy. Null means no frame has been
        /// processed since creation or the last destroy.
        /// </summary>
        private valmebex.mitavik.ManagedStopwatch __stopwatch;

        /// <summary>
        /// Gets the view.
        /// </summary>
        public abstract object getView();

        /// <summary>
        /// Gets whether the view is mirrored.
        /// </summary>
        public abstract bool getViewMirror();

        /// <summary>
        /// Gets the view scale.
        /// </summary>
        public abstract LayoutScale getViewScale();

        /// <summary>
        /// Sets whether the view is mirrored.
        /// </summary>
        /// <param name="mirror">Whether the view is mirrored.</param>
        public abstract void setViewMirror(bool mirror);

        /// <summary>
        /// Sets the view scale.
        /// </summary>
        /// <param name="scale">The view scale.</param>
        public abstract void setViewScale(LayoutScale scale);

        /// <summary>
        /// Initializes a new instance of the ViewSink class.
        /// </summary>
        public ViewSink()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ViewSink class.
        /// </summary>
        /// <param name="inputFormat">The input format.</param>
        public ViewSink(VideoFormat inputFormat)
            : base(inputFormat)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ViewSink class.
        /// </summary>
        /// <param name="input">The input.</param>
        public ViewSink(IVideoOutput input)
            : this((VideoFormat)input.getOutputFormat())
        {
            // The format is read from the input before it is attached, so the sink's input format
            // matches the output it is connected to.
            addInput(input);
        }

        /// <summary>
        /// Initializes a new instance of the ViewSink class.
        /// </summary>
        /// <param name="inputs">The inputs.</param>
        public ViewSink(IVideoOutput[] inputs)
            : this((VideoFormat)inputs[0].getOutputFormat())
        {
            // The first input's output format sets the sink's input format for all inputs. An
            // empty array fails at inputs[0] before anything is added.
            addInputs(inputs);
        }

        /// <summary>
        /// Called internally by MitaVik to process a frame.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override void doProcessFrame(MediaFrame frame, MediaBuffer inputBuffer)
        {
            this.doProcessFrame((VideoFrame)frame, (VideoBuffer)inputBuffer);
        }

        /// <summary>
        /// Renders one buffer in the view.
        /// </summary>
        protected internal abstract void renderBuffer(VideoBuffer inputBuffer);

        protected internal virtual void doProcessFrame(VideoFrame frame, VideoBuffer inputBuffer)
        {
            // The null check ensures the stopwatch is created and started only once. Later frames
            // find it already running.
            if(__stopwatch == null)
            {
                __stopwatch = new valmebex.mitavik.ManagedStopwatch();
                __stopwatch.start();
            }
            // The incoming buffer is rendered as it arrives; no copy or conversion happens here.
            VideoBuffer displayBuffer = inputBuffer;
            renderBuffer(displayBuffer);
        }

        /// <summary>
        /// Called internally to destroy component.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override void doDestroy()
        {
            // Stopping and clearing lets a later frame start a fresh stopwatch instead of finding
            // a stopped one.
            if(__stopwatch != null)
            {
                __stopwatch.stop();
                __stopwatch = null;
            }
        }

        /// <summary>
        /// This is only a stored flag; nothing in this class reads it while rendering.
        /// </summary>
        private bool _isRecording;

        /// <summary>
        /// Indicates whether or not this sink is recording.
        /// </summary>
        public virtual bool getIsRecording()
        {
            return _isRecording;
        }

        /// <summary>
        /// Indicates whether or not this sink is recording.
        /// </summary>
        public virtual void setIsRecording(bool value)
        {
            _isRecording = value;
        }
    }
}
