// Stand-in for Jackson annotations (com.fasterxml.jackson.annotation.JsonTypeName) as IKVM exposes them: the attribute form.
namespace com.fasterxml.jackson.annotation
{
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class JsonTypeNameAttribute : System.Attribute
    {
        public JsonTypeNameAttribute() { }

        public JsonTypeNameAttribute(string value) { this.value = value; }

        public JsonTypeNameAttribute(object[] definition)
        {
            if (definition == null) return;
            for (int i = 0; i + 1 < definition.Length; i++)
                if ("value".Equals(definition[i]) && definition[i + 1] is string s) value = s;
        }

        public string value { get; set; }
    }
}
