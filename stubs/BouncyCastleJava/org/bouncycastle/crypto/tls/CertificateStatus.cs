// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public class CertificateStatus : java.lang.Object
    {
        internal readonly Org.BouncyCastle.Tls.CertificateStatus bc;

        internal CertificateStatus(Org.BouncyCastle.Tls.CertificateStatus bc)
        {
            this.bc = bc;
        }

        public virtual short getStatusType() => bc.StatusType;
    }
}
