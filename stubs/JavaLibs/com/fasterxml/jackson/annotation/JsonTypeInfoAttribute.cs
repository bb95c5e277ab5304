// Stand-in for Jackson annotations (com.fasterxml.jackson.annotation.JsonTypeInfo) as IKVM exposes them: the attribute form. JsonTools writes/reads the type property it names.
namespace com.fasterxml.jackson.annotation
{
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Interface | System.AttributeTargets.Field | System.AttributeTargets.Method | System.AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class JsonTypeInfoAttribute : System.Attribute
    {
        public JsonTypeInfoAttribute()
        {
            use = JsonTypeInfo.Id.__Enum.CLASS;
            include = JsonTypeInfo.As.__Enum.PROPERTY;
        }

        /// <summary>IKVM form: the annotation's stored definition (name/value pairs after the descriptor).</summary>
        public JsonTypeInfoAttribute(object[] definition) : this()
        {
            if (definition == null) return;
            for (int i = 0; i + 1 < definition.Length; i++)
            {
                if (!(definition[i] is string key)) continue;
                object v = definition[i + 1];
                string enumName = v is object[] e && e.Length >= 3 ? e[2] as string : null;
                if (key == "use" && enumName != null && System.Enum.TryParse(enumName, out JsonTypeInfo.Id.__Enum u)) use = u;
                else if (key == "include" && enumName != null && System.Enum.TryParse(enumName, out JsonTypeInfo.As.__Enum inc)) include = inc;
                else if (key == "property" && v is string p) property = p;
            }
        }

        public JsonTypeInfo.Id.__Enum use { get; set; }
        public JsonTypeInfo.As.__Enum include { get; set; }
        /// <summary>Null means the id's default name ("@class" for CLASS).</summary>
        public string property { get; set; }
    }
}
