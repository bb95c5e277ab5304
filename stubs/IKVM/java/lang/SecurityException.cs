// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.SecurityException.
namespace java.lang
{
    [global::System.Serializable]
    public class SecurityException : java.lang.RuntimeException
    {
        public SecurityException()
        {
        }

        public SecurityException(string message) : base(message)
        {
        }

        public SecurityException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public SecurityException(global::System.Exception cause) : base(cause)
        {
        }

        protected SecurityException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
