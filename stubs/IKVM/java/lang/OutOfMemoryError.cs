// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.OutOfMemoryError.
namespace java.lang
{
    [global::System.Serializable]
    public class OutOfMemoryError : java.lang.VirtualMachineError
    {
        public OutOfMemoryError()
        {
        }

        public OutOfMemoryError(string message) : base(message)
        {
        }

        public OutOfMemoryError(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public OutOfMemoryError(global::System.Exception cause) : base(cause)
        {
        }

        protected OutOfMemoryError(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
