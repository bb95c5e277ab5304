namespace valmebex.mitavik
{
    /// <summary>
    /// Defines an object that supports video recording.
    /// </summary>
    public abstract class VideoRecorder : valmebex.mitavik.MediaRecorder
    {
        /// <summary>
        /// Initializes a new instance of the VideoRecorder class.
        /// </summary>
        /// <param name="path">The output path.</param>
        public VideoRecorder(string path)
            : base(path)
        {
        }
    }
}
