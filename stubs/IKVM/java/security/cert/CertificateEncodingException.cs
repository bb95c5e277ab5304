// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.cert.CertificateEncodingException.
namespace java.security.cert
{
    [global::System.Serializable]
    public class CertificateEncodingException : java.security.cert.CertificateException
    {
        public CertificateEncodingException()
        {
        }

        public CertificateEncodingException(string message) : base(message)
        {
        }

        public CertificateEncodingException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public CertificateEncodingException(global::System.Exception cause) : base(cause)
        {
        }

        protected CertificateEncodingException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
