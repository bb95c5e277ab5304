// Stand-in for Swagger annotations (io.swagger.v3.oas.annotations.media.Schema) as IKVM exposes them: the annotation interface with its RequiredMode enum.
namespace io.swagger.v3.oas.annotations.media
{
    public interface Schema
    {
        public sealed class RequiredMode
        {
            public enum __Enum { AUTO, REQUIRED, NOT_REQUIRED }

            public const __Enum AUTO = __Enum.AUTO;
            public const __Enum REQUIRED = __Enum.REQUIRED;
            public const __Enum NOT_REQUIRED = __Enum.NOT_REQUIRED;

            private RequiredMode() { }
        }
    }
}
