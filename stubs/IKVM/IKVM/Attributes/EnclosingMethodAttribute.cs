// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Interface | System.AttributeTargets.Enum, AllowMultiple = false)]
    public sealed class EnclosingMethodAttribute : System.Attribute
    {
        public EnclosingMethodAttribute(string className, string methodName, string methodSig)
        {
            ClassName = className;
            MethodName = methodName;
            MethodSignature = methodSig;
        }

        public string ClassName { get; }

        public string MethodName { get; }

        public string MethodSignature { get; }
    }
}
