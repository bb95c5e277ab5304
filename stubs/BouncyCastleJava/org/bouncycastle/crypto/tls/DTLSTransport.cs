// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    /// <summary>The record layer of an established DTLS connection.</summary>
    public class DTLSTransport : java.lang.Object
    {
        private readonly Org.BouncyCastle.Tls.DtlsTransport bc;

        internal DTLSTransport(Org.BouncyCastle.Tls.DtlsTransport bc)
        {
            this.bc = bc;
        }

        public virtual int getReceiveLimit() => bc.GetReceiveLimit();

        public virtual int getSendLimit() => bc.GetSendLimit();

        /// <summary>
        /// Returns the byte count of the record read, or -1 when none arrived within waitMillis. As in the Java API a
        /// wait of 0 does not block; the record layer here reads 0 as "no limit", so the shortest wait (1 ms) is passed.
        /// </summary>
        public virtual int receive(byte[] buf, int off, int len, int waitMillis) => TlsBridge.Java(() => bc.Receive(buf, off, len, waitMillis <= 0 ? 1 : waitMillis));

        public virtual void send(byte[] buf, int off, int len) => TlsBridge.Java<object>(() => { bc.Send(buf, off, len); return null; });

        public virtual void close() => TlsBridge.Java<object>(() => { bc.Close(); return null; });
    }
}
