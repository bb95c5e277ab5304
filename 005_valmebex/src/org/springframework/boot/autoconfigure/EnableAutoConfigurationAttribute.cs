/*
 * Wraps the Java EnableAutoConfiguration annotation as a .NET attribute with two elements, exclude
 * and excludeName. Both are set only as named properties, as no constructor takes them. Reads go
 * through the explicit interface methods, which fetch from AnnotationAttributeBase by key and
 * cast.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.EnableAutoConfiguration" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class EnableAutoConfigurationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.EnableAutoConfiguration
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public EnableAutoConfigurationAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        public EnableAutoConfigurationAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.EnableAutoConfiguration>.Value)
        {
        }

        // Returns what was stored under exclude as java.lang.Class[]. The cast fails if the stored
        // object has another runtime type.
        global::java.lang.Class[] org.springframework.boot.autoconfigure.EnableAutoConfiguration.exclude()
        {
            return (global::java.lang.Class[])getValue("exclude");
        }

        // Has only a setter, so C# code uses it as a named argument such as exclude = new[] {
        // typeof(X) } and reads it back through exclude().
        [global::IKVM.Attributes.HideFromJava]
        public global::System.Type[] exclude
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("exclude", value); }
        }

        string[] org.springframework.boot.autoconfigure.EnableAutoConfiguration.excludeName()
        {
            return (string[])getValue("excludeName");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] excludeName
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("excludeName", value); }
        }
    }
}
#pragma warning restore 1591, 0436, 0108
