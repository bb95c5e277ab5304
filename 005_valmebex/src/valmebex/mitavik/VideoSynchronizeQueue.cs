using java.util;
using java.io;

namespace valmebex.mitavik
{
    /// <summary>
    /// Binds the generic queue to video types and StreamType.Video. Synchronized frames leave
    /// through raiseFrame.
    /// </summary>
    internal class VideoSynchronizeQueue : valmebex.mitavik.SynchronizeQueue
    {
        /// <summary>
        /// Runs the queue's static setup (nothing beyond the type's initializer).
        /// </summary>
        public static void initializeStatic()
        {
        }

        /// <summary>
        /// Instantiates a new VideoSynchronizeQueue.
        /// </summary>
        /// <param name="raiseFrame">A callback for raising synchronized frames.</param>
        public VideoSynchronizeQueue(IAction1 raiseFrame)
            : base(StreamType.Video, raiseFrame)
        {
        }
    }
}
