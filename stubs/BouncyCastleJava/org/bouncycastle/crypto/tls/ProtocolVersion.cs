// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public sealed class ProtocolVersion : java.lang.Object
    {
        public static readonly ProtocolVersion DTLSv10 = new ProtocolVersion(Org.BouncyCastle.Tls.ProtocolVersion.DTLSv10);
        public static readonly ProtocolVersion DTLSv12 = new ProtocolVersion(Org.BouncyCastle.Tls.ProtocolVersion.DTLSv12);

        internal readonly Org.BouncyCastle.Tls.ProtocolVersion bc;

        private ProtocolVersion(Org.BouncyCastle.Tls.ProtocolVersion bc)
        {
            this.bc = bc;
        }

        internal static ProtocolVersion From(Org.BouncyCastle.Tls.ProtocolVersion bc) =>
            bc == null ? null : bc.Equals(DTLSv10.bc) ? DTLSv10 : bc.Equals(DTLSv12.bc) ? DTLSv12 : new ProtocolVersion(bc);

        public bool isDTLS() => bc.IsDtls;

        public override bool Equals(object obj) => obj is ProtocolVersion v && v.bc.Equals(bc);

        public override int GetHashCode() => bc.GetHashCode();

        public override string ToString() => bc.ToString();
    }
}
