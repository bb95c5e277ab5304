// Stand-in for Swagger annotations (io.swagger.v3.oas.annotations.media.Schema) as IKVM exposes them: the attribute form (API documentation metadata only).
namespace io.swagger.v3.oas.annotations.media
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false)]
    public sealed class SchemaAttribute : System.Attribute
    {
        public SchemaAttribute() { }

        /// <summary>IKVM form: the annotation's stored definition.</summary>
        public SchemaAttribute(object[] definition) { this.definition = definition; }

        private readonly object[] definition;

        public string description { get; set; }
        public string example { get; set; }
        public string defaultValue { get; set; }
        public string[] allowableValues { get; set; }
        public bool required { get; set; }
        public bool hidden { get; set; }
        public Schema.RequiredMode.__Enum requiredMode { get; set; }
        public System.Type[] oneOf { get; set; }
    }
}
