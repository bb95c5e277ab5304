// Stand-in for Spring Data (org.springframework.data.annotation.Id) as IKVM exposes it: the attribute form of the
// annotation (marks the identifier field of a mapped entity).
namespace org.springframework.data.annotation
{
    [System.AttributeUsage(System.AttributeTargets.Field | System.AttributeTargets.Method | System.AttributeTargets.Property, AllowMultiple = false)]
    public sealed class IdAttribute : System.Attribute, Id
    {
        public IdAttribute() { }

        public IdAttribute(object[] definition) { }
    }
}
