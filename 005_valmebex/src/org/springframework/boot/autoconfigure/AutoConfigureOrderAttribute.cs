/*
 * Wraps the Java AutoConfigureOrder annotation, whose one element is an int, as a .NET attribute.
 * Unlike most wrappers in this set, its AttributeUsage also admits methods and fields.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.AutoConfigureOrder" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Field | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class AutoConfigureOrderAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.AutoConfigureOrder
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public AutoConfigureOrderAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        public AutoConfigureOrderAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.AutoConfigureOrder>.Value)
        {
        }

        // Stores the order number under value; for example, new AutoConfigureOrderAttribute(10)
        // puts 10 there for value() to return.
        [global::IKVM.Attributes.HideFromJava]
        public AutoConfigureOrderAttribute(int value) : this()
        {
            setValue("value", value);
        }

        // Uses getIntValue rather than a cast on getValue, since the element is a primitive int
        // and not a reference type.
        int org.springframework.boot.autoconfigure.AutoConfigureOrder.value()
        {
            return getIntValue("value");
        }
    }
}
#pragma warning restore 1591, 0436, 0108
