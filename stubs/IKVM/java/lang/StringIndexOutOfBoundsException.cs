// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.StringIndexOutOfBoundsException.
namespace java.lang
{
    [global::System.Serializable]
    public class StringIndexOutOfBoundsException : java.lang.IndexOutOfBoundsException
    {
        public StringIndexOutOfBoundsException()
        {
        }

        public StringIndexOutOfBoundsException(int index) : base("String index out of range: " + index)
        {
        }

        public StringIndexOutOfBoundsException(string message) : base(message)
        {
        }

        public StringIndexOutOfBoundsException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public StringIndexOutOfBoundsException(global::System.Exception cause) : base(cause)
        {
        }

        protected StringIndexOutOfBoundsException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
