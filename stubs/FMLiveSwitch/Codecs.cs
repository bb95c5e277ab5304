// Stand-in for the FM.LiveSwitch .NET SDK: the VP8/VP9 codecs, the libvpx encoder config, the YUV converter and the
// Matroska recorders. They hold their settings; no video is coded.
namespace FM.LiveSwitch.Vpx
{
    public enum KeyframeMode { Auto, Fixed }

    public class EncoderConfig
    {
        public KeyframeMode KeyframeMode { get; set; } = KeyframeMode.Auto;
        public int KeyframeMinDistance { get; set; }
        public int KeyframeMaxDistance { get; set; } = 9999;
        public int MinQuantizer { get; set; } = 2;
        public int MaxQuantizer { get; set; } = 56;

        public EncoderConfig Clone() => (EncoderConfig)MemberwiseClone();
    }
}

namespace FM.LiveSwitch.Vp8
{
    public class Encoder : VideoEncoder
    {
        private Vpx.EncoderConfig codecConfig = new Vpx.EncoderConfig();

        /// <summary>A copy: changes take effect through SetCodecConfig.</summary>
        public Vpx.EncoderConfig CodecConfig => codecConfig.Clone();

        public double Quality { get; set; } = 0.5;

        public void SetCodecConfig(Vpx.EncoderConfig config)
        {
            codecConfig = config.Clone();
        }
    }

    public class Decoder : VideoDecoder
    {
    }
}

namespace FM.LiveSwitch.Vp9
{
    public class Encoder : VideoEncoder
    {
    }

    public class Decoder : VideoDecoder
    {
    }
}

namespace FM.LiveSwitch.Yuv
{
    public class ImageConverter : VideoPipe
    {
        public ImageConverter(VideoFormat outputFormat) : base(null, outputFormat)
        {
        }
    }
}

namespace FM.LiveSwitch.Matroska
{
    public class AudioSink : FM.LiveSwitch.AudioSink
    {
        public AudioSink(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public class VideoSink : FM.LiveSwitch.VideoSink
    {
        public VideoSink(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
