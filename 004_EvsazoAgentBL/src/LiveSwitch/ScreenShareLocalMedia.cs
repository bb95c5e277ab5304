/*
 * Builds a video-only local media for screen sharing whose VP8 encoder is tuned from agent
 * settings or from per-session values. The constructor reads defaults from ConfigManagerWindows
 * and replaces them with the session's encoder_params map when present. It then sets the video
 * encoding, calls Initialize and adjusts the VP8 codec settings. The factory overrides supply the
 * parts: a manual capture source or a ScreenSource, a PictureBox view sink, a VP8 encoder and an
 * image converter. Every audio, recorder, VP9 and H.264 factory returns null.
 */
using System.Drawing.Imaging;
using FM.LiveSwitch;
using FM.LiveSwitch.Vp8;
using FM.LiveSwitch.Vpx;
using FM.LiveSwitch.Yuv;
using FM.LiveSwitch.WinForms;
using java.util;
using log4net;

namespace Evsazo.Agent.BL.LiveSwitch
{
    class ScreenShareLocalMedia : RtcLocalMedia<PictureBoxControl>
    {
        private ManualMitaVikScreenCapture _manualMitaVikScreenCapture;
        private static readonly ILog log = LogManager.GetLogger(typeof(ScreenShareLocalMedia));
        /// <summary>
        /// Set once in the constructor from the manualScreenCapture setting, with the constructor
        /// argument as fallback, and read by CreateVideoSource.
        /// </summary>
        public bool ManualScreenCapture { get; }

        /// <summary>
        /// Same as the main constructor with 24 bpp RGB capture, except that manual capture
        /// defaults to true here, while a direct call to the main constructor defaults it to false.
        /// </summary>
        public ScreenShareLocalMedia(bool disableAudio, bool disableVideo,
            AecContext aecContext, HashMap currentSessionProps, bool manualScreenCapture = true) : this(disableAudio,
            disableVideo, aecContext, currentSessionProps, PixelFormat.Format24bppRgb, manualScreenCapture)
        {
        }


        /// <summary>
        /// Frame rate given to the manual capture source; the encoder's frame rate comes from
        /// configuration instead.
        /// </summary>
        public uint Framerate { get; set; } = 8;

        public float Bitrate { get; set; } = 500;

        /// <summary>
        /// Fallback VP8 quality, used when the configured or session quality is -1 or lower.
        /// </summary>
        public float Quality { get; set; } = 0.95f;

