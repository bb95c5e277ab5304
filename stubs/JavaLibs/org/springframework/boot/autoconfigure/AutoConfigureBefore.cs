// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.AutoConfigureBefore) as IKVM exposes it: the annotation interface; the project's AutoConfigureBeforeAttribute implements it.
namespace org.springframework.boot.autoconfigure
{
    public interface AutoConfigureBefore
    {
        global::java.lang.Class[] value();
        string[] name();
    }
}
