// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.condition.ConditionalOnResource) as IKVM exposes it: the annotation interface; the project's ConditionalOnResourceAttribute implements it.
namespace org.springframework.boot.autoconfigure.condition
{
    public interface ConditionalOnResource
    {
        string[] resources();
    }
}
