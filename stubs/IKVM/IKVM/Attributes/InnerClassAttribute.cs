// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Interface | System.AttributeTargets.Enum, AllowMultiple = false)]
    public sealed class InnerClassAttribute : System.Attribute
    {
        public InnerClassAttribute()
        {
        }

        public InnerClassAttribute(string innerClassName, Modifiers modifiers)
        {
            this.innerClassName = innerClassName;
            Modifiers = modifiers;
        }

        public string innerClassName;

        public string outerClassName;

        public Modifiers Modifiers { get; }
    }
}
