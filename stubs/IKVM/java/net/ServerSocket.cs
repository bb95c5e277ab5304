// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.ServerSocket, a TCP listener over System.Net.Sockets.Socket.
namespace java.net
{
    public class ServerSocket : java.lang.Object, java.io.Closeable
    {
        internal global::System.Net.Sockets.Socket socket;
        private bool closed;

        /// <summary>An unbound server socket; bind starts listening.</summary>
        public ServerSocket()
        {
        }

        public ServerSocket(int port) : this(port, 50)
        {
        }

        public ServerSocket(int port, int backlog)
        {
            bind(new InetSocketAddress(port), backlog);
        }

        public virtual void bind(SocketAddress endpoint) => bind(endpoint, 50);

        public virtual void bind(SocketAddress endpoint, int backlog)
        {
            if (closed)
            {
                throw new SocketException("Socket is closed");
            }
            var ep = endpoint == null ? new global::System.Net.IPEndPoint(global::System.Net.IPAddress.Any, 0) : ((InetSocketAddress)endpoint).ToEndPoint();
            socket = new global::System.Net.Sockets.Socket(ep.AddressFamily, global::System.Net.Sockets.SocketType.Stream, global::System.Net.Sockets.ProtocolType.Tcp);
            try
            {
                socket.Bind(ep);
                socket.Listen(backlog < 1 ? 50 : backlog);
            }
            catch (global::System.Net.Sockets.SocketException e)
            {
                socket.Close();
                socket = null;
                throw new BindException(e.Message);
            }
        }

        /// <summary>Blocks until a client connects; closing the server socket makes it throw SocketException.</summary>
        public virtual Socket accept()
        {
            if (socket == null)
            {
                throw new SocketException(closed ? "Socket is closed" : "Socket is not bound yet");
            }
            try
            {
                return Wrap(socket.Accept());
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

        internal virtual Socket Wrap(global::System.Net.Sockets.Socket accepted) => new Socket(accepted);

        public virtual int getLocalPort() => socket?.LocalEndPoint is global::System.Net.IPEndPoint ep ? ep.Port : -1;

        public virtual InetAddress getInetAddress() => socket?.LocalEndPoint is global::System.Net.IPEndPoint ep ? InetAddress.Wrap(ep.Address, null) : null;

        public virtual bool isBound() => socket != null;

        public virtual bool isClosed() => closed;

        public virtual void close()
        {
            closed = true;
            socket?.Close();
        }
    }
}
