/*
 * Wraps the Java ConditionalOnClass annotation as a .NET attribute with two elements. value is
 * stored from a constructor taking a Type array, and name is a string array set through a
 * write-only property. The explicit interface methods read each element back from
 * AnnotationAttributeBase by key and cast it.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure.condition
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.condition.ConditionalOnClass" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class ConditionalOnClassAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.condition.ConditionalOnClass
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ConditionalOnClassAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        public ConditionalOnClassAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.condition.ConditionalOnClass>.Value)
        {
        }

        // Chains to this() so the base receives the annotation's class, then stores the Types
        // under value. value() later casts that object to java.lang.Class[].
        [global::IKVM.Attributes.HideFromJava]
        public ConditionalOnClassAttribute(global::System.Type[] value) : this()
        {
            setValue("value", value);
        }

        global::java.lang.Class[] org.springframework.boot.autoconfigure.condition.ConditionalOnClass.value()
        {
            return (global::java.lang.Class[])getValue("value");
        }

        // Returns the string array stored under name, a separate key from the Type objects kept
        // under value.
        string[] org.springframework.boot.autoconfigure.condition.ConditionalOnClass.name()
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
