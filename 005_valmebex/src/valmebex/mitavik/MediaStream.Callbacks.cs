/*
 * Each nested class adapts one MediaStream into an IAction1 that forwards a frame, or an array of
 * control frames, to a list of callbacks it fetches from that stream through a static getter.
 * Every invoke copies that list into a new ArrayList before looping, so a callback added or
 * removed while dispatch is running only affects later calls. Callbacks run one after another on
 * the calling thread, in list order. Nothing is caught, so an exception from one callback stops
 * the callbacks after it and reaches the caller.
 */
using java.util;

namespace valmebex.mitavik
{
    /// <summary>
    /// A media stream.
    /// </summary>
    public abstract partial class MediaStream : MediaStreamBase, GardaRaOutput, IOutput, IElement, GardaRaElement, GardaRaInput, IInput, ISynchronizableStream
    {
        #region Callbacks

        /// <summary>
        /// Forwards control frames to the ProcessControlFrames delegates.
        /// </summary>
        internal class ProcessControlFramesCallback : IAction1
        {
            /// <summary>
            /// Set once by the constructor; each invoke reads the stream's callback list through
            /// it.
            /// </summary>
            internal MediaStream _stream;

            /// <summary>
            /// The stream is stored as given, with no null check; a null stream is passed to the
            /// static getter on each invoke.
            /// </summary>
            internal ProcessControlFramesCallback(MediaStream stream)
            {
                _stream = stream;
            }

            /// <summary>
            /// The list is fetched on every call rather than cached, so callbacks registered after
            /// construction are still reached.
            /// </summary>
            public virtual void invoke(MediaControlFrame[] frames)
            {
                // Iterating over a copy keeps a callback that changes the stream's list from
                // disturbing this loop.
                Iterator iterator = new ArrayList(MediaStream.getProcessControlFramesCallbacks(_stream)).iterator();
                while (iterator.hasNext())
                {
                    IAction1 callback = (IAction1)iterator.next();
                    // Every callback gets the same array object, so a change one callback makes to
                    // its elements is visible to the callbacks that run after it.
                    callback.invoke(frames);
                }
            }

            public virtual void invoke(object obj)
            {
                // A null argument passes through the cast and is forwarded as null; any other type
                // fails the cast before any callback runs.
                invoke((MediaControlFrame[])obj);
            }
        }

        /// <summary>
        /// Forwards a frame to the ProcessedFrame delegates.
        /// </summary>
        internal class ProcessedFrameCallback : IAction1
        {
            internal MediaStream _stream;

            internal ProcessedFrameCallback(MediaStream stream)
            {
                _stream = stream;
            }

            public virtual void invoke(MediaFrame frame)
            {
                // Reads the ProcessedFrame list, which is separate from the ProcessFrame list used
                // by ProcessFrameCallback.
                Iterator iterator = new ArrayList(MediaStream.getProcessedFrameCallbacks(_stream)).iterator();
                while (iterator.hasNext())
                {
                    IAction1 callback = (IAction1)iterator.next();
                    callback.invoke(frame);
                }
            }

            /// <summary>
            /// Lets the stream hold this adapter as a plain IAction1; the typed overload does the
            /// dispatch.
            /// </summary>
            public virtual void invoke(object obj)
            {
                invoke((MediaFrame)obj);
            }
        }

        /// <summary>
        /// Forwards a frame to the ProcessFrame delegates.
        /// </summary>
        internal class ProcessFrameCallback : IAction1
        {
            internal MediaStream _stream;

            internal ProcessFrameCallback(MediaStream stream)
            {
                _stream = stream;
            }

            public virtual void invoke(MediaFrame frame)
            {
                // If the list is empty the loop does not run and the frame is dropped without
                // error.
                Iterator iterator = new ArrayList(MediaStream.getProcessFrameCallbacks(_stream)).iterator();
                while (iterator.hasNext())
                {
                    IAction1 callback = (IAction1)iterator.next();
                    callback.invoke(frame);
                }
            }

            public virtual void invoke(object obj)
            {
                // The cast targets MediaFrame, so passing a control-frame array here fails.
                invoke((MediaFrame)obj);
            }
        }

        /// <summary>
        /// Forwards control frames to the RaiseControlFrames delegates.
        /// </summary>
        internal class RaiseControlFramesCallback : IAction1
        {
            internal MediaStream _stream;

            internal RaiseControlFramesCallback(MediaStream stream)
            {
                _stream = stream;
            }

            public virtual void invoke(MediaControlFrame[] frames)
            {
                // Same snapshot-then-loop pattern as ProcessControlFramesCallback, but over the
                // RaiseControlFrames list.
                Iterator iterator = new ArrayList(MediaStream.getRaiseControlFramesCallbacks(_stream)).iterator();
                while (iterator.hasNext())
                {
                    IAction1 callback = (IAction1)iterator.next();
                    callback.invoke(frames);
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((MediaControlFrame[])obj);
            }
        }

        /// <summary>
        /// Forwards a frame to the RaisedFrame delegates.
        /// </summary>
        internal class RaisedFrameCallback : IAction1
        {
            internal MediaStream _stream;

            internal RaisedFrameCallback(MediaStream stream)
            {
                _stream = stream;
            }

            public virtual void invoke(MediaFrame frame)
            {
                // Reads the RaisedFrame list, which is distinct from the RaiseFrame list used by
                // RaiseFrameCallback.
                Iterator iterator = new ArrayList(MediaStream.getRaisedFrameCallbacks(_stream)).iterator();
                while (iterator.hasNext())
                {
                    IAction1 callback = (IAction1)iterator.next();
                    callback.invoke(frame);
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((MediaFrame)obj);
            }
        }

        /// <summary>
        /// Forwards a frame to the RaiseFrame delegates.
        /// </summary>
        internal class RaiseFrameCallback : IAction1
        {
            internal MediaStream _stream;

            internal RaiseFrameCallback(MediaStream stream)
            {
                _stream = stream;
            }

            public virtual void invoke(MediaFrame frame)
            {
                // A callback that throws leaves the remaining RaiseFrame callbacks uncalled for
                // this frame.
                Iterator iterator = new ArrayList(MediaStream.getRaiseFrameCallbacks(_stream)).iterator();
                while (iterator.hasNext())
                {
                    IAction1 callback = (IAction1)iterator.next();
                    callback.invoke(frame);
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((MediaFrame)obj);
            }
        }

        /// <summary>
        /// Forwards a frame to the ReceiveFrame delegates.
        /// </summary>
        internal class ReceiveFrameCallback : IAction1
        {
            internal MediaStream _stream;

            internal ReceiveFrameCallback(MediaStream stream)
            {
                _stream = stream;
            }

            public virtual void invoke(MediaFrame frame)
            {
                // Fetches the ReceiveFrame list from the bound stream at call time.
                Iterator iterator = new ArrayList(MediaStream.getReceiveFrameCallbacks(_stream)).iterator();
                while (iterator.hasNext())
                {
                    IAction1 callback = (IAction1)iterator.next();
                    callback.invoke(frame);
                }
            }

            public virtual void invoke(object obj)
            {
                // Forwards to the typed overload, which holds the dispatch loop.
                invoke((MediaFrame)obj);
            }
        }

        #endregion
    }
}
