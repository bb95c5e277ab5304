// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.AutoConfiguration) as IKVM exposes it: the annotation interface; the project's AutoConfigurationAttribute implements it.
namespace org.springframework.boot.autoconfigure
{
    public interface AutoConfiguration
    {
        global::java.lang.Class[] after();
        global::java.lang.Class[] before();
        string value();
        string[] afterName();
        string[] beforeName();
    }
}
