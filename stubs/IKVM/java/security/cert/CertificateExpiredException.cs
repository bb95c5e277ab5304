// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.cert.CertificateExpiredException.
namespace java.security.cert
{
    [global::System.Serializable]
    public class CertificateExpiredException : java.security.cert.CertificateException
    {
        public CertificateExpiredException()
        {
        }

        public CertificateExpiredException(string message) : base(message)
        {
        }

        public CertificateExpiredException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public CertificateExpiredException(global::System.Exception cause) : base(cause)
        {
        }

        protected CertificateExpiredException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
