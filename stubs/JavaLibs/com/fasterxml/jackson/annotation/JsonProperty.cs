// Stand-in for Jackson annotations (com.fasterxml.jackson.annotation.JsonProperty) as IKVM exposes them: the annotation interface.
namespace com.fasterxml.jackson.annotation
{
    public interface JsonProperty
    {
    }
}
