// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.ArithmeticException.
namespace java.lang
{
    [global::System.Serializable]
    public class ArithmeticException : java.lang.RuntimeException
    {
        public ArithmeticException()
        {
        }

        public ArithmeticException(string message) : base(message)
        {
        }

        public ArithmeticException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public ArithmeticException(global::System.Exception cause) : base(cause)
        {
        }

        protected ArithmeticException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
