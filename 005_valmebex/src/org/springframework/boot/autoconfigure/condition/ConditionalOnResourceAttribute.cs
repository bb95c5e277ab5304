/*
 * Wraps the Java ConditionalOnResource annotation as a .NET attribute with one element, resources.
 * It is a string array written through a write-only property and read back through the explicit
 * resources() method.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure.condition
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.condition.ConditionalOnResource" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class ConditionalOnResourceAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.condition.ConditionalOnResource
    {
        // Applies a packed definition through setDefinition after this() has passed the
        // annotation's class to the base.
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ConditionalOnResourceAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        public ConditionalOnResourceAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.condition.ConditionalOnResource>.Value)
        {
        }

        // Casts the object stored under resources to string[]. The key must match the one the
        // setter below uses.
        string[] org.springframework.boot.autoconfigure.condition.ConditionalOnResource.resources()
        {
            return (string[])getValue("resources");
        }

        // No constructor takes resources, so C# sets it as a named argument, for example resources
        // = new[] { "a.txt" }.
        [global::IKVM.Attributes.HideFromJava]
        public string[] resources
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("resources", value); }
        }
    }
}
#pragma warning restore 1591, 0436, 0108
