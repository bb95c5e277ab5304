// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.KeyStoreException.
namespace java.security
{
    [global::System.Serializable]
    public class KeyStoreException : java.security.GeneralSecurityException
    {
        public KeyStoreException()
        {
        }

        public KeyStoreException(string message) : base(message)
        {
        }

        public KeyStoreException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public KeyStoreException(global::System.Exception cause) : base(cause)
        {
        }

        protected KeyStoreException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
