// Stand-in for Jackson annotations (com.fasterxml.jackson.annotation.JsonProperty) as IKVM exposes them: the attribute form. JsonTools uses the name.
namespace com.fasterxml.jackson.annotation
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false)]
    public sealed class JsonPropertyAttribute : System.Attribute
    {
        public JsonPropertyAttribute() { }

        public JsonPropertyAttribute(string value) { this.value = value; }

        public string value { get; set; }
    }
}
