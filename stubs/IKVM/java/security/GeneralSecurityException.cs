// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.GeneralSecurityException.
namespace java.security
{
    public class GeneralSecurityException : java.lang.Exception
    {
        public GeneralSecurityException()
        {
        }

        public GeneralSecurityException(string msg) : base(msg)
        {
        }

        public GeneralSecurityException(string msg, global::System.Exception cause) : base(msg, cause)
        {
        }

        public GeneralSecurityException(global::System.Exception cause) : base(cause)
        {
        }

        protected GeneralSecurityException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
