// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.AutoConfigureOrder) as IKVM exposes it: the annotation interface; the project's AutoConfigureOrderAttribute implements it.
namespace org.springframework.boot.autoconfigure
{
    public interface AutoConfigureOrder
    {
        int value();
    }
}
