// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.condition.ConditionalOnClass) as IKVM exposes it: the annotation interface; the project's ConditionalOnClassAttribute implements it.
namespace org.springframework.boot.autoconfigure.condition
{
    public interface ConditionalOnClass
    {
        global::java.lang.Class[] value();
        string[] name();
    }
}
