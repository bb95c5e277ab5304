// Stand-in for swagger-core (io.swagger.v3.core.converter.ModelConverter) as IKVM exposes it: the model-converter interface (no member is called here).
namespace io.swagger.v3.core.converter
{
    public interface ModelConverter
    {
    }
}
