// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.DatagramPacket, a buffer slice and a peer address.
namespace java.net
{
    public sealed class DatagramPacket : java.lang.Object
    {
        private byte[] buf;
        private int offset;
        private int length;
        private InetAddress address;
        private int port = -1;

        public DatagramPacket(byte[] buf, int length) : this(buf, 0, length)
        {
        }

        public DatagramPacket(byte[] buf, int offset, int length)
        {
            setData(buf, offset, length);
        }

        public DatagramPacket(byte[] buf, int length, SocketAddress address) : this(buf, 0, length)
        {
            setSocketAddress(address);
        }

        public DatagramPacket(byte[] buf, int offset, int length, SocketAddress address) : this(buf, offset, length)
        {
            setSocketAddress(address);
        }

        public DatagramPacket(byte[] buf, int length, InetAddress address, int port) : this(buf, 0, length)
        {
            this.address = address;
            this.port = port;
        }

        public byte[] getData() => buf;

        public int getOffset() => offset;

        public int getLength() => length;

        public void setLength(int length)
        {
            if (length < 0 || offset + length > buf.Length)
            {
                throw new java.lang.IllegalArgumentException("illegal length");
            }
            this.length = length;
        }

        public void setData(byte[] buf, int offset, int length)
        {
            if (length < 0 || offset < 0 || offset + length > buf.Length)
            {
                throw new java.lang.IllegalArgumentException("illegal length or offset");
            }
            this.buf = buf;
            this.offset = offset;
            this.length = length;
        }

        public InetAddress getAddress() => address;

        public int getPort() => port;

        public void setAddress(InetAddress address) => this.address = address;

        public void setPort(int port) => this.port = port;

        public SocketAddress getSocketAddress() => new InetSocketAddress(address, port);

        public void setSocketAddress(SocketAddress address)
        {
            var a = (InetSocketAddress)address;
            this.address = a.getAddress();
            port = a.getPort();
        }
    }
}
