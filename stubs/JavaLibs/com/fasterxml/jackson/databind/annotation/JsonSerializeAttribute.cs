// Stand-in for Jackson databind (com.fasterxml.jackson.databind.annotation.JsonSerialize) as IKVM exposes it: the attribute form (marker here).
namespace com.fasterxml.jackson.databind.annotation
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false)]
    public sealed class JsonSerializeAttribute : System.Attribute
    {
        public JsonSerializeAttribute() { }

        public JsonSerializeAttribute(object[] definition) { }
    }
}
