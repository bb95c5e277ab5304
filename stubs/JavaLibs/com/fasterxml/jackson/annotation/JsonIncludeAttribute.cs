// Stand-in for Jackson annotations (com.fasterxml.jackson.annotation.JsonInclude) as IKVM exposes them: the attribute form. JsonTools reads value.
namespace com.fasterxml.jackson.annotation
{
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Field | System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Parameter, AllowMultiple = false)]
    public sealed class JsonIncludeAttribute : System.Attribute
    {
        public JsonIncludeAttribute() { value = JsonInclude.Include.__Enum.ALWAYS; }

        public JsonIncludeAttribute(JsonInclude.Include.__Enum value) { this.value = value; }

        /// <summary>IKVM form: the annotation's stored definition; "value" is read from it when present.</summary>
        public JsonIncludeAttribute(object[] definition)
        {
            value = JsonInclude.Include.__Enum.ALWAYS;
            if (definition == null) return;
            for (int i = 0; i + 1 < definition.Length; i++)
            {
                if ("value".Equals(definition[i]) && definition[i + 1] is object[] e && e.Length >= 3 && e[2] is string name
                    && System.Enum.TryParse(name, out JsonInclude.Include.__Enum v))
                    value = v;
            }
        }

        public JsonInclude.Include.__Enum value { get; set; }
    }
}
