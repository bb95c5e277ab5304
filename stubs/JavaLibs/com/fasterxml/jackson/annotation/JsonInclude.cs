// Stand-in for Jackson annotations (com.fasterxml.jackson.annotation.JsonInclude) as IKVM exposes them: the annotation interface with its Include enum.
namespace com.fasterxml.jackson.annotation
{
    public interface JsonInclude
    {
        /// <summary>The Java enum JsonInclude.Include; its constants are usable as attribute arguments.</summary>
        public sealed class Include
        {
            public enum __Enum { ALWAYS, NON_NULL, NON_ABSENT, NON_EMPTY, NON_DEFAULT, CUSTOM, USE_DEFAULTS }

            public const __Enum ALWAYS = __Enum.ALWAYS;
            public const __Enum NON_NULL = __Enum.NON_NULL;
            public const __Enum NON_ABSENT = __Enum.NON_ABSENT;
            public const __Enum NON_EMPTY = __Enum.NON_EMPTY;
            public const __Enum NON_DEFAULT = __Enum.NON_DEFAULT;
            public const __Enum CUSTOM = __Enum.CUSTOM;
            public const __Enum USE_DEFAULTS = __Enum.USE_DEFAULTS;

            private Include() { }
        }
    }
}
