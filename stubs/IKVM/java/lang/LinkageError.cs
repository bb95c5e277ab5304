// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.LinkageError.
namespace java.lang
{
    [global::System.Serializable]
    public class LinkageError : java.lang.Error
    {
        public LinkageError()
        {
        }

        public LinkageError(string message) : base(message)
        {
        }

        public LinkageError(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public LinkageError(global::System.Exception cause) : base(cause)
        {
        }

        protected LinkageError(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
