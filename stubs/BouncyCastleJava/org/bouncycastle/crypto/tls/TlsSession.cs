// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    /// <summary>A session a later handshake may resume.</summary>
    public sealed class TlsSession : java.lang.Object
    {
        internal readonly Org.BouncyCastle.Tls.TlsSession bc;

        internal TlsSession(Org.BouncyCastle.Tls.TlsSession bc)
        {
            this.bc = bc;
        }

        public bool isResumable() => bc.IsResumable;

        public byte[] getSessionID() => bc.SessionID;
    }
}
