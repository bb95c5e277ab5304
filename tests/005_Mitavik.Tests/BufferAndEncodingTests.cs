using valmebex.mitavik;
using Xunit;

namespace Mitavik.Tests
{
    public class BufferAndEncodingTests
    {
        private sealed class Fired : IAction1
        {
            public readonly System.Threading.ManualResetEventSlim Done = new System.Threading.ManualResetEventSlim();

            public void invoke(object state) => Done.Set();
        }

        [Fact]
        public void NegativeTimeoutTimerDoesNotFireAndCanStartAgain()
        {
            var fired = new Fired();
            var timer = new TimeoutTimer(fired, null);

            timer.start(-1);
            Assert.False(fired.Done.Wait(300));

            timer.start(50);
            Assert.True(fired.Done.Wait(5000));
        }

        [Fact]
        public void BmpStringIsTwoByteBigEndian()
        {
            Assert.Equal(new byte[] { 0x00, 0x41, 0x00, 0xE9 }, new Asn1BmpString("A\u00e9").getContents());
            Assert.Equal("A\u00e9", Asn1BmpString.parseContents(new byte[] { 0x00, 0x41, 0x00, 0xE9 }).getValue());
        }

        [Fact]
        public void SignedReadsOfAllBitsSetGiveMinusOne()
        {
            DataBuffer ones = DataBuffer.wrap(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF });
            Assert.Equal(-1, ones.read8Signed(0));
            Assert.Equal(-1, ones.read16Signed(0));
            Assert.Equal(-1, ones.read24Signed(0));
            Assert.Equal(-1L, ones.read32Signed(0));
            Assert.Equal(-1L, ones.read56Signed(0));
            Assert.Equal(-1, ones.read2Signed(0, 0));
            Assert.Equal(-1, ones.read12Signed(0, 0));
            Assert.Equal(-32768, DataBuffer.wrap(new byte[] { 0x80, 0x00 }).read16Signed(0));
        }

        [Fact]
        public void WebSocketWithMalformedUrlThrows()
        {
            Assert.ThrowsAny<java.lang.Exception>(() => new WebSocket("ws://127.0.0.1:port/"));
        }

        [Fact]
        public void CircularBufferCountsBytesPendingAcrossTheWrap()
        {
            var ring = new CircularBuffer(8, 0);
            ring.write(DataBuffer.wrap(new byte[6]));
            ring.read(6);
            ring.write(DataBuffer.wrap(new byte[4]));
            Assert.Equal(4, ring.getAvailable());
        }

        [Fact]
        public void ResizeAtTheFrontKeepsTheOldBytesAtTheEnd()
        {
            var data = new byte[10];
            data[4] = 1;
            data[5] = 2;
            DataBuffer buffer = DataBuffer.wrap(data, 4, 2);
            buffer.resize(4, 3);
            byte[] view = buffer.toArray();
            Assert.Equal(new byte[] { 1, 2 }, new[] { view[2], view[3] });
        }

        [Fact]
        public void FileAssistantReadsBigEndianValuesBack()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N"));
            try
            {
                var file = new FileStream(path);
                file.open(FileStreamAccess.Write);
                var writer = new FileAssistant(file);
                writer.write16(0x1234);
                writer.write32(0x89ABCDEFL);
                var block = new byte[200];
                block[199] = 9;
                writer.writeOpaque8(block);
                file.close();
                file = new FileStream(path);
                file.open(FileStreamAccess.Read);
                var reader = new FileAssistant(file);
                Assert.Equal(0x1234, reader.read16());
                Assert.Equal(0x89ABCDEFL, reader.read32());
                Assert.Equal(block, reader.readOpaque8());
                file.close();
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }
    }
}
