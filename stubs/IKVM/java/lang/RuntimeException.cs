// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.RuntimeException.
namespace java.lang
{
    [global::System.Serializable]
    public class RuntimeException : java.lang.Exception
    {
        public RuntimeException()
        {
        }

        public RuntimeException(string message) : base(message)
        {
        }

        public RuntimeException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public RuntimeException(global::System.Exception cause) : base(cause)
        {
        }

        protected RuntimeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
