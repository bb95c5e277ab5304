// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Interface | System.AttributeTargets.Enum, AllowMultiple = false)]
    public sealed class ImplementsAttribute : System.Attribute
    {
        public ImplementsAttribute(params string[] interfaces)
        {
            Interfaces = interfaces;
        }

        public string[] Interfaces { get; }
    }
}
