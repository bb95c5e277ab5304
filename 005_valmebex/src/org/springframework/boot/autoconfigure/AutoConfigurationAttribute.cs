/*
 * Exposes the Java annotation AutoConfiguration as a .NET attribute through IKVM's
 * AnnotationAttributeBase, so the same element values can be written from C# and read back through
 * the Java interface. Each element is stored in the base under a string key. Write-only properties
 * and constructors call setValue, and the explicit interface methods call getValue with the same
 * key and cast the result. The value element has a constructor argument, while before, beforeName,
 * after and afterName are set as named properties. Each key must match between writer and reader,
 * or reads will not see what was written.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.AutoConfiguration" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class AutoConfigurationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.AutoConfiguration
    {
        // Builds the attribute from a packed definition array handed to setDefinition. this() runs
        // first, so the base has already received the annotation's class when the definition is
        // applied.
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public AutoConfigurationAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        public AutoConfigurationAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.AutoConfiguration>.Value)
        {
        }

        [global::IKVM.Attributes.HideFromJava]
        public AutoConfigurationAttribute(string value) : this()
        {
            setValue("value", value);
        }

        // Returns the object stored under the value key cast to string. If getValue returns null,
        // the cast passes it through as null.
        string org.springframework.boot.autoconfigure.AutoConfiguration.value()
        {
            return (string)getValue("value");
        }

        global::java.lang.Class[] org.springframework.boot.autoconfigure.AutoConfiguration.before()
        {
            return (global::java.lang.Class[])getValue("before");
        }

        [global::IKVM.Attributes.HideFromJava]
        public global::System.Type[] before
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("before", value); }
        }

        string[] org.springframework.boot.autoconfigure.AutoConfiguration.beforeName()
        {
            return (string[])getValue("beforeName");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] beforeName
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("beforeName", value); }
        }

        global::java.lang.Class[] org.springframework.boot.autoconfigure.AutoConfiguration.after()
        {
            return (global::java.lang.Class[])getValue("after");
        }

        [global::IKVM.Attributes.HideFromJava]
        public global::System.Type[] after
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("after", value); }
        }

        string[] org.springframework.boot.autoconfigure.AutoConfiguration.afterName()
        {
            return (string[])getValue("afterName");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] afterName
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("afterName", value); }
        }
    }
}
#pragma warning restore 1591, 0436, 0108
