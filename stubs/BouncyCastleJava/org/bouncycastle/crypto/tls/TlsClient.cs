// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    /// <summary>The client side of a handshake.</summary>
    public interface TlsClient
    {
    }
}
