// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.DatagramSocket, a UDP socket over System.Net.Sockets.Socket.
namespace java.net
{
    public class DatagramSocket : java.lang.Object, java.io.Closeable
    {
        private global::System.Net.Sockets.Socket socket;
        private bool closed;
        private int sendBufferSize = -1;
        private int receiveBufferSize = -1;

        /// <summary>Bound to an ephemeral port on every interface.</summary>
        public DatagramSocket() : this(new InetSocketAddress(0))
        {
        }

        public DatagramSocket(int port) : this(new InetSocketAddress(port))
        {
        }

        /// <summary>A null address leaves the socket unbound; bind does it later.</summary>
        public DatagramSocket(SocketAddress bindaddr)
        {
            if (bindaddr != null)
            {
                bind(bindaddr);
            }
        }

        public virtual void bind(SocketAddress addr)
        {
            if (closed)
            {
                throw new SocketException("Socket is closed");
            }
            if (socket != null)
            {
                throw new SocketException("already bound");
            }
            var ep = addr == null ? new global::System.Net.IPEndPoint(global::System.Net.IPAddress.Any, 0) : ((InetSocketAddress)addr).ToEndPoint();
            socket = new global::System.Net.Sockets.Socket(ep.AddressFamily, global::System.Net.Sockets.SocketType.Dgram, global::System.Net.Sockets.ProtocolType.Udp);
            if (sendBufferSize > 0)
            {
                socket.SendBufferSize = sendBufferSize;
            }
            if (receiveBufferSize > 0)
            {
                socket.ReceiveBufferSize = receiveBufferSize;
            }
            try
            {
                socket.Bind(ep);
            }
            catch (global::System.Net.Sockets.SocketException e)
            {
                socket.Close();
                socket = null;
                throw new BindException(e.Message);
            }
        }

        private global::System.Net.Sockets.Socket Bound()
        {
            if (closed)
            {
                throw new SocketException("Socket is closed");
            }
            if (socket == null)
            {
                bind(null);
            }
            return socket;
        }

        public virtual void send(DatagramPacket p)
        {
            try
            {
                var ep = new global::System.Net.IPEndPoint(p.getAddress().address, p.getPort());
                Bound().SendTo(p.getData(), p.getOffset(), p.getLength(), global::System.Net.Sockets.SocketFlags.None, ep);
            }
            catch (global::System.Net.Sockets.SocketException e)
            {
                throw new SocketException(e.Message);
            }
        }

        /// <summary>Blocks for one datagram; it fills the packet's buffer from its offset and sets length, address and port.</summary>
        public virtual void receive(DatagramPacket p)
        {
            global::System.Net.EndPoint from = new global::System.Net.IPEndPoint(Bound().AddressFamily == global::System.Net.Sockets.AddressFamily.InterNetworkV6 ? global::System.Net.IPAddress.IPv6Any : global::System.Net.IPAddress.Any, 0);
            try
            {
                int n = socket.ReceiveFrom(p.getData(), p.getOffset(), p.getData().Length - p.getOffset(), global::System.Net.Sockets.SocketFlags.None, ref from);
                var ep = (global::System.Net.IPEndPoint)from;
                p.setLength(n);
                p.setAddress(InetAddress.Wrap(ep.Address, null));
                p.setPort(ep.Port);
            }
            catch (global::System.Net.Sockets.SocketException e) when (e.SocketErrorCode == global::System.Net.Sockets.SocketError.TimedOut)
            {
                throw new SocketTimeoutException("Receive timed out");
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

        /// <summary>Null once the socket is closed, as in Java.</summary>
        public virtual InetAddress getLocalAddress() => !closed && socket?.LocalEndPoint is global::System.Net.IPEndPoint ep ? InetAddress.Wrap(ep.Address, null) : null;

        public virtual int getLocalPort() => closed ? -1 : socket?.LocalEndPoint is global::System.Net.IPEndPoint ep ? ep.Port : 0;

        public virtual void setSendBufferSize(int size)
        {
            sendBufferSize = size;
            if (socket != null)
            {
                socket.SendBufferSize = size;
            }
        }

        public virtual int getSendBufferSize() => socket != null ? socket.SendBufferSize : sendBufferSize > 0 ? sendBufferSize : 65536;

        public virtual void setReceiveBufferSize(int size)
        {
            receiveBufferSize = size;
            if (socket != null)
            {
                socket.ReceiveBufferSize = size;
            }
        }

        public virtual int getReceiveBufferSize() => socket != null ? socket.ReceiveBufferSize : receiveBufferSize > 0 ? receiveBufferSize : 65536;

        public virtual void setSoTimeout(int timeout) => Bound().ReceiveTimeout = timeout;

        /// <summary>Sets the IP type-of-service byte of outgoing packets.</summary>
        public virtual void setTrafficClass(int tc)
        {
            if (tc < 0 || tc > 255)
            {
                throw new java.lang.IllegalArgumentException("tc is not in range 0 -- 255");
            }
            try
            {
                Bound().SetSocketOption(global::System.Net.Sockets.SocketOptionLevel.IP, global::System.Net.Sockets.SocketOptionName.TypeOfService, tc);
            }
            catch (global::System.Net.Sockets.SocketException e)
            {
                throw new SocketException(e.Message);
            }
        }

        public virtual bool isClosed() => closed;

        public virtual void close()
        {
            closed = true;
            socket?.Close();
        }
    }
}
