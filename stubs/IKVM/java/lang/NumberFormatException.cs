// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.NumberFormatException.
namespace java.lang
{
    [global::System.Serializable]
    public class NumberFormatException : java.lang.IllegalArgumentException
    {
        public NumberFormatException()
        {
        }

        public NumberFormatException(string message) : base(message)
        {
        }

        public NumberFormatException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public NumberFormatException(global::System.Exception cause) : base(cause)
        {
        }

        protected NumberFormatException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
