// Stand-in for Jackson annotations (com.fasterxml.jackson.annotation.JsonIgnore) as IKVM exposes them: the annotation interface.
namespace com.fasterxml.jackson.annotation
{
    public interface JsonIgnore
    {
    }
}
