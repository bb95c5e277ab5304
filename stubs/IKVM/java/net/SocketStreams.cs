// Stand-in for the Java class library as IKVM exposes it to .NET: the input and output streams of a java.net.Socket (internal to the stand-in).
namespace java.net
{
    internal static class SocketStreams
    {
        internal sealed class In : java.io.InputStream
        {
            private readonly global::System.Net.Sockets.Socket socket;

            internal In(global::System.Net.Sockets.Socket socket)
            {
                this.socket = socket;
            }

            public override int read()
            {
                var one = new byte[1];
                return read(one, 0, 1) == -1 ? -1 : one[0];
            }

            /// <summary>Blocks until some bytes arrive; -1 once the peer has closed its side.</summary>
            public override int read(byte[] b, int off, int len)
            {
                if (len == 0)
                {
                    return 0;
                }
                try
                {
                    int n = socket.Receive(b, off, len, global::System.Net.Sockets.SocketFlags.None);
                    return n == 0 ? -1 : n;
                }
                catch (global::System.Net.Sockets.SocketException e) when (e.SocketErrorCode == global::System.Net.Sockets.SocketError.TimedOut || e.SocketErrorCode == global::System.Net.Sockets.SocketError.WouldBlock)
                {
                    throw new SocketTimeoutException("Read timed out");
                }
                catch (global::System.Net.Sockets.SocketException e)
                {
                    throw new SocketException(e.Message);
                }
                catch (global::System.ObjectDisposedException)
                {
                    throw new SocketException("Socket closed");
                }
            }

            public override int available() => socket.Available;

            public override void close() => socket.Close();
        }

        internal sealed class Out : java.io.OutputStream
        {
            private readonly global::System.Net.Sockets.Socket socket;

            internal Out(global::System.Net.Sockets.Socket socket)
            {
                this.socket = socket;
            }

            public override void write(int b) => write(new[] { (byte)b }, 0, 1);

            public override void write(byte[] b, int off, int len)
            {
                try
                {
                    while (len > 0)
                    {
                        int n = socket.Send(b, off, len, global::System.Net.Sockets.SocketFlags.None);
                        off += n;
                        len -= n;
                    }
                }
                catch (global::System.Net.Sockets.SocketException e)
                {
                    throw new SocketException(e.Message);
                }
                catch (global::System.ObjectDisposedException)
                {
                    throw new SocketException("Socket closed");
                }
            }

            public override void close() => socket.Close();
        }
    }
}
