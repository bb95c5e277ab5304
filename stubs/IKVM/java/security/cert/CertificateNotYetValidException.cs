// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.cert.CertificateNotYetValidException.
namespace java.security.cert
{
    [global::System.Serializable]
    public class CertificateNotYetValidException : java.security.cert.CertificateException
    {
        public CertificateNotYetValidException()
        {
        }

        public CertificateNotYetValidException(string message) : base(message)
        {
        }

        public CertificateNotYetValidException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public CertificateNotYetValidException(global::System.Exception cause) : base(cause)
        {
        }

        protected CertificateNotYetValidException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
