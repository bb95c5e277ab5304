// Stand-in for the MongoDB Java driver (bson) (org.bson.codecs.pojo.annotations.BsonRepresentation) as IKVM exposes it: the annotation interface; the project's BsonRepresentationAttribute implements it.
namespace org.bson.codecs.pojo.annotations
{
    public interface BsonRepresentation
    {
        global::org.bson.BsonType value();
    }
}
