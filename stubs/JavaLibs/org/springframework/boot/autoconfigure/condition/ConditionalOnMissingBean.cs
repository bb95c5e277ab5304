// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean) as IKVM exposes it: the annotation interface; the project's ConditionalOnMissingBeanAttribute implements it.
namespace org.springframework.boot.autoconfigure.condition
{
    public interface ConditionalOnMissingBean
    {
        global::java.lang.Class[] annotation();
        global::java.lang.Class[] ignored();
        global::java.lang.Class[] parameterizedContainer();
        global::java.lang.Class[] value();
        global::org.springframework.boot.autoconfigure.condition.SearchStrategy search();
        string[] ignoredType();
        string[] name();
        string[] type();
    }
}
