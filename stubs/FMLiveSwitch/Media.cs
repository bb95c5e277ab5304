// Stand-in for the FM.LiveSwitch .NET SDK: local and remote media. Initialize() builds the pipeline from the
// subclass's factories (as the SDK does); starting local media starts its video source.
using System;

namespace FM.LiveSwitch
{
    public enum LocalMediaState { New, Starting, Started, Stopping, Stopped, Destroyed }

    public abstract class LocalMedia
    {
        public string Id { get; } = Guid.NewGuid().ToString("N");
        public LocalMediaState State { get; protected set; } = LocalMediaState.New;
        public VideoSource VideoSource { get; protected set; }
        public AudioSource AudioSource { get; protected set; }

        public Future<LocalMedia> Start()
        {
            var promise = new Promise<LocalMedia>();
            if (State == LocalMediaState.Destroyed)
            {
                promise.Reject(new InvalidOperationException("Local media is destroyed."));
                return promise;
            }
            State = LocalMediaState.Starting;
            if (VideoSource == null)
            {
                State = LocalMediaState.Started;
                promise.Resolve(this);
                return promise;
            }
            VideoSource.Start().Then(o =>
            {
                State = LocalMediaState.Started;
                promise.Resolve(this);
            }, e =>
            {
                State = LocalMediaState.Stopped;
                promise.Reject(e);
            });
            return promise;
        }

        public Future<LocalMedia> Stop()
        {
            var promise = new Promise<LocalMedia>();
            State = LocalMediaState.Stopping;
            if (VideoSource == null)
            {
                State = LocalMediaState.Stopped;
                promise.Resolve(this);
                return promise;
            }
            VideoSource.Stop().Then(o =>
            {
                State = LocalMediaState.Stopped;
                promise.Resolve(this);
            }, e => promise.Reject(e));
            return promise;
        }

        public void Destroy()
        {
            State = LocalMediaState.Destroyed;
            VideoSource = null;
            AudioSource = null;
        }
    }

    public abstract class RtcLocalMedia<TView> : LocalMedia
    {
        private readonly bool disableAudio;
        private readonly bool disableVideo;

        protected RtcLocalMedia(bool disableAudio, bool disableVideo, AecContext aecContext)
        {
            this.disableAudio = disableAudio;
            this.disableVideo = disableVideo;
            AecContext = aecContext;
        }

        public AecContext AecContext { get; }
        public VideoEncoder Vp8Encoder { get; private set; }
        public VideoEncoder Vp9Encoder { get; private set; }
        public VideoEncoder H264Encoder { get; private set; }
        public AudioEncoder OpusEncoder { get; private set; }
        public VideoPipe ImageConverter { get; private set; }
        public ViewSink<TView> ViewSink { get; private set; }
        public TView View => ViewSink == null ? default(TView) : ViewSink.View;
        public VideoEncodingConfig[] VideoEncodings { get; private set; } = new VideoEncodingConfig[0];

        protected void DoSetVideoEncodings(VideoEncodingConfig[] encodings)
        {
            VideoEncodings = encodings ?? new VideoEncodingConfig[0];
        }

        protected void Initialize()
        {
            if (!disableAudio)
            {
                var config = new AudioConfig(48000, 2);
                AudioSource = CreateAudioSource(config);
                OpusEncoder = CreateOpusEncoder(config);
            }
            if (!disableVideo)
            {
                VideoSource = CreateVideoSource();
                ViewSink = CreateViewSink();
                ImageConverter = CreateImageConverter(VideoFormat.I420);
                Vp8Encoder = CreateVp8Encoder();
                Vp9Encoder = CreateVp9Encoder();
                H264Encoder = CreateH264Encoder();
                if (VideoEncodings.Length > 0)
                {
                    foreach (var encoder in new[] { Vp8Encoder, Vp9Encoder, H264Encoder })
                        if (encoder != null) encoder.TargetBitrate = VideoEncodings[0].Bitrate;
                }
            }
        }

