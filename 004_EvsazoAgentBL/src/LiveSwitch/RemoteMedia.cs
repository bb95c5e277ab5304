using System;
using FM.LiveSwitch;
using FM.LiveSwitch.WinForms;

namespace Evsazo.Agent.BL.LiveSwitch
{
    public class RemoteMedia : RtcRemoteMedia<PictureBoxControl>
    {
        private bool enableSoftwareH264;

        /// <summary>
        /// The field is set before Initialize so factory overrides called from it can read the
        /// value.
        /// </summary>
        public RemoteMedia(bool disableAudio, bool disableVideo, bool enableSoftwareH264) : base(disableAudio, disableVideo)
        {
            this.enableSoftwareH264 = enableSoftwareH264;
            Initialize();
        }

        public RemoteMedia(bool disableAudio, bool disableVideo, AecContext aecContext, bool enableSoftwareH264)
            : base(disableAudio, disableVideo, aecContext)
        {
            this.enableSoftwareH264 = enableSoftwareH264;
            Initialize();
        }

        protected override AudioSink CreateAudioSink(AudioConfig config)
        {
            // No audio sink is created, so remote audio is not played.
            return null;

        }

        protected override ViewSink<PictureBoxControl> CreateViewSink()
        {
            var viewSink = new PictureBoxSink();
            // Contain scales the remote screen to fit the picture box without cropping.
            viewSink.ViewScale = LayoutScale.Contain;
            return viewSink;
        }

        protected override AudioDecoder CreateOpusDecoder(AudioConfig config)
        {
            return null;
        }

        protected override VideoDecoder CreateVp8Decoder()
        {
            return new FM.LiveSwitch.Vp8.Decoder();
        }

        protected override VideoDecoder CreateVp9Decoder()
        {
            return new FM.LiveSwitch.Vp9.Decoder();
        }

        /// <summary>
        /// Only VP8 and VP9 decoders are provided.
        /// </summary>
        protected override VideoDecoder CreateH264Decoder()
        {
            return null;
        }

        protected override VideoPipe CreateImageConverter(VideoFormat outputFormat)
        {
            return new FM.LiveSwitch.Yuv.ImageConverter(outputFormat);
        }

        protected override AudioSink CreateAudioRecorder(AudioFormat inputFormat)
        {
            // The file name is the media Id plus the lower-cased format name, for example
            // "<Id>-local-audio-opus.mkv".
            return new FM.LiveSwitch.Matroska.AudioSink(Id + "-local-audio-" + inputFormat.Name.ToLower() + ".mkv");
        }

        protected override VideoSink CreateVideoRecorder(VideoFormat inputFormat)
        {
            return new FM.LiveSwitch.Matroska.VideoSink(Id + "-local-video-" + inputFormat.Name.ToLower() + ".mkv");
        }
    }
}
