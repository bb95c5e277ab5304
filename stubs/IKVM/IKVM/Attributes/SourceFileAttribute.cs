// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Interface | System.AttributeTargets.Enum | System.AttributeTargets.Module, AllowMultiple = false)]
    public sealed class SourceFileAttribute : System.Attribute
    {
        public SourceFileAttribute(string file)
        {
            SourceFile = file;
        }

        public string SourceFile { get; }
    }
}
