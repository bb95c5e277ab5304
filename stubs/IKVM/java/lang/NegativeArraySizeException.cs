// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.NegativeArraySizeException.
namespace java.lang
{
    [global::System.Serializable]
    public class NegativeArraySizeException : java.lang.RuntimeException
    {
        public NegativeArraySizeException()
        {
        }

        public NegativeArraySizeException(string message) : base(message)
        {
        }

        public NegativeArraySizeException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public NegativeArraySizeException(global::System.Exception cause) : base(cause)
        {
        }

        protected NegativeArraySizeException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
