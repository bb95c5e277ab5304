// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.cert.CertificateException.
namespace java.security.cert
{
    [global::System.Serializable]
    public class CertificateException : java.security.GeneralSecurityException
    {
        public CertificateException()
        {
        }

        public CertificateException(string message) : base(message)
        {
        }

        public CertificateException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public CertificateException(global::System.Exception cause) : base(cause)
        {
        }

        protected CertificateException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
