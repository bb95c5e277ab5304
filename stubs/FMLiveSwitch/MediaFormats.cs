// Stand-in for the FM.LiveSwitch .NET SDK: media formats, configs and the plain pipeline elements (they carry their settings; nothing is encoded).
using System;

namespace FM.LiveSwitch
{
    public class AecContext
    {
    }

    public enum LayoutScale { Contain, Cover, Stretch }

    public class AudioConfig
    {
        public AudioConfig(int clockRate, int channelCount)
        {
            ClockRate = clockRate;
            ChannelCount = channelCount;
        }

        public int ClockRate { get; }
        public int ChannelCount { get; }
    }

    public class AudioFormat
    {
        public AudioFormat(string name, int clockRate, int channelCount)
        {
            Name = name;
            ClockRate = clockRate;
            ChannelCount = channelCount;
        }

        public string Name { get; }
        public int ClockRate { get; }
        public int ChannelCount { get; }

        public static AudioFormat Opus => new AudioFormat("OPUS", 48000, 2);
        public static AudioFormat Pcm => new AudioFormat("PCM", 48000, 2);
        public override string ToString() => Name;
    }

    public class VideoFormat
    {
        public VideoFormat(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static VideoFormat Bgr => new VideoFormat("BGR");
        public static VideoFormat I420 => new VideoFormat("I420");
        public static VideoFormat Vp8 => new VideoFormat("VP8");
        public static VideoFormat Vp9 => new VideoFormat("VP9");
        public static VideoFormat H264 => new VideoFormat("H264");
        public override string ToString() => Name;
    }

    public class VideoEncodingConfig
    {
        public int Bitrate { get; set; } = -1;
        public double FrameRate { get; set; } = -1;
        public double Scale { get; set; } = 1;
        public string Rid { get; set; }
    }

    public class DataBuffer
    {
        private DataBuffer(byte[] data, int index, int length)
        {
            Data = data;
            Index = index;
            Length = length;
        }

        public byte[] Data { get; }
        public int Index { get; }
        public int Length { get; }

        public static DataBuffer Wrap(byte[] data) => new DataBuffer(data, 0, data.Length);
        public static DataBuffer Wrap(byte[] data, int index, int length) => new DataBuffer(data, index, length);
    }

    public class VideoBuffer
    {
        public VideoBuffer(int width, int height, DataBuffer dataBuffer, VideoFormat format)
        {
            Width = width;
            Height = height;
            DataBuffer = dataBuffer;
            Format = format;
        }

        public int Width { get; }
        public int Height { get; }
        public int Stride { get; set; }
        public DataBuffer DataBuffer { get; }
        public VideoFormat Format { get; }
    }

    public class VideoFrame
    {
        public VideoFrame(VideoBuffer buffer)
        {
            Buffer = buffer;
            Timestamp = DateTime.UtcNow;
        }

        public VideoBuffer Buffer { get; }
        public DateTime Timestamp { get; }
    }

    public class SourceInput
    {
        public SourceInput(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        public string Name { get; }
    }

    public abstract class AudioSource
    {
    }

    public abstract class AudioSink
    {
    }

    public abstract class AudioEncoder
    {
    }

    public abstract class AudioDecoder
    {
    }

    public abstract class VideoEncoder
    {
        public int TargetBitrate { get; set; } = -1;
    }

    public abstract class VideoDecoder
    {
    }

    public abstract class VideoSink
    {
        public virtual string Label => GetType().Name;
    }

    public abstract class VideoPipe
    {
        protected VideoPipe(VideoFormat inputFormat, VideoFormat outputFormat)
        {
            InputFormat = inputFormat;
            OutputFormat = outputFormat;
        }

        public VideoFormat InputFormat { get; }
        public VideoFormat OutputFormat { get; }
    }

    /// <summary>A sink that shows the video in a view of type TView.</summary>
    public abstract class ViewSink<TView> : VideoSink
    {
        public abstract TView View { get; }
        public LayoutScale ViewScale { get; set; } = LayoutScale.Contain;
    }

    public enum MediaSourceState { New, Starting, Started, Stopping, Stopped }

    /// <summary>A video source: Start/Stop run DoStart/DoStop once per state change; frames go to OnRaiseFrame.</summary>
    public abstract class VideoSource
    {
        private readonly object sync = new object();

        protected VideoSource(VideoFormat outputFormat)
        {
            OutputFormat = outputFormat;
        }

        public VideoFormat OutputFormat { get; }
        public abstract string Label { get; }
        public MediaSourceState State { get; private set; } = MediaSourceState.New;
        public long FrameCount { get; private set; }

        public event Action<VideoFrame> OnRaiseFrame;

        protected abstract Future<object> DoStart();
        protected abstract Future<object> DoStop();

        public Future<object> Start()
        {
            lock (sync)
            {
                if (State == MediaSourceState.Started || State == MediaSourceState.Starting) return Promise<object>.ResolveNow(null);
                State = MediaSourceState.Starting;
            }
            Log.Debug("Media source (" + Label + ") is being started.");
            return DoStart().Then(o => State = MediaSourceState.Started, e => State = MediaSourceState.Stopped);
        }

        public Future<object> Stop()
        {
            lock (sync)
            {
                if (State != MediaSourceState.Started && State != MediaSourceState.Starting) return Promise<object>.ResolveNow(null);
                State = MediaSourceState.Stopping;
            }
            Log.Debug("Media source (" + Label + ") is being stopped.");
            return DoStop().Then(o => State = MediaSourceState.Stopped, e => State = MediaSourceState.Stopped);
        }

        protected void RaiseFrame(VideoFrame frame)
        {
            if (State != MediaSourceState.Started) return;
            FrameCount++;
            OnRaiseFrame?.Invoke(frame);
        }
    }
}
