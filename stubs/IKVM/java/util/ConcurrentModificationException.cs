// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.ConcurrentModificationException.
namespace java.util
{
    [global::System.Serializable]
    public class ConcurrentModificationException : java.lang.RuntimeException
    {
        public ConcurrentModificationException()
        {
        }

        public ConcurrentModificationException(string message) : base(message)
        {
        }

        public ConcurrentModificationException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public ConcurrentModificationException(global::System.Exception cause) : base(cause)
        {
        }

        protected ConcurrentModificationException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
