// Stand-in for Jackson annotations (com.fasterxml.jackson.annotation.JsonIgnore) as IKVM exposes them: the attribute form. JsonTools leaves such members out.
namespace com.fasterxml.jackson.annotation
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false)]
    public sealed class JsonIgnoreAttribute : System.Attribute
    {
        public JsonIgnoreAttribute() { value = true; }

        public JsonIgnoreAttribute(bool value) { this.value = value; }

        /// <summary>IKVM form: the annotation's stored definition; "value" is read from it when present.</summary>
        public JsonIgnoreAttribute(object[] definition)
        {
            value = true;
            if (definition == null) return;
            for (int i = 0; i + 1 < definition.Length; i++)
                if ("value".Equals(definition[i]) && definition[i + 1] is bool b) value = b;
        }

        public bool value { get; set; }
    }
}
