// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.Socket, a TCP client socket over System.Net.Sockets.Socket.
namespace java.net
{
    public class Socket : java.lang.Object, java.io.Closeable
    {
        internal global::System.Net.Sockets.Socket socket;
        private java.io.InputStream input;
        private java.io.OutputStream output;
        private bool closed;

        /// <summary>An unconnected socket; connect opens it.</summary>
        public Socket()
        {
        }

        public Socket(string host, int port)
        {
            connect(new InetSocketAddress(host, port));
        }

        public Socket(InetAddress address, int port)
        {
            connect(new InetSocketAddress(address, port));
        }

        internal Socket(global::System.Net.Sockets.Socket accepted)
        {
            socket = accepted;
        }

        private global::System.Net.Sockets.Socket Sock(global::System.Net.Sockets.AddressFamily family)
        {
            if (closed)
            {
                throw new SocketException("Socket is closed");
            }
            if (socket == null)
            {
                socket = new global::System.Net.Sockets.Socket(family, global::System.Net.Sockets.SocketType.Stream, global::System.Net.Sockets.ProtocolType.Tcp);
            }
            return socket;
        }

        public virtual void bind(SocketAddress bindpoint)
        {
            var ep = bindpoint == null ? new global::System.Net.IPEndPoint(global::System.Net.IPAddress.Any, 0) : ((InetSocketAddress)bindpoint).ToEndPoint();
            try
            {
                Sock(ep.AddressFamily).Bind(ep);
            }
            catch (global::System.Net.Sockets.SocketException e)
            {
                throw new BindException(e.Message);
            }
        }

        public virtual void connect(SocketAddress endpoint) => connect(endpoint, 0);

        /// <summary>A timeout of 0 waits without limit; otherwise SocketTimeoutException after timeout ms.</summary>
        public virtual void connect(SocketAddress endpoint, int timeout)
        {
            var ep = ((InetSocketAddress)endpoint).ToEndPoint();
            var s = Sock(ep.AddressFamily);
            try
            {
                if (timeout <= 0)
                {
                    s.Connect(ep);
                }
                else
                {
                    var ar = s.BeginConnect(ep, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(timeout))
                    {
                        s.Close();
                        throw new SocketTimeoutException("connect timed out");
                    }
                    s.EndConnect(ar);
                }
            }
            catch (global::System.Net.Sockets.SocketException e)
            {
                throw new ConnectException(e.Message + " (" + ep + ")");
            }
            catch (global::System.ObjectDisposedException)
            {
                throw new SocketException("Socket is closed");
            }
        }

        public virtual bool isConnected() => socket != null && socket.Connected;

        public virtual bool isClosed() => closed;

        public virtual java.io.InputStream getInputStream()
        {
            if (!isConnected())
            {
                throw new SocketException(closed ? "Socket is closed" : "Socket is not connected");
            }
            return input ?? (input = new SocketStreams.In(socket));
        }

        public virtual java.io.OutputStream getOutputStream()
        {
            if (!isConnected())
            {
                throw new SocketException(closed ? "Socket is closed" : "Socket is not connected");
            }
            return output ?? (output = new SocketStreams.Out(socket));
        }

        public virtual InetAddress getLocalAddress() => socket?.LocalEndPoint is global::System.Net.IPEndPoint ep ? InetAddress.Wrap(ep.Address, null) : new Inet4Address(global::System.Net.IPAddress.Any, null);

        public virtual int getLocalPort() => socket?.LocalEndPoint is global::System.Net.IPEndPoint ep ? ep.Port : -1;

        public virtual InetAddress getInetAddress() => isConnected() && socket.RemoteEndPoint is global::System.Net.IPEndPoint ep ? InetAddress.Wrap(ep.Address, null) : null;

        public virtual int getPort() => isConnected() && socket.RemoteEndPoint is global::System.Net.IPEndPoint ep ? ep.Port : 0;

        public virtual void setSoTimeout(int timeout) => Sock(global::System.Net.Sockets.AddressFamily.InterNetwork).ReceiveTimeout = timeout;

        public virtual int getSoTimeout() => socket?.ReceiveTimeout ?? 0;

        public virtual void setTcpNoDelay(bool on) => Sock(global::System.Net.Sockets.AddressFamily.InterNetwork).NoDelay = on;

        /// <summary>Sets the IP type-of-service byte of outgoing packets.</summary>
        public virtual void setTrafficClass(int tc)
        {
            if (tc < 0 || tc > 255)
            {
                throw new java.lang.IllegalArgumentException("tc is not in range 0 -- 255");
            }
            try
            {
                Sock(global::System.Net.Sockets.AddressFamily.InterNetwork).SetSocketOption(global::System.Net.Sockets.SocketOptionLevel.IP, global::System.Net.Sockets.SocketOptionName.TypeOfService, tc);
            }
            catch (global::System.Net.Sockets.SocketException e)
            {
                throw new SocketException(e.Message);
            }
        }

        public virtual void setSendBufferSize(int size) => Sock(global::System.Net.Sockets.AddressFamily.InterNetwork).SendBufferSize = size;

        public virtual int getSendBufferSize() => Sock(global::System.Net.Sockets.AddressFamily.InterNetwork).SendBufferSize;

        public virtual void setReceiveBufferSize(int size) => Sock(global::System.Net.Sockets.AddressFamily.InterNetwork).ReceiveBufferSize = size;

        public virtual int getReceiveBufferSize() => Sock(global::System.Net.Sockets.AddressFamily.InterNetwork).ReceiveBufferSize;

        /// <summary>Closing makes a read or write blocked on another thread throw SocketException.</summary>
        public virtual void close()
        {
            closed = true;
            socket?.Close();
        }

        public override string toString() => isConnected() ? "Socket[addr=" + getInetAddress() + ",port=" + getPort() + ",localport=" + getLocalPort() + "]" : "Socket[unconnected]";
    }
}