        public ScreenShareLocalMedia(bool disableAudio, bool disableVideo,
            AecContext aecContext, HashMap currentSessionProps, PixelFormat capturePixelFormat = PixelFormat.Format24bppRgb, bool manualScreenCapture = false) : base(disableAudio,
            disableVideo, aecContext)
        {


            // The locals are crossed, so remote_framerate ends up as the encoding FrameRate and
            // remote_bitrate as its Bitrate; with no settings, FrameRate is 10 and Bitrate 1024.
            var bitrate = ConfigManagerWindows.Instance.getInt("remote_framerate", 10);
            var framerate = ConfigManagerWindows.Instance.getInt("remote_bitrate", 1024);
            var scale = ConfigManagerWindows.Instance.getFloat("remote_scale", 1f);
            var keyframemaxdistance = ConfigManagerWindows.Instance.getInt("keyframemaxdistance", 40);
            var keyframemindistance = ConfigManagerWindows.Instance.getInt("keyframemindistance", 40);
            // A value of -1 leaves a quantizer at the encoder default, the keyframe mode at Auto
            // and the quality at the Quality property.
            var maxquantizer = ConfigManagerWindows.Instance.getInt("maxquantizer", -1);
            var minquantizer = ConfigManagerWindows.Instance.getInt("minquantizer", -1);
            float quality = ConfigManagerWindows.Instance.getFloat("quality", -1);
            var doloopframes = ConfigManagerWindows.Instance.getBoolean("doloopframes", true);
            var keyframemode = ConfigManagerWindows.Instance.getInt("keyframemode", -1);
            ManualScreenCapture = ConfigManagerWindows.Instance.getBoolean("manualScreenCapture", manualScreenCapture);

            if (currentSessionProps != null)
            {
                // Session values replace every setting above, not only some, and the same crossing
                // applies: the map's remote_framerate feeds FrameRate.
                if (currentSessionProps.containsKey("encoder_params"))
                {
                    // Each key is read as a Java number or boolean box (as JSON gives them). A
                    // missing key gives null and throws, so the map must hold every key.
                    var encoderTuningParams = (HashMap) currentSessionProps.get("encoder_params");
                    if (encoderTuningParams != null)
                    {
                        var newBitrate = ((java.lang.Number) encoderTuningParams.get("remote_framerate")).intValue();
                        bitrate = newBitrate ;
                        var newFramerate = ((java.lang.Number) encoderTuningParams.get("remote_bitrate")).intValue();
                        framerate = newFramerate;
                        var newScale = ((java.lang.Number) encoderTuningParams.get("remote_scale")).floatValue();
                        scale = newScale;
                        var newKeyframemaxdistance = ((java.lang.Number) encoderTuningParams.get("keyframemaxdistance")).intValue();
                        keyframemaxdistance = newKeyframemaxdistance;
                        var newKeyframemindistance = ((java.lang.Number) encoderTuningParams.get("keyframemindistance")).intValue();
                        keyframemindistance = newKeyframemindistance;
                        var newKeyframemode = ((java.lang.Number) encoderTuningParams.get("keyframemode")).intValue();
                        keyframemode = newKeyframemode;
                        var newMinquantizer = ((java.lang.Number) encoderTuningParams.get("minquantizer")).intValue();
                        minquantizer = newMinquantizer;
                        var newMaxquantizer = ((java.lang.Number) encoderTuningParams.get("maxquantizer")).intValue();
                        maxquantizer = newMaxquantizer;
                        var newDoloopframes = ((java.lang.Boolean) encoderTuningParams.get("doloopframes")).booleanValue();
                        var newQuality = ((java.lang.Number) encoderTuningParams.get("quality")).floatValue();
                        quality = newQuality;
                    }
                }
            }

            var vEC = new VideoEncodingConfig[]{
                new VideoEncodingConfig
                {
                    Bitrate = framerate,
                    FrameRate = bitrate,
                    Scale = scale
                }
            };
            // Encodings are set before Initialize; the VP8 codec settings are changed only after
            // it.
            DoSetVideoEncodings(vEC);
            Initialize();

            // The cast requires the encoder to be the FM.LiveSwitch.Vp8.Encoder type that
            // CreateVp8Encoder builds.
            FM.LiveSwitch.Vp8.Encoder vp8Encoder = (FM.LiveSwitch.Vp8.Encoder) Vp8Encoder;
            FM.LiveSwitch.Vpx.EncoderConfig enconderConfig = vp8Encoder.CodecConfig;
            // Auto is the starting mode; only keyframemode 0 switches to Fixed, and 1 or any other
            // value keeps Auto.
            enconderConfig.KeyframeMode = KeyframeMode.Auto;
            
            if (keyframemode != -1)
            {
                if (keyframemode == 0)
                {
                    enconderConfig.KeyframeMode = KeyframeMode.Fixed;
                }
                else if (keyframemode == 1)
                {
                    enconderConfig.KeyframeMode = KeyframeMode.Auto;
                }
            }
            enconderConfig.KeyframeMaxDistance = keyframemaxdistance;
            enconderConfig.KeyframeMinDistance = keyframemindistance;
            if (maxquantizer != -1)
            {
                enconderConfig.MaxQuantizer = maxquantizer;
            }
            if (minquantizer != -1)
            {
                enconderConfig.MinQuantizer = minquantizer;
            }
            // For example, a quality setting of 0.8 replaces the 0.95 default, while -1 keeps
            // 0.95.
            vp8Encoder.Quality = this.Quality;
            if (quality > -1)
            {
                vp8Encoder.Quality = quality;
            }

            // The edits made to the config are passed back to the encoder here.
            vp8Encoder.SetCodecConfig(enconderConfig);
        }

        protected override AudioSource CreateAudioSource(AudioConfig config)
        {
            return null;
        }

        protected override VideoSource CreateVideoSource()
        {
            // Manual capture builds a ManualMitaVikScreenCapture at the Framerate property and
            // keeps it in a field.
            if (this.ManualScreenCapture)
            {
                _manualMitaVikScreenCapture = new ManualMitaVikScreenCapture(Framerate);
                return _manualMitaVikScreenCapture;
            }

            // The input change runs in the continuation of GetInputs and picks the first input
            // listed.
            var videoSource = new ScreenSource(3);
            videoSource.GetInputs()
                .Then(inputs=>
                {
                    videoSource.ChangeInput(inputs[0]);
                });
            return videoSource;
        }

        protected override ViewSink<PictureBoxControl> CreateViewSink()
        {
            var viewSink = new PictureBoxSink() {ViewScale = LayoutScale.Contain};
            return viewSink;
        }

        protected override AudioEncoder CreateOpusEncoder(AudioConfig config)
        {
            return null;
        }

        protected override VideoEncoder CreateVp8Encoder()
        {
            return new FM.LiveSwitch.Vp8.Encoder();
        }

        protected override VideoEncoder CreateVp9Encoder()
        {
            return null;
        }

        protected override VideoEncoder CreateH264Encoder()
        {
            return null;
        }

        protected override VideoPipe CreateImageConverter(VideoFormat outputFormat)
        {
            return new ImageConverter(outputFormat);
        }

        protected override AudioSink CreateAudioRecorder(AudioFormat inputFormat)
        {
            return null;
        }

        protected override VideoSink CreateVideoRecorder(VideoFormat inputFormat)
        {
            return null;
        }

    }
}
