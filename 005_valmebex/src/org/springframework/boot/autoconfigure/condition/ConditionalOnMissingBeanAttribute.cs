/*
 * Wraps the Java ConditionalOnMissingBean annotation as a .NET attribute that can also sit on
 * methods. It has the same value, type, annotation, name, search and parameterizedContainer
 * elements as the ConditionalOnBean wrapper, plus ignored and ignoredType, all kept in
 * AnnotationAttributeBase under string keys. Only value has a constructor. Every other element is
 * written by a write-only property and read by an explicit interface method that calls getValue
 * with the same key and casts the result.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure.condition
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class ConditionalOnMissingBeanAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ConditionalOnMissingBeanAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        public ConditionalOnMissingBeanAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean>.Value)
        {
        }

        // Stores the Type array under value after this() has passed the annotation's class to the
        // base.
        [global::IKVM.Attributes.HideFromJava]
        public ConditionalOnMissingBeanAttribute(global::System.Type[] value) : this()
        {
            setValue("value", value);
        }

        global::java.lang.Class[] org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean.value()
        {
            return (global::java.lang.Class[])getValue("value");
        }

        string[] org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean.type()
        {
            return (string[])getValue("type");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] type
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("type", value); }
        }

        // ignored is read as java.lang.Class[], while its setter takes System.Type[]. The cast
        // holds only if the stored object has the Java array type when read.
        global::java.lang.Class[] org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean.ignored()
        {
            return (global::java.lang.Class[])getValue("ignored");
        }

        [global::IKVM.Attributes.HideFromJava]
        public global::System.Type[] ignored
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("ignored", value); }
        }

        // ignoredType is the string-array counterpart of ignored, kept under its own key so the
        // two lists never mix.
        string[] org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean.ignoredType()
        {
            return (string[])getValue("ignoredType");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] ignoredType
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("ignoredType", value); }
        }

        // annotation holds Class objects, read with the same cast as value and ignored.
        global::java.lang.Class[] org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean.annotation()
        {
            return (global::java.lang.Class[])getValue("annotation");
        }

        [global::IKVM.Attributes.HideFromJava]
        public global::System.Type[] annotation
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("annotation", value); }
        }

        // name holds string names, read back as a plain string array.
        string[] org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean.name()
        {
            return (string[])getValue("name");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] name
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("name", value); }
        }

        // Returns the stored object cast to the Java SearchStrategy class, not to the
        // SearchStrategy.__Enum type the setter accepts.
        global::org.springframework.boot.autoconfigure.condition.SearchStrategy org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean.search()
        {
            return (global::org.springframework.boot.autoconfigure.condition.SearchStrategy)getValue("search");
        }

        // Uses the .NET enum SearchStrategy.__Enum, which C# allows as an attribute named
        // argument, unlike a class-typed value.
        [global::IKVM.Attributes.HideFromJava]
        public global::org.springframework.boot.autoconfigure.condition.SearchStrategy.__Enum search
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("search", value); }
        }

        global::java.lang.Class[] org.springframework.boot.autoconfigure.condition.ConditionalOnMissingBean.parameterizedContainer()
        {
            return (global::java.lang.Class[])getValue("parameterizedContainer");
        }

        // Takes .NET Types like the other Class-array setters and stores them under
        // parameterizedContainer for parameterizedContainer() to read.
        [global::IKVM.Attributes.HideFromJava]
        public global::System.Type[] parameterizedContainer
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("parameterizedContainer", value); }
        }
    }
}
#pragma warning restore 1591, 0436, 0108
