using System.ComponentModel;

namespace valmebex.mitavik
{
    /// <summary>
    /// Defines a video sink, a component which represents a terminal point in a pipeline that consumes video buffers.
    /// </summary>
    public abstract class VideoSink : valmebex.mitavik.MediaSink, valmebex.mitavik.IVideoInput
    {
        /// <summary>
        /// Initializes a new instance of the VideoSink class.
        /// </summary>
        public VideoSink()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the VideoSink class.
        /// </summary>
        /// <param name="inputFormat">The input format.</param>
        public VideoSink(valmebex.mitavik.VideoFormat inputFormat)
            : base(inputFormat)
        {
        }

        /// <summary>
        /// Create an output collection for this video sink.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override valmebex.mitavik.GardaRaOutputCollection createOutputCollection(valmebex.mitavik.GardaRaInput input)
        {
            // A new collection is built around the given input on every call. Nothing is cached
            // here, so each input passed in gets its own instance, not one shared by the sink.
            return new valmebex.mitavik.IVideoOutputCollection((valmebex.mitavik.IVideoInput)input);
        }

        valmebex.mitavik.IOutput valmebex.mitavik.IInput.getInput() => base.getInput();
        valmebex.mitavik.IOutput[] valmebex.mitavik.IInput.getInputs() => base.getInputs();
    }
}
