/*
 * Wraps the Java ConditionalOnProperty annotation as a .NET attribute whose elements are strings
 * and a boolean. value is set through a constructor taking a string array, and prefix, name,
 * havingValue and matchIfMissing through write-only properties. Explicit interface methods read
 * each element from AnnotationAttributeBase under the same key. Strings and string arrays are
 * cast, and matchIfMissing is read with getBooleanValue.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure.condition
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.condition.ConditionalOnProperty" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class ConditionalOnPropertyAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.condition.ConditionalOnProperty
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ConditionalOnPropertyAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        public ConditionalOnPropertyAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.condition.ConditionalOnProperty>.Value)
        {
        }

        // Stores the string array under value; for example, new
        // ConditionalOnPropertyAttribute(new[] { "enabled" }) gives value() a one-element array.
        [global::IKVM.Attributes.HideFromJava]
        public ConditionalOnPropertyAttribute(string[] value) : this()
        {
            setValue("value", value);
        }

        string[] org.springframework.boot.autoconfigure.condition.ConditionalOnProperty.value()
        {
            return (string[])getValue("value");
        }

        // prefix is a single string, not an array, so it is cast to string, whereas name and value
        // are cast to string[].
        string org.springframework.boot.autoconfigure.condition.ConditionalOnProperty.prefix()
        {
            return (string)getValue("prefix");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string prefix
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("prefix", value); }
        }

        string[] org.springframework.boot.autoconfigure.condition.ConditionalOnProperty.name()
        {
            return (string[])getValue("name");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] name
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("name", value); }
        }

        // Returns the stored havingValue string. If getValue returns null, the cast passes it
        // through as null.
        string org.springframework.boot.autoconfigure.condition.ConditionalOnProperty.havingValue()
        {
            return (string)getValue("havingValue");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string havingValue
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("havingValue", value); }
        }

        // Read with getBooleanValue because the Java element is a primitive boolean. In these
        // wrappers, a cast on getValue is used only for reference-typed elements.
        bool org.springframework.boot.autoconfigure.condition.ConditionalOnProperty.matchIfMissing()
        {
            return getBooleanValue("matchIfMissing");
        }

        [global::IKVM.Attributes.HideFromJava]
        public bool matchIfMissing
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("matchIfMissing", value); }
        }
    }
}
#pragma warning restore 1591, 0436, 0108
