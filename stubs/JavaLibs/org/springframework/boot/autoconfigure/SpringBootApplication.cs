// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.SpringBootApplication) as IKVM exposes it: the annotation interface; the project's SpringBootApplicationAttribute implements it.
namespace org.springframework.boot.autoconfigure
{
    public interface SpringBootApplication
    {
        bool proxyBeanMethods();
        global::java.lang.Class nameGenerator();
        global::java.lang.Class[] exclude();
        global::java.lang.Class[] scanBasePackageClasses();
        string[] excludeName();
        string[] scanBasePackages();
    }
}
