// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.condition.ConditionalOnBean) as IKVM exposes it: the annotation interface; the project's ConditionalOnBeanAttribute implements it.
namespace org.springframework.boot.autoconfigure.condition
{
    public interface ConditionalOnBean
    {
        global::java.lang.Class[] annotation();
        global::java.lang.Class[] parameterizedContainer();
        global::java.lang.Class[] value();
        global::org.springframework.boot.autoconfigure.condition.SearchStrategy search();
        string[] name();
        string[] type();
    }
}
