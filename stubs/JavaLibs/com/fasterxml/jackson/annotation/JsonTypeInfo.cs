// Stand-in for Jackson annotations (com.fasterxml.jackson.annotation.JsonTypeInfo) as IKVM exposes them: the annotation interface with its Id and As enums.
namespace com.fasterxml.jackson.annotation
{
    public interface JsonTypeInfo
    {
        /// <summary>The Java enum JsonTypeInfo.Id; constants usable as attribute arguments.</summary>
        public sealed class Id
        {
            public enum __Enum { NONE, CLASS, MINIMAL_CLASS, NAME, DEDUCTION, CUSTOM }

            public const __Enum NONE = __Enum.NONE;
            public const __Enum CLASS = __Enum.CLASS;
            public const __Enum MINIMAL_CLASS = __Enum.MINIMAL_CLASS;
            public const __Enum NAME = __Enum.NAME;
            public const __Enum DEDUCTION = __Enum.DEDUCTION;
            public const __Enum CUSTOM = __Enum.CUSTOM;

            private Id() { }
        }

        /// <summary>The Java enum JsonTypeInfo.As; constants usable as attribute arguments.</summary>
        public sealed class As
        {
            public enum __Enum { PROPERTY, WRAPPER_OBJECT, WRAPPER_ARRAY, EXTERNAL_PROPERTY, EXISTING_PROPERTY }

            public const __Enum PROPERTY = __Enum.PROPERTY;
            public const __Enum WRAPPER_OBJECT = __Enum.WRAPPER_OBJECT;
            public const __Enum WRAPPER_ARRAY = __Enum.WRAPPER_ARRAY;
            public const __Enum EXTERNAL_PROPERTY = __Enum.EXTERNAL_PROPERTY;
            public const __Enum EXISTING_PROPERTY = __Enum.EXISTING_PROPERTY;

            private As() { }
        }
    }
}
