// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Exception.
namespace java.lang
{
    [global::System.Serializable]
    public class Exception : java.lang.Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }

        public Exception(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public Exception(global::System.Exception cause) : base(cause)
        {
        }

        protected Exception(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
