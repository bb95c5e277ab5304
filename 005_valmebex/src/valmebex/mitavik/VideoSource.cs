/*
 * Base for video producers. Before each frame is passed on, it counts the frame and fills in
 * whichever timestamp is missing: the media timestamp in clock-rate units, or the system timestamp
 * in stopwatch ticks. The first frame that needs a conversion fixes the shared base, and later
 * conversions measure from it, so frames share one timeline. The frame count and base time feed
 * getAverageFrameRate. The distance helpers score frame rates and sizes against target values.
 */
using System.ComponentModel;
using System.Dynamic;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik
{
    [IKVM.Attributes.Implements(new string[] {
        "fm.mitavik.IVideoOutput",
        "fm.mitavik.GardaRaOutput",
        "fm.mitavik.IOutput",
        "fm.mitavik.IVideoElement",
        "fm.mitavik.GardaRaElement",
        "fm.mitavik.IElement"})]
    public abstract partial class VideoSource : MediaSource, IVideoOutput, GardaRaOutput, IOutput, IElement, GardaRaElement, IVideoElement
    {
		// A value of -1 means not yet set. raiseFrame sets these on first need, and nothing here
		// resets them.
		internal long __baseSystemTimestamp;
		internal long __baseTimestamp;
		internal long _frameCount;

        public virtual long getFrameCount()
        {
            return _frameCount;
        }
        private void setFrameCount(long value)
        {
            _frameCount = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void raiseFrame(VideoFrame frame)
        {
            setFrameCount(getFrameCount() + 1L);
            // Only a media timestamp is present. The base pair is taken from the current stopwatch
            // time and this frame's timestamp, and the system time is derived from the distance to
            // that base at the output clock rate.
            if (frame.getTimestamp() != -1L && frame.getSystemTimestamp() == -1L)
            {
                if (__baseSystemTimestamp == -1L)
                {
                    __baseSystemTimestamp = ManagedStopwatch.getTimestamp();
                    __baseTimestamp = frame.getTimestamp();
                }
                frame.setSystemTimestamp(MediaFrame.calculateSystemTimestamp(__baseSystemTimestamp, frame.getTimestamp(), base.getOutputFormat().getClockRate(), __baseTimestamp));
            }
            // Only a system timestamp is present. The base becomes this system time if it is
            // unset, and __baseTimestamp is not set in this path. A frame that already has both
            // stamps skips all three cases.
            if (frame.getSystemTimestamp() != -1L && frame.getTimestamp() == -1L)
            {
                if (__baseSystemTimestamp == -1L)
                {
                    __baseSystemTimestamp = frame.getSystemTimestamp();
                }
                frame.setTimestamp(MediaFrame.calculateTimestamp(__baseSystemTimestamp, frame.getSystemTimestamp(), base.getOutputFormat().getClockRate()));
            }
            // Neither stamp is present, so both come from a single stopwatch reading. Each case
            // fills the missing stamp, so at most one case applies to any frame.
            if (frame.getTimestamp() == -1L && frame.getSystemTimestamp() == -1L)
            {
                long timestamp = ManagedStopwatch.getTimestamp();
                if (__baseSystemTimestamp == -1L)
                {
                    __baseSystemTimestamp = timestamp;
                }
                frame.setSystemTimestamp(timestamp);
                frame.setTimestamp(MediaFrame.calculateTimestamp(__baseSystemTimestamp, timestamp, base.getOutputFormat().getClockRate()));
            }
            base.raiseFrame(frame);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual IVideoInputCollection createInputCollection(IVideoOutput output)
        {
            return new IVideoInputCollection(output);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getAverageFrameRate()
        {
            // Returns 0 when there are no frames or no base time yet, and -1 until one second of
            // ticks has passed since the base. Multiplying before dividing keeps integer
            // precision. For example, 300 frames over 10 seconds gives 300·T/(10·T) = 30.
            if (getFrameCount() == 0L)
            {
                return 0;
            }
            if (__baseSystemTimestamp == -1L)
            {
                return 0;
            }
            long elapsed = ManagedStopwatch.getTimestamp() - __baseSystemTimestamp;
            if (elapsed < Constants.getTicksPerSecond())
            {
                return -1;
            }
            long scaledFrameCount = getFrameCount() * Constants.getTicksPerSecond();
            return (int)(scaledFrameCount / elapsed);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getFrameRateDistance(int frameRate1, int frameRate2)
        {
            // A non-positive frameRate2 means no target and gives -1. Otherwise the result is the
            // absolute difference, so 30 against 25 gives 5.
            if (frameRate2 > 0)
            {
                return MathAssistant.abs(frameRate2 - frameRate1);
            }
            return -1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getSizeDistance(int width1, int height1, int width2, int height2)
        {
            // When both target dimensions are positive, the result is the sum of the absolute
            // differences: 1280x720 against 640x480 gives 640+240 = 880. A non-positive width2
            // counts only the height difference, even when height2 is also non-positive. A
            // non-positive height2 alone counts only the width difference.
            if (width2 > 0 && height2 > 0)
            {
                return MathAssistant.abs(width2 - width1) + MathAssistant.abs(height2 - height1);
            }
            if (width2 <= 0)
            {
                return MathAssistant.abs(height2 - height1);
            }
            if (height2 <= 0)
            {
                return MathAssistant.abs(width2 - width1);
            }
            return -1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoSource(VideoFormat outputFormat) : base(outputFormat)
        {
            this.__baseSystemTimestamp = -1L;
            this.__baseTimestamp = -1L;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override void raiseFrame(MediaFrame mf)
        {
            raiseFrame((VideoFrame)mf);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override GardaRaInputCollection createInputCollection(GardaRaOutput imo)
        {
            return createInputCollection((IVideoOutput)imo);
        }
        IInput IOutput.getOutput()
        {
            return __nee07185859e25bb90ec94c7f();
        }
        IInput[] IOutput.getOutputs()
        {
            return __n9eb9a8aa9991e2dd4872d08a();
        }
    }
}
