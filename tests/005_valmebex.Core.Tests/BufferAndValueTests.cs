using System.Threading;
using valmebex;
using Xunit;

namespace valmebex.Core.Tests
{
    public class BufferAndValueTests
    {
        [Fact]
        public void CollectionAddedToAnotherKeepsItsOwnValues()
        {
            var bytes = new ByteCollection();
            bytes.add((byte)1);
            var byteCopy = new ByteCollection();
            byteCopy.addRange(bytes);
            byteCopy.add((byte)2);
            bytes.add((byte)3);
            Assert.Equal(new byte[] { 1, 3 }, bytes.toArray());
            Assert.Equal(new byte[] { 1, 2 }, byteCopy.toArray());

            var ints = new IntegerCollection();
            ints.add(1);
            var intCopy = new IntegerCollection();
            intCopy.addRange(ints);
            intCopy.add(2);
            ints.add(3);
            Assert.Equal(new[] { 1, 3 }, ints.toArray());
            Assert.Equal(new[] { 1, 2 }, intCopy.toArray());
        }

        [Fact]
        public void Opaque8BlockOfMoreThan127BytesRoundTrips()
        {
            var payload = new byte[200];
            payload[0] = 7;
            payload[199] = 9;

            var buffer = new ByteCollection();
            LittleEndianBuffer.writeBufferOpaque8(payload, buffer);
            Assert.Equal(payload, LittleEndianBuffer.readBufferOpaque8(buffer, 0));

            var data = new byte[202];
            var offsetPlus = new IntegerHolder(0);
            NetworkBuffer.writeDataOpaque8(payload, data, 1, offsetPlus);
            Assert.Equal(202, offsetPlus.getValue());
            Assert.Equal(payload, NetworkBuffer.readDataOpaque8(data, 1, offsetPlus));
            Assert.Equal(202, offsetPlus.getValue());
        }

        [Fact]
        public void NullableSetValueGivesAValue()
        {
            var value = new NullableInteger();
            value.setValue(5);
            Assert.True(value.getHasValue());
            Assert.Equal(5, value.getValueOrDefault());
        }

        [Fact]
        public void ConcatTreatsNullPartAsEmpty()
        {
            Assert.Equal("ab", StringExtensions.concat(new object[] { "a", null, "b" }));
        }

        [Fact]
        public void WebSocketOpenToUnresolvableHostReportsFailure()
        {
            var socket = new WebSocket("ws://no-such-host.invalid/");
            var done = new ManualResetEventSlim();
            bool failed = false;
            var openArgs = new WebSocketOpenArgs();
            openArgs.setOnSuccess(new CoreTests.OnEvent(e => done.Set()));
            openArgs.setOnFailure(new CoreTests.OnEvent(e =>
            {
                failed = true;
                done.Set();
            }));

            socket.open(openArgs);

            Assert.True(done.Wait(20000));
            Assert.True(failed);
        }

        [Fact]
        public void WebSocketWithMalformedUrlThrows()
        {
            Assert.ThrowsAny<java.lang.Exception>(() => new WebSocket("ws://127.0.0.1:port/"));
        }

        [Fact]
        public void TcpReceiveAfterPeerClosesReportsEndOfStream()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var socket = new TcpSocket(false, false, false);
            socket.connect("127.0.0.1", ((System.Net.IPEndPoint)listener.LocalEndpoint).Port);
            listener.AcceptTcpClient().Close();
            java.lang.Exception failure = null;
            var completed = new ManualResetEventSlim();
            var receiveArgs = new TcpReceiveArgs(null);
            receiveArgs.setOnFailure(new CoreTests.OnEvent(e => failure = ((TcpReceiveFailureArgs)e).getException()));
            receiveArgs.setOnComplete(new CoreTests.OnEvent(e => completed.Set()));

            socket.receiveAsync(receiveArgs);

            Assert.True(completed.Wait(5000));
            Assert.IsType<java.io.EOFException>(failure?.getCause());
            socket.close();
            listener.Stop();
        }

        [Fact]
        public void ClosingUdpSocketReportsPendingReceiveFailure()
        {
            var socket = new UdpSocket(false);
            socket.bind("127.0.0.1", 0, new BooleanHolder(false));
            bool failed = false;
            var completed = new ManualResetEventSlim();
            var receiveArgs = new UdpReceiveArgs(null);
            receiveArgs.setOnFailure(new CoreTests.OnEvent(e => failed = true));
            receiveArgs.setOnComplete(new CoreTests.OnEvent(e => completed.Set()));

            socket.receiveAsync(receiveArgs, null, null, null);
            Thread.Sleep(200);
            socket.close();

            Assert.True(completed.Wait(5000));
            Assert.True(failed);
        }
    }
}
