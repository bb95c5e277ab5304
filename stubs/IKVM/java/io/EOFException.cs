// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.EOFException.
namespace java.io
{
    [global::System.Serializable]
    public class EOFException : java.io.IOException
    {
        public EOFException()
        {
        }

        public EOFException(string message) : base(message)
        {
        }

        public EOFException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public EOFException(global::System.Exception cause) : base(cause)
        {
        }

        protected EOFException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
