// Stand-in for swagger-core (io.swagger.v3.core.converter.AbstractModelConverter) as IKVM exposes it: the base of model converters (no member is called here).
namespace io.swagger.v3.core.converter
{
    public abstract class AbstractModelConverter : global::java.lang.Object, ModelConverter
    {
    }
}
