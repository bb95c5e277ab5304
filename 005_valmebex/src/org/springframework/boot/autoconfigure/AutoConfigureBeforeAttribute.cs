/*
 * Wraps the Java AutoConfigureBefore annotation as a .NET attribute. The constructor taking a Type
 * array stores it under value, and the name property stores a string array. The explicit interface
 * methods read both keys back from AnnotationAttributeBase with casts.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.AutoConfigureBefore" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class AutoConfigureBeforeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.AutoConfigureBefore
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public AutoConfigureBeforeAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        public AutoConfigureBeforeAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.AutoConfigureBefore>.Value)
        {
        }

        // Not visible to Java code. Stores .NET Type objects under value, while value() below
        // casts the stored object to java.lang.Class[], so that read succeeds only if the object
        // held under the key has that runtime type.
        [global::IKVM.Attributes.HideFromJava]
        public AutoConfigureBeforeAttribute(global::System.Type[] value) : this()
        {
            setValue("value", value);
        }

        global::java.lang.Class[] org.springframework.boot.autoconfigure.AutoConfigureBefore.value()
        {
            return (global::java.lang.Class[])getValue("value");
        }

        string[] org.springframework.boot.autoconfigure.AutoConfigureBefore.name()
        {
            return (string[])getValue("name");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] name
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("name", value); }
        }
    }
}
#pragma warning restore 1591, 0436, 0108
