// Stand-in for the MongoDB Java driver (bson) (org.bson.codecs.pojo.annotations.BsonId) as IKVM exposes it: the annotation interface; the project's BsonIdAttribute implements it.
namespace org.bson.codecs.pojo.annotations
{
    public interface BsonId
    {
    }
}
