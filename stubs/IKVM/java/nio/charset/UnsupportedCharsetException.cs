// Stand-in for the Java class library as IKVM exposes it to .NET: java.nio.charset.UnsupportedCharsetException.
namespace java.nio.charset
{
    [global::System.Serializable]
    public class UnsupportedCharsetException : java.lang.IllegalArgumentException
    {
        public UnsupportedCharsetException()
        {
        }

        public UnsupportedCharsetException(string message) : base(message)
        {
        }

        public UnsupportedCharsetException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public UnsupportedCharsetException(global::System.Exception cause) : base(cause)
        {
        }

        protected UnsupportedCharsetException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
