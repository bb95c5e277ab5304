// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class DynamicAnnotationAttribute : System.Attribute
    {
        public DynamicAnnotationAttribute(object[] definition)
        {
            Definition = definition;
        }

        public object[] Definition { get; }
    }
}
