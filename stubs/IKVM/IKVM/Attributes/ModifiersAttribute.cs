// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false)]
    public sealed class ModifiersAttribute : System.Attribute
    {
        private readonly Modifiers modifiers;
        private readonly bool isInternal;

        public ModifiersAttribute(Modifiers modifiers)
        {
            this.modifiers = modifiers;
        }

        public ModifiersAttribute(Modifiers modifiers, bool isInternal)
        {
            this.modifiers = modifiers;
            this.isInternal = isInternal;
        }

        public bool IsInternal => isInternal;

        public Modifiers Modifiers => modifiers;
    }
}
