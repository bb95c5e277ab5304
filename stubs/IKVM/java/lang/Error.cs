// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Error.
namespace java.lang
{
    [global::System.Serializable]
    public class Error : java.lang.Throwable
    {
        public Error()
        {
        }

        public Error(string message) : base(message)
        {
        }

        public Error(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public Error(global::System.Exception cause) : base(cause)
        {
        }

        protected Error(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
