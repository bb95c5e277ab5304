// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false)]
    public sealed class SignatureAttribute : System.Attribute
    {
        public SignatureAttribute(string signature)
        {
            Signature = signature;
        }

        public string Signature { get; }
    }
}
