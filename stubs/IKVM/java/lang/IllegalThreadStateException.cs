// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.IllegalThreadStateException.
namespace java.lang
{
    [global::System.Serializable]
    public class IllegalThreadStateException : java.lang.IllegalArgumentException
    {
        public IllegalThreadStateException()
        {
        }

        public IllegalThreadStateException(string message) : base(message)
        {
        }

        public IllegalThreadStateException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public IllegalThreadStateException(global::System.Exception cause) : base(cause)
        {
        }

        protected IllegalThreadStateException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
