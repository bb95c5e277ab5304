// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.ArrayStoreException.
namespace java.lang
{
    [global::System.Serializable]
    public class ArrayStoreException : java.lang.RuntimeException
    {
        public ArrayStoreException()
        {
        }

        public ArrayStoreException(string message) : base(message)
        {
        }

        public ArrayStoreException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public ArrayStoreException(global::System.Exception cause) : base(cause)
        {
        }

        protected ArrayStoreException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
