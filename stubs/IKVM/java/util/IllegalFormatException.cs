// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.IllegalFormatException.
namespace java.util
{
    [global::System.Serializable]
    public class IllegalFormatException : java.lang.IllegalArgumentException
    {
        public IllegalFormatException()
        {
        }

        public IllegalFormatException(string message) : base(message)
        {
        }

        public IllegalFormatException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public IllegalFormatException(global::System.Exception cause) : base(cause)
        {
        }

        protected IllegalFormatException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
