// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.cert.CertificateParsingException.
namespace java.security.cert
{
    [global::System.Serializable]
    public class CertificateParsingException : java.security.cert.CertificateException
    {
        public CertificateParsingException()
        {
        }

        public CertificateParsingException(string message) : base(message)
        {
        }

        public CertificateParsingException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public CertificateParsingException(global::System.Exception cause) : base(cause)
        {
        }

        protected CertificateParsingException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
