// Stand-in for the MongoDB Java driver (bson) (org.bson.codecs.pojo.annotations.BsonDiscriminator) as IKVM exposes it: the annotation interface; the project's BsonDiscriminatorAttribute implements it.
namespace org.bson.codecs.pojo.annotations
{
    public interface BsonDiscriminator
    {
        string key();
        string value();
    }
}
