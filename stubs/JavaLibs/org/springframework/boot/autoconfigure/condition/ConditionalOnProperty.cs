// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.condition.ConditionalOnProperty) as IKVM exposes it: the annotation interface; the project's ConditionalOnPropertyAttribute implements it.
namespace org.springframework.boot.autoconfigure.condition
{
    public interface ConditionalOnProperty
    {
        bool matchIfMissing();
        string havingValue();
        string prefix();
        string[] name();
        string[] value();
    }
}
