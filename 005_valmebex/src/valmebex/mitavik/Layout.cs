/*
 * Holds one local frame, an array of remote frames, and an overall width, height and origin. The
 * constructor and the setters swap a null frame for a zero-sized frame and a null array for an
 * empty array. As a result, the frame getters never return null. The swap methods move rectangles
 * between frame objects in place, and getAllFrames gathers every frame into a new array with the
 * local frame first.
 */
using System;

namespace valmebex.mitavik
{
    public class Layout : java.lang.Object
    {
        private LayoutFrame _localFrame;
        private LayoutFrame[] _remoteFrames;
        private int _height;
        private LayoutOrigin _origin;
        private int _width;

        public Layout()
        {
            // Starts with the same zero-sized frame and empty array that the setters store when
            // given null.
            _localFrame = new LayoutFrame(0, 0, 0, 0);
            _remoteFrames = new LayoutFrame[0];
        }

        public virtual LayoutFrame getLocalFrame()
        {
            return _localFrame;
        }

        public virtual LayoutFrame[] getRemoteFrames()
        {
            // Returns the stored array itself, not a copy, so writing to its elements changes this
            // layout.
            return _remoteFrames;
        }

        /// <summary>
        /// Only x, y, width and height are exchanged through temporaries. The two objects, and each
        /// one's view id, stay where they are, so each object ends up with the other's rectangle.
        /// </summary>
        public virtual void swapFrames(LayoutFrame frame1, LayoutFrame frame2)
        {
            int x = frame1.getX();
            int y = frame1.getY();
            int width = frame1.getWidth();
            int height = frame1.getHeight();
            frame1.setX(frame2.getX());
            frame1.setY(frame2.getY());
            frame1.setWidth(frame2.getWidth());
            frame1.setHeight(frame2.getHeight());
            frame2.setX(x);
            frame2.setY(y);
            frame2.setWidth(width);
            frame2.setHeight(height);
        }

        public virtual LayoutFrame[] getAllFrames()
        {
            // Builds a fresh array on each call. With 3 remote frames the result has length 4,
            // with the local frame at index 0 and the remote frames in order after it.
            java.util.ArrayList frames = new java.util.ArrayList();
            frames.add(getLocalFrame());
            ArrayListExtensions.addRange(frames, getRemoteFrames());
            return (LayoutFrame[])frames.toArray(new LayoutFrame[0]);
        }

        public virtual int getHeight()
        {
            return _height;
        }

        public virtual LayoutOrigin getOrigin()
        {
            return _origin;
        }

        public virtual int getWidth()
        {
            return _width;
        }

        public virtual void setHeight(int value)
        {
            _height = value;
        }

        public virtual void setLocalFrame(LayoutFrame value)
        {
            if (value == null)
            {
                _localFrame = new LayoutFrame(0, 0, 0, 0);
            }
            else
            {
                _localFrame = value;
            }
        }

        public virtual void setOrigin(LayoutOrigin value)
        {
            _origin = value;
        }

        public virtual void setRemoteFrames(LayoutFrame[] value)
        {
            if (value == null)
            {
                _remoteFrames = new LayoutFrame[0];
            }
            else
            {
                _remoteFrames = value;
            }
        }

        public virtual void setWidth(int value)
        {
            _width = value;
        }

        public virtual void swapLocalFrame(int remoteFrameIndex)
        {
            LayoutFrame localFrame = getLocalFrame();
            LayoutFrame[] remoteFrames = getRemoteFrames();
            // Does nothing when the index is not below the remote frame count. For example, with 2
            // remote frames, index 2 is ignored.
            if (localFrame != null && remoteFrameIndex < ArrayExtensions.getLength(remoteFrames))
            {
                swapFrames(localFrame, remoteFrames[remoteFrameIndex]);
            }
        }

        public virtual void swapRemoteFrames(int remoteFrameIndex1, int remoteFrameIndex2)
        {
            LayoutFrame[] remoteFrames = getRemoteFrames();
            // Both indices must be below the remote frame count, or nothing happens. Passing the
            // same index twice leaves that frame unchanged.
            if (remoteFrameIndex1 < ArrayExtensions.getLength(remoteFrames) && remoteFrameIndex2 < ArrayExtensions.getLength(remoteFrames))
            {
                swapFrames(remoteFrames[remoteFrameIndex1], remoteFrames[remoteFrameIndex2]);
            }
        }
    }
}
