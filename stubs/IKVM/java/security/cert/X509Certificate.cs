// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.cert.X509Certificate, over
// System.Security.Cryptography.X509Certificates.X509Certificate2.
using System.Security.Cryptography.X509Certificates;

namespace java.security.cert
{
    [global::System.Serializable]
    public class X509Certificate : Certificate
    {
        private readonly X509Certificate2 cert;

        internal X509Certificate(X509Certificate2 cert) : base("X.509")
        {
            this.cert = cert;
        }

        /// <summary>The .NET certificate this one stands for.</summary>
        public X509Certificate2 toX509Certificate2() => cert;

        public override byte[] getEncoded() => cert.RawData;

        public virtual java.util.Date getNotBefore() => new java.util.Date((long)(cert.NotBefore.ToUniversalTime() - java.util.Date.Epoch).TotalMilliseconds);

        public virtual java.util.Date getNotAfter() => new java.util.Date((long)(cert.NotAfter.ToUniversalTime() - java.util.Date.Epoch).TotalMilliseconds);

        public virtual void checkValidity()
        {
            checkValidity(new java.util.Date());
        }

        public virtual void checkValidity(java.util.Date date)
        {
            if (date.getTime() > getNotAfter().getTime())
            {
                throw new CertificateExpiredException("certificate expired on " + getNotAfter());
            }
            if (date.getTime() < getNotBefore().getTime())
            {
                throw new CertificateNotYetValidException("certificate not valid till " + getNotBefore());
            }
        }

        public override string toString() => cert.ToString(false);
    }
}
