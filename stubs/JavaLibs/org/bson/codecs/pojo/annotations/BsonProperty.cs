// Stand-in for the MongoDB Java driver (bson) (org.bson.codecs.pojo.annotations.BsonProperty) as IKVM exposes it: the annotation interface; the project's BsonPropertyAttribute implements it.
namespace org.bson.codecs.pojo.annotations
{
    public interface BsonProperty
    {
        bool useDiscriminator();
        string value();
    }
}
