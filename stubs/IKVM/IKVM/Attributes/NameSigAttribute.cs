// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false)]
    public sealed class NameSigAttribute : System.Attribute
    {
        public NameSigAttribute(string name, string sig)
        {
            Name = name;
            Sig = sig;
        }

        public string Name { get; }

        public string Sig { get; }
    }
}
