// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public class CertificateRequest : java.lang.Object
    {
        private readonly short[] certificateTypes;
        private readonly java.util.Vector supportedSignatureAlgorithms;
        private readonly java.util.Vector certificateAuthorities;

        /// <param name="supportedSignatureAlgorithms">A Vector of SignatureAndHashAlgorithm, or null.</param>
        public CertificateRequest(short[] certificateTypes, java.util.Vector supportedSignatureAlgorithms, java.util.Vector certificateAuthorities)
        {
            this.certificateTypes = certificateTypes;
            this.supportedSignatureAlgorithms = supportedSignatureAlgorithms;
            this.certificateAuthorities = certificateAuthorities;
        }

        public virtual short[] getCertificateTypes() => certificateTypes;

        public virtual java.util.Vector getSupportedSignatureAlgorithms() => supportedSignatureAlgorithms;

        public virtual java.util.Vector getCertificateAuthorities() => certificateAuthorities;

        internal Org.BouncyCastle.Tls.CertificateRequest ToBc() =>
            new Org.BouncyCastle.Tls.CertificateRequest(certificateTypes, TlsBridge.ToBcAlgorithms(supportedSignatureAlgorithms), null);

        internal static CertificateRequest From(Org.BouncyCastle.Tls.CertificateRequest bc) =>
            bc == null ? null : new CertificateRequest(bc.CertificateTypes, TlsBridge.ToJavaAlgorithms(bc.SupportedSignatureAlgorithms), null);
    }
}
