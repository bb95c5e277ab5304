// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.NullPointerException.
namespace java.lang
{
    [global::System.Serializable]
    public class NullPointerException : java.lang.RuntimeException
    {
        public NullPointerException()
        {
        }

        public NullPointerException(string message) : base(message)
        {
        }

        public NullPointerException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public NullPointerException(global::System.Exception cause) : base(cause)
        {
        }

        protected NullPointerException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
