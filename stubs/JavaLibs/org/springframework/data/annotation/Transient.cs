// Stand-in for Spring Data (org.springframework.data.annotation.Transient) as IKVM exposes it: the annotation interface.
namespace org.springframework.data.annotation
{
    public interface Transient
    {
    }
}
