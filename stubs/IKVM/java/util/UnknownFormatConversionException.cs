// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.UnknownFormatConversionException.
namespace java.util
{
    [global::System.Serializable]
    public class UnknownFormatConversionException : java.util.IllegalFormatException
    {
        public UnknownFormatConversionException()
        {
        }

        public UnknownFormatConversionException(string message) : base(message)
        {
        }

        public UnknownFormatConversionException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public UnknownFormatConversionException(global::System.Exception cause) : base(cause)
        {
        }

        protected UnknownFormatConversionException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
