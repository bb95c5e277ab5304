// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.data.ConditionalOnRepositoryType) as IKVM exposes it: the annotation interface; the project's ConditionalOnRepositoryTypeAttribute implements it.
namespace org.springframework.boot.autoconfigure.data
{
    public interface ConditionalOnRepositoryType
    {
        global::org.springframework.boot.autoconfigure.data.RepositoryType type();
        string store();
    }
}
