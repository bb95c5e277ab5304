// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    /// <summary>The running hash of the handshake messages.</summary>
    public class TlsHandshakeHash : java.lang.Object
    {
        internal readonly Org.BouncyCastle.Tls.TlsHandshakeHash bc;

        internal TlsHandshakeHash(Org.BouncyCastle.Tls.TlsHandshakeHash bc)
        {
            this.bc = bc;
        }
    }
}
