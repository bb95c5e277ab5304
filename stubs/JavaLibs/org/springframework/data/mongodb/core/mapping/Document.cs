// Stand-in for Spring Data (org.springframework.data.mongodb.core.mapping.Document) as IKVM exposes it: the annotation interface; the project's DocumentAttribute implements it.
namespace org.springframework.data.mongodb.core.mapping
{
    public interface Document
    {
        string collation();
        string collection();
        string language();
        string value();
    }
}
