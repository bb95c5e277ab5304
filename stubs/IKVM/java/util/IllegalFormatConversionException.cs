// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.IllegalFormatConversionException.
namespace java.util
{
    [global::System.Serializable]
    public class IllegalFormatConversionException : java.util.IllegalFormatException
    {
        public IllegalFormatConversionException()
        {
        }

        public IllegalFormatConversionException(string message) : base(message)
        {
        }

        public IllegalFormatConversionException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public IllegalFormatConversionException(global::System.Exception cause) : base(cause)
        {
        }

        protected IllegalFormatConversionException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
