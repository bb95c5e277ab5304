// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.VirtualMachineError.
namespace java.lang
{
    [global::System.Serializable]
    public class VirtualMachineError : java.lang.Error
    {
        public VirtualMachineError()
        {
        }

        public VirtualMachineError(string message) : base(message)
        {
        }

        public VirtualMachineError(string message, global::System.Exception cause) : base(message, cause)
        {
        }

        public VirtualMachineError(global::System.Exception cause) : base(cause)
        {
        }

        protected VirtualMachineError(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
