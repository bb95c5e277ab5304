// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class ThrowsAttribute : System.Attribute
    {
        public ThrowsAttribute(params string[] classes)
        {
            Classes = classes;
        }

        public string[] Classes { get; }
    }
}