        protected abstract AudioSource CreateAudioSource(AudioConfig config);
        protected abstract VideoSource CreateVideoSource();
        protected abstract ViewSink<TView> CreateViewSink();
        protected abstract AudioEncoder CreateOpusEncoder(AudioConfig config);
        protected abstract VideoEncoder CreateVp8Encoder();
        protected abstract VideoEncoder CreateVp9Encoder();
        protected abstract VideoEncoder CreateH264Encoder();
        protected abstract VideoPipe CreateImageConverter(VideoFormat outputFormat);
        protected abstract AudioSink CreateAudioRecorder(AudioFormat inputFormat);
        protected abstract VideoSink CreateVideoRecorder(VideoFormat inputFormat);
    }

    public abstract class RemoteMedia
    {
        public string Id { get; } = Guid.NewGuid().ToString("N");
    }

    public abstract class RtcRemoteMedia<TView> : RemoteMedia
    {
        private readonly bool disableAudio;
        private readonly bool disableVideo;

        protected RtcRemoteMedia(bool disableAudio, bool disableVideo) : this(disableAudio, disableVideo, null)
        {
        }

        protected RtcRemoteMedia(bool disableAudio, bool disableVideo, AecContext aecContext)
        {
            this.disableAudio = disableAudio;
            this.disableVideo = disableVideo;
            AecContext = aecContext;
        }

        public AecContext AecContext { get; }
        public AudioSink AudioSink { get; private set; }
        public AudioDecoder OpusDecoder { get; private set; }
        public VideoDecoder Vp8Decoder { get; private set; }
        public VideoDecoder Vp9Decoder { get; private set; }
        public VideoDecoder H264Decoder { get; private set; }
        public VideoPipe ImageConverter { get; private set; }
        public ViewSink<TView> ViewSink { get; private set; }
        public TView View => ViewSink == null ? default(TView) : ViewSink.View;

        protected void Initialize()
        {
            if (!disableAudio)
            {
                var config = new AudioConfig(48000, 2);
                AudioSink = CreateAudioSink(config);
                OpusDecoder = CreateOpusDecoder(config);
            }
            if (!disableVideo)
            {
                ViewSink = CreateViewSink();
                Vp8Decoder = CreateVp8Decoder();
                Vp9Decoder = CreateVp9Decoder();
                H264Decoder = CreateH264Decoder();
                ImageConverter = CreateImageConverter(VideoFormat.Bgr);
            }
        }

        protected abstract AudioSink CreateAudioSink(AudioConfig config);
        protected abstract ViewSink<TView> CreateViewSink();
        protected abstract AudioDecoder CreateOpusDecoder(AudioConfig config);
        protected abstract VideoDecoder CreateVp8Decoder();
        protected abstract VideoDecoder CreateVp9Decoder();
        protected abstract VideoDecoder CreateH264Decoder();
        protected abstract VideoPipe CreateImageConverter(VideoFormat outputFormat);
        protected abstract AudioSink CreateAudioRecorder(AudioFormat inputFormat);
        protected abstract VideoSink CreateVideoRecorder(VideoFormat inputFormat);
    }

    public class AudioStream
    {
        public AudioStream(LocalMedia localMedia, RemoteMedia remoteMedia)
        {
            LocalMedia = localMedia;
            RemoteMedia = remoteMedia;
        }

        public LocalMedia LocalMedia { get; }
        public RemoteMedia RemoteMedia { get; }
    }

    public class VideoStream
    {
        public VideoStream(LocalMedia localMedia, RemoteMedia remoteMedia)
        {
            LocalMedia = localMedia;
            RemoteMedia = remoteMedia;
        }

        public LocalMedia LocalMedia { get; }
        public RemoteMedia RemoteMedia { get; }
    }

    public class DataStream
    {
    }
}
