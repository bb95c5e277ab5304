using System;
using valmebex.mitavik;
using Xunit;

namespace Media.Tests
{
    public class G711Tests
    {
        // A 1 kHz tone at 8 kHz, as the encoder reads it: read16 hands over the low 16 bits.
        private static short[] Tone(int amplitude)
        {
            var samples = new short[160];
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = (short)Math.Round(amplitude * Math.Sin(2 * Math.PI * 1000 * i / 8000.0));
            }
            return samples;
        }

        private static void AssertWithinLawError(Func<int, int> compress, Func<int, int> decompress, int silenceCode)
        {
            Assert.Equal(silenceCode, compress(0));
            double signal = 0, noise = 0;
            foreach (short s in Tone(12000))
            {
                int code = compress(s & 0xFFFF);
                Assert.InRange(code, 0, 255);
                int back = decompress(code);
                // 4-bit mantissa: half a step is at most 1/32 of the value (16 at the bottom segments).
                Assert.True(Math.Abs(back - s) <= Math.Max(16, Math.Abs(s) / 16), $"{s} -> {code:X2} -> {back}");
                signal += (double)s * s;
                noise += (double)(back - s) * (back - s);
            }
            Assert.True(10 * Math.Log10(signal / noise) > 30, "SNR of the tone after the codec");
        }

        [Fact]
        public void ALawToneRoundTripsWithinCodecError()
        {
            AssertWithinLawError(valmebex.mitavik.pcma.Codec.compress, valmebex.mitavik.pcma.Codec.decompress, 0xD5);
        }

        [Fact]
        public void MuLawToneRoundTripsWithinCodecError()
        {
            AssertWithinLawError(valmebex.mitavik.pcmu.Codec.compress, valmebex.mitavik.pcmu.Codec.decompress, 0xFF);
        }

        [Fact]
        public void FullScaleSamplesClipToTheLastSegment()
        {
            Assert.Equal(0xAA, valmebex.mitavik.pcma.Codec.compress(short.MaxValue));
            Assert.Equal(0x2A, valmebex.mitavik.pcma.Codec.compress(short.MinValue & 0xFFFF));
            Assert.Equal(0x80, valmebex.mitavik.pcmu.Codec.compress(short.MaxValue));
            Assert.Equal(0x00, valmebex.mitavik.pcmu.Codec.compress(short.MinValue & 0xFFFF));
        }
    }

    public class LayoutTests
    {
        [Theory]
        [InlineData(1)]
        [InlineData(4)]
        [InlineData(9)]
        public void PresetLaysOutNRemoteViewsInsideTheLayout(int n)
        {
            Layout layout = LayoutPreset.getFacetime().calculateLayout(1280, 720, n, LayoutOrigin.TopLeft);
            Assert.Equal(n, layout.getRemoteFrames().Length);
            Assert.NotNull(layout.getLocalFrame());
            foreach (LayoutFrame frame in layout.getAllFrames())
            {
                Assert.True(frame.getWidth() > 0 && frame.getHeight() > 0);
                Assert.InRange(frame.getX(), 0, 1280 - frame.getWidth());
                Assert.InRange(frame.getY(), 0, 720 - frame.getHeight());
            }
        }
    }

    public class MatroskaTrackTests
    {
        [Fact]
        public void TrackEntryOfAPcmaRecordingReadsBackFromTrackBytes()
        {
            var entry = new valmebex.mitavik.matroska.TrackEntry();
            entry.setTrackNumber(1);
            entry.setTrackUid(77);
            entry.setTrackType(valmebex.mitavik.matroska.TrackType.getAudio());
            entry.setCodecId(valmebex.mitavik.matroska.TrackEntry.getPcmCodecId());
            entry.setFlagLacing(false);
            entry.setCodecPrivate(new byte[] { 6, 0, 1, 0 });
            var track = new valmebex.mitavik.matroska.Track();
            track.setTrackEntries(new[] { entry });

            byte[] bytes = track.getBytes();
            var after = new IntegerHolder(0);
            valmebex.mitavik.matroska.Element.readId(bytes, 0, after);
            byte[] inner = valmebex.mitavik.matroska.Element.readValue(bytes, after.getValue(), new IntegerHolder(0));
            var read = new valmebex.mitavik.matroska.Track(inner).getTrackEntries();

            Assert.Single(read);
            Assert.Equal(1L, read[0].getTrackNumber());
            Assert.Equal(77L, read[0].getTrackUid());
            Assert.Equal(valmebex.mitavik.matroska.TrackType.getAudio(), read[0].getTrackType());
            Assert.Equal("A_MS/ACM", read[0].getCodecId());
            Assert.False(read[0].getFlagLacing());
            Assert.Equal(new byte[] { 6, 0, 1, 0 }, read[0].getCodecPrivate());
        }
    }
}

