// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public interface DatagramTransport
    {
        int getReceiveLimit();
        int getSendLimit();
        /// <summary>Returns the byte count of the datagram read, or -1 when none arrived within waitMillis.</summary>
        int receive(byte[] buf, int off, int len, int waitMillis);
        void send(byte[] buf, int off, int len);
        void close();
    }
}
