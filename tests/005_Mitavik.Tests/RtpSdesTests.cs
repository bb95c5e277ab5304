using valmebex.mitavik;
using Xunit;

namespace Mitavik.Tests
{
    public class RtpSdesTests
    {
        [Fact]
        public void RtpPayloadLeavesOutPadding()
        {
            // V=2, P=1; 4 payload bytes, then 4 padding bytes ending in the count 4.
            byte[] bytes = { 0xA0, 96, 0, 1, 0, 0, 0, 0, 0, 0, 0, 1, 1, 2, 3, 4, 0, 0, 0, 4 };
            RtpPacket packet = RtpPacket.wrap(DataBuffer.wrap(bytes));
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, packet.getPayload().toArray());
        }

        [Fact]
        public void RtpHeaderExtensionLengthCountsPaddedWords()
        {
            // One one-byte element with 4 data bytes: 5 bytes of data, padded to 2 words.
            var element = new RtpUnknownHeaderExtensionElement(RtpHeaderExtensionForm.OneByte, 1, 4, DataBuffer.wrap(new byte[] { 1, 2, 3, 4 }));
            var extension = new RtpHeaderExtension(RtpHeaderExtensionForm.OneByte, element);
            DataBuffer buffer = DataBuffer.allocate(16);
            extension.fillBuffer(buffer, 0);
            Assert.Equal(2, buffer.read16(2));
        }

        [Fact]
        public void SdesItemTextHasNoPadding()
        {
            SdesItem item = new SdesItem(1, "abc");
            Assert.Equal(3, item.getLength());
            Assert.Equal("abc", item.getText());
        }

        [Fact]
        public void TransportStatsByteCountsAboveIntRoundTrip()
        {
            TransportStats stats = new TransportStats();
            stats.setBytesSent(5000000000L);
            Assert.Equal(5000000000L, TransportStats.fromJson(stats.toJson()).getBytesSent());
        }
    }
}
