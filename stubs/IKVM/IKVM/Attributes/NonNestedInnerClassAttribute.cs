// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Interface | System.AttributeTargets.Enum, AllowMultiple = true)]
    public sealed class NonNestedInnerClassAttribute : System.Attribute
    {
        public NonNestedInnerClassAttribute(string innerClassName)
        {
            InnerClassName = innerClassName;
        }

        public string InnerClassName { get; }
    }
}
