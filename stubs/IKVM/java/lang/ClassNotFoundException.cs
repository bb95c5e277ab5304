// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.ClassNotFoundException.
namespace java.lang
{
    [global::System.Serializable]
    public class ClassNotFoundException : java.lang.Exception
    {
        public ClassNotFoundException()
        {
        }

        public ClassNotFoundException(string message) : base(message)
        {
        }

        public ClassNotFoundException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public ClassNotFoundException(global::System.Exception cause) : base(cause)
        {
        }

        protected ClassNotFoundException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
