// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.EnableAutoConfiguration) as IKVM exposes it: the annotation interface; the project's EnableAutoConfigurationAttribute implements it.
namespace org.springframework.boot.autoconfigure
{
    public interface EnableAutoConfiguration
    {
        global::java.lang.Class[] exclude();
        string[] excludeName();
    }
}
