// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.IllegalMonitorStateException.
namespace java.lang
{
    [global::System.Serializable]
    public class IllegalMonitorStateException : java.lang.RuntimeException
    {
        public IllegalMonitorStateException()
        {
        }

        public IllegalMonitorStateException(string message) : base(message)
        {
        }

        public IllegalMonitorStateException(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public IllegalMonitorStateException(global::System.Exception cause) : base(cause)
        {
        }

        protected IllegalMonitorStateException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
