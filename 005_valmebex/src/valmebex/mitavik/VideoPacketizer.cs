/*
 * Base for video pipes that packetize frames. It works on copies of the input and output formats,
 * marking the input copy as not packetized and the output copy as packetized. Each frame given to
 * processFrame is counted in an AtomicLong, and the count is written into the output stats each
 * time they are processed. The diagnostic timer is turned off for packetizers.
 */
using System.ComponentModel;
using System.Dynamic;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik
{
    public abstract partial class VideoPacketizer : VideoPipe
    {
		internal AtomicLong __framesSent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long getFramesSent()
        {
            return __framesSent.getValue();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static VideoFormat cloneFormat(VideoFormat format, bool isPacketized)
        {
            // The clone lets the packetized flag be set without changing the caller's format
            // object, which may be shared by other elements.
            VideoFormat videoFormat = format.clone();
            videoFormat.setIsPacketized(isPacketized);
            return videoFormat;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoPacketizer(VideoFormat format) : this(format, format)
        {
        }
        /// <summary>
        /// A null format stays null on either side. When the single-format constructor passes one
        /// format for both sides, the result is two separate copies with opposite flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoPacketizer(VideoFormat inputFormat, VideoFormat outputFormat) : base(inputFormat != null ? VideoPacketizer.cloneFormat(inputFormat, false) : inputFormat, outputFormat != null ? VideoPacketizer.cloneFormat(outputFormat, true) : null)
        {
            __framesSent = new AtomicLong();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool processFrame(VideoFrame frame)
        {
            // The counter goes up before the base sees the frame, so a frame the base rejects is
            // still counted as sent.
            __framesSent.increment();
            return base.processFrame(frame);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doProcessStatsFromOutput(MediaTrackStats stats)
        {
            base.doProcessStatsFromOutput(stats);
            stats.setFramesSent(getFramesSent());
        }
        protected internal override bool getAllowDiagnosticTimer()
        {
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoPacketizer(IVideoOutput input) : this((VideoFormat)input.getOutputFormat())
        {
            // The input's output format must be a VideoFormat, or the cast in the chained
            // constructor fails. The input is attached only after both formats are in place.
            base.addInput(input);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool processFrame(MediaFrame mf)
        {
            return processFrame((VideoFrame)mf);
        }
    }
}
