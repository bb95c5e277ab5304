/*
 * Fixes the stream type of the generic RTP transport to audio or to video; all other settings
 * (lock object, NACK, RED/FEC and jitter configuration, the automatic-report flag) pass straight
 * to the base constructor. Each subclass overrides createFormatArray so that arrays the base
 * allocates hold its own frame type. Each static constructor runs RtpTransport.ensureInitialized,
 * so base static setup is done before the subclass is used.
 */
namespace valmebex.mitavik
{
    using System.Runtime.CompilerServices;
    
    using IKVM.Attributes;

    [Signature("Lfm/mitavik/RtpTransport<Lfm/mitavik/AudioFrame;Lfm/mitavik/AudioBuffer;Lfm/mitavik/AudioBufferCollection;Lfm/mitavik/AudioFormat;Lfm/mitavik/AudioFormatCollection;>;")]
    internal class RtpAudioTransport : RtpTransport
    {
        public RtpAudioTransport(object lockObject, NackConfig nackConfig, RedFecConfig redFecConfig, JitterConfig jitterConfig, bool disableAutomaticReports)
            : base(lockObject, StreamType.Audio, nackConfig, redFecConfig, jitterConfig, disableAutomaticReports)
        {
        }

        [LineNumberTable(5)]
        public override MediaFrame[] createFormatArray(int size)
        {
            // The array's runtime element type is AudioFrame, so storing any other MediaFrame in
            // it throws ArrayTypeMismatchException.
            return new AudioFrame[size];
        }

        /// <summary>
        /// Has an empty body; calling it makes the runtime run the static constructor below if it
        /// has not run yet.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ensureClassInitialized()
        {
        }

        [HideFromJava]
        static RtpAudioTransport()
        {
            RtpTransport.ensureInitialized();
        }
    }

    [Signature("Lfm/mitavik/RtpTransport<Lfm/mitavik/VideoFrame;Lfm/mitavik/VideoBuffer;Lfm/mitavik/VideoBufferCollection;Lfm/mitavik/VideoFormat;Lfm/mitavik/VideoFormatCollection;>;")]
    internal class RtpVideoTransport : RtpTransport
    {
        public RtpVideoTransport(object lockObject, NackConfig nackConfig, RedFecConfig redFecConfig, JitterConfig jitterConfig, bool disableAutomaticReports)
            : base(lockObject, StreamType.Video, nackConfig, redFecConfig, jitterConfig, disableAutomaticReports)
        {
        }

        [LineNumberTable(5)]
        public override MediaFrame[] createFormatArray(int size)
        {
            // The array's runtime element type is VideoFrame, so storing any other MediaFrame in
            // it throws ArrayTypeMismatchException.
            return new VideoFrame[size];
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ensureClassInitialized()
        {
        }

        [HideFromJava]
        static RtpVideoTransport()
        {
            RtpTransport.ensureInitialized();
        }
    }
}