namespace Media.Tests
{
    public class DtmfTests
    {
        // RFC 4733 telephone-event: what dtmf.Sender writes for a tone and dtmf.Receiver reads back.
        [Fact]
        public void ToneSentAsTelephoneEventIsReceivedAsTheSameTone()
        {
            var sent = new valmebex.mitavik.dtmf.Tone("5", 100);
            var packet = sent.toPacket(8000);
            packet.setEnd(true);
            packet.setVolume(15);
            DataBuffer wire = DataBuffer.allocate(packet.getLength());
            packet.writeTo(wire);

            Assert.Equal(new byte[] { 5, 0x80 | 15, 0x03, 0x20 }, wire.toArray()); // 800 ticks = 100 ms at 8 kHz

            var read = valmebex.mitavik.dtmf.Packet.readFrom(wire);
            var received = valmebex.mitavik.dtmf.Tone.fromPacket(read, 8000);
            Assert.Equal("5", received.getValue());
            Assert.Equal(100, received.getDuration());
            Assert.True(read.getEnd());
            Assert.Null(valmebex.mitavik.dtmf.Packet.readFrom(DataBuffer.wrap(new byte[3])));
        }
    }

    public class Vp8KeyFrameSizeTests
    {
        [Fact]
        public void WidthAndHeightReadLittleEndianWithScaleInTheHighByte()
        {
            // Frame tag (key frame), start code, then 320 (0x0140) and 240 (0x00F0) little-endian.
            var frame = DataBuffer.wrap(new byte[] { 0x10, 0x02, 0x00, 0x9D, 0x01, 0x2A, 0x40, 0x01, 0xF0, 0x00 });
            Assert.Equal(320, valmebex.mitavik.vp8.Utility.deriveWidth(frame));
            Assert.Equal(240, valmebex.mitavik.vp8.Utility.deriveHeight(frame));
        }
    }

    public class MatroskaValueTests
    {
        [Fact]
        public void OneByteUnsignedIntegerAbove127StaysPositive()
        {
            Assert.Equal(200L, valmebex.mitavik.matroska.Element.readUnsignedInteger(new byte[] { 0xC8 }));
        }

        [Fact]
        public void TwoByteSignedIntegerReadsItsNegativeValue()
        {
            Assert.Equal(-2L, valmebex.mitavik.matroska.Element.readSignedInteger(new byte[] { 0xFF, 0xFE }));
        }
    }

    public class Vp8DepacketizeTests
    {
        private static RtpPacketHeader Header(bool marker)
        {
            var header = new RtpPacketHeader();
            header.setMarker(marker);
            return header;
        }

        [Fact]
        public void PayloadDescriptorIsStrippedAndFrameBoundsAreRead()
        {
            byte[] payload = { 0x9D, 0x01, 0x2A, 0x55 };
            // X and S set, then I and M: a 15-bit picture id (0x0123).
            var first = new valmebex.mitavik.vp8.Fragment(Header(false), DataBuffer.wrap(new byte[] { 0x90, 0x80, 0x81, 0x23, 0x9D, 0x01, 0x2A, 0x55 }));
            Assert.True(first.getFirst());
            Assert.False(first.getLast());
            Assert.Equal(payload, first.getBuffer().toArray());

            // Continuation of the partition, last packet of the frame (RTP marker).
            var last = new valmebex.mitavik.vp8.Fragment(Header(true), DataBuffer.wrap(new byte[] { 0x00, 0x42, 0x43 }));
            Assert.False(last.getFirst());
            Assert.True(last.getLast());
            Assert.Equal(new byte[] { 0x42, 0x43 }, last.getBuffer().toArray());
        }
    }
}
