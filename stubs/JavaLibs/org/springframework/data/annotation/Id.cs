// Stand-in for Spring Data (org.springframework.data.annotation.Id) as IKVM exposes it: the annotation interface; the project's IdAttribute implements it.
namespace org.springframework.data.annotation
{
    public interface Id
    {
    }
}
