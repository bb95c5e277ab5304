// Stand-in for the MongoDB Java driver (bson) (org.bson.codecs.pojo.annotations.BsonIgnore) as IKVM exposes it: the annotation interface; the project's BsonIgnoreAttribute implements it.
namespace org.bson.codecs.pojo.annotations
{
    public interface BsonIgnore
    {
    }
}
