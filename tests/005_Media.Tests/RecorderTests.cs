using System;
using System.IO;
using System.Linq;
using valmebex.mitavik;
using Xunit;

namespace Media.Tests
{
    public sealed class TempDir : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "media-" + System.Guid.NewGuid().ToString("N"));

        public TempDir() => Directory.CreateDirectory(Path);

        public void Dispose() => Directory.Delete(Path, true);
    }

    public class RecorderTests
    {
        [Fact]
        public void WaveRecorderWritesAHeaderAndTheSamplesNextToAnExistingFile()
        {
            using (var dir = new TempDir())
            {
                string path = Path.Combine(dir.Path, "call.wav");
                File.WriteAllText(path, "x");
                var format = new valmebex.mitavik.pcmu.Format();
                byte[] samples = Enumerable.Range(0, 160).Select(i => (byte)valmebex.mitavik.pcmu.Codec.compress((short)(8000 * Math.Sin(i / 4.0)) & 0xFFFF)).ToArray();

                var recorder = new valmebex.mitavik.wave.AudioRecorder(path, format);
                recorder.open();
                Assert.True(recorder.write(new AudioBuffer(DataBuffer.wrap(samples), format), 0));
                Assert.True(recorder.write(new AudioBuffer(DataBuffer.wrap(samples), format), 160));
                recorder.close();

                Assert.Equal("x", File.ReadAllText(path)); // open never overwrites: the recording goes to call-1.wav
                byte[] wav = File.ReadAllBytes(Path.Combine(dir.Path, "call-1.wav"));
                Assert.Equal(44 + 320, wav.Length);
                Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
                Assert.Equal(36 + 320, BitConverter.ToInt32(wav, 4));
                Assert.Equal("WAVEfmt ", System.Text.Encoding.ASCII.GetString(wav, 8, 8));
                Assert.Equal(7, BitConverter.ToInt16(wav, 20));    // µ-law
                Assert.Equal(1, BitConverter.ToInt16(wav, 22));    // channels
                Assert.Equal(8000, BitConverter.ToInt32(wav, 24)); // sample rate
                Assert.Equal(8, BitConverter.ToInt16(wav, 34));    // bits per sample
                Assert.Equal(320, BitConverter.ToInt32(wav, 40));
                Assert.Equal(samples.Concat(samples), wav.Skip(44));
            }
        }

        [Fact]
        public void Vp8RecordingStartsAtTheFirstKeyFrameAndReadsBackAsMatroska()
        {
            using (var dir = new TempDir())
            {
                string path = Path.Combine(dir.Path, "screen.mkv");
                var format = new valmebex.mitavik.vp8.Format();
                byte[] delta = { 0x01, 0x20, 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };
                byte[] key = { 0x10, 0x02, 0x00, 0x9D, 0x01, 0x2A, 0x40, 0x01, 0xF0, 0x00, 0x99, 0xAA };

                var recorder = new valmebex.mitavik.matroska.VideoRecorder(path, format);
                recorder.open();
                Assert.False(recorder.write(new VideoBuffer(320, 240, DataBuffer.wrap(delta), format), 0));
                Assert.True(recorder.write(new VideoBuffer(320, 240, DataBuffer.wrap(key), format), 3000));
                Assert.True(recorder.write(new VideoBuffer(320, 240, DataBuffer.wrap(delta), format), 6000));
                recorder.close();

                var segment = new valmebex.mitavik.matroska.File(File.ReadAllBytes(path)).getSegment();
                var entry = segment.getTracks()[0].getTrackEntries()[0];
                Assert.Equal(valmebex.mitavik.matroska.TrackEntry.getVp8CodecId(), entry.getCodecId());
                Assert.Equal(valmebex.mitavik.matroska.TrackType.getVideo(), entry.getTrackType());
                var blocks = segment.getClusters()[0].getSimpleBlocks();
                Assert.Equal(2, blocks.Length);
                Assert.Equal(key, blocks[0].getData());
                Assert.Equal(delta, blocks[1].getData());
                Assert.NotEqual(0, blocks[0].getFlags() & valmebex.mitavik.matroska.SimpleBlockFlags.getKeyframe());
                Assert.Equal(0, blocks[1].getFlags() & valmebex.mitavik.matroska.SimpleBlockFlags.getKeyframe());
                Assert.Equal(new[] { 33, 66 }, blocks.Select(b => b.getTimecode())); // ms at the 90 kHz clock
            }
        }
    }

    public class H264PacketTests
    {
        private static readonly byte[] StartCode = { 0, 0, 0, 1 };

        [Fact]
        public void FrameIsPacketizedIntoStapAAndFuAAndFragmentsRebuildIt()
        {
            byte[] sps = { 0x67, 0x42, 0xC0, 0x1F, 0x8C };
            byte[] pps = { 0x68, 0xCE, 0x3C, 0x80 };
            byte[] idr = new byte[] { 0x65 }.Concat(Enumerable.Range(0, 3000).Select(i => (byte)(i % 251 + 1))).ToArray();
            byte[] frame = StartCode.Concat(sps).Concat(StartCode).Concat(pps).Concat(StartCode).Concat(idr).ToArray();

            // Single-NAL mode cannot carry a unit larger than a packet.
            Assert.Null(valmebex.mitavik.h264.Packet.packetize(DataBuffer.wrap(frame), 0));

            var packets = valmebex.mitavik.h264.Packet.packetize(DataBuffer.wrap(frame), 1);
            Assert.Equal(new[] { 24, 28, 28, 28 }, packets.Select(p => p.getNaluType()));
            Assert.All(packets, p => Assert.True(p.getBuffer().getLength() <= valmebex.mitavik.h264.Packet.getMaxPacketSize()));

            // Each RTP payload as the receiver gets it becomes a fragment; in order they make the frame again.
            var fragments = packets.Select(p => new valmebex.mitavik.h264.Fragment(new RtpPacketHeader(), DataBuffer.wrap(p.getBuffer().toArray()))).ToArray();
            Assert.Equal(new[] { true, true, false, false }, fragments.Select(f => f.getFirst()));
            Assert.Equal(new[] { true, false, false, true }, fragments.Select(f => f.getLast()));
            Assert.Equal(frame, fragments.SelectMany(f => f.getBuffer().toArray()));
        }
    }
}
