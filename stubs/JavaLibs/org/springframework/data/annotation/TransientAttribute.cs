// Stand-in for Spring Data (org.springframework.data.annotation.Transient) as IKVM exposes it: the attribute form (marks a field the mapper does not persist).
namespace org.springframework.data.annotation
{
    [System.AttributeUsage(System.AttributeTargets.Field | System.AttributeTargets.Method | System.AttributeTargets.Property, AllowMultiple = false)]
    public sealed class TransientAttribute : System.Attribute
    {
        public TransientAttribute() { }

        public TransientAttribute(object[] definition) { }
    }
}
