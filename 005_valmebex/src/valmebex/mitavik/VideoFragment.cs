using java.io;
using java.util;

namespace valmebex.mitavik
{
    /// <summary>
    /// Represents a segment of a video frame.
    /// </summary>
    public class VideoFragment
    {
        private valmebex.mitavik.DataBuffer _buffer;
        /// <summary>
        /// The first and last flags are independent of each other and of the buffer. Nothing here
        /// keeps them consistent, so whoever splits a frame must set them.
        /// </summary>
        private bool _first;
        private bool _last;

        /// <summary>
        /// Destroys this instance.
        /// </summary>
        public virtual void destroy()
        {
        }

        /// <summary>
        /// Indicates whether this is the first fragment in a frame.
        /// </summary>
        public virtual bool getFirst()
        {
            return _first;
        }

        /// <summary>
        /// Indicates whether this is the first fragment in a frame.
        /// </summary>
        public virtual void setFirst(bool value)
        {
            _first = value;
        }

        /// <summary>
        /// Indicates whether this is the last fragment in a frame.
        /// </summary>
        public virtual bool getLast()
        {
            return _last;
        }

        /// <summary>
        /// Indicates whether this is the last fragment in a frame.
        /// </summary>
        public virtual void setLast(bool value)
        {
            _last = value;
        }

        /// <summary>
        /// Gets the byte buffer for this video fragment.
        /// </summary>
        public virtual valmebex.mitavik.DataBuffer getBuffer()
        {
            // Returns the stored reference itself, so changes to the buffer's contents are seen by
            // every holder of this fragment.
            return _buffer;
        }

        /// <summary>
        /// Sets the byte buffer for this video fragment.
        /// </summary>
        public virtual void setBuffer(valmebex.mitavik.DataBuffer value)
        {
            // Stored as given, null included. destroy does nothing with it here.
            _buffer = value;
        }
    }
}
