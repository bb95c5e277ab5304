// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false)]
    public sealed class HideFromJavaAttribute : System.Attribute
    {
        private readonly HideFromJavaFlags flags;

        public HideFromJavaAttribute()
        {
            flags = HideFromJavaFlags.All;
        }

        public HideFromJavaAttribute(HideFromJavaFlags flags)
        {
            this.flags = flags;
        }

        public HideFromJavaFlags Flags => flags;
    }
}
