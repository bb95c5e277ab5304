/*
 * Wraps the Java ConditionalOnBean annotation as a .NET attribute that can also sit on methods.
 * Its elements are value, type, annotation, name, search and parameterizedContainer, each stored
 * in AnnotationAttributeBase under its own string key. value is set through a constructor taking a
 * Type array and the rest through write-only properties. All of them are read back by explicit
 * interface methods that call getValue and cast.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure.condition
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.condition.ConditionalOnBean" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class ConditionalOnBeanAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.condition.ConditionalOnBean
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ConditionalOnBeanAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        public ConditionalOnBeanAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.condition.ConditionalOnBean>.Value)
        {
        }

        // Chains to this() first, which passes the annotation's class to the base, and then stores
        // the Type array under value.
        [global::IKVM.Attributes.HideFromJava]
        public ConditionalOnBeanAttribute(global::System.Type[] value) : this()
        {
            setValue("value", value);
        }

        global::java.lang.Class[] org.springframework.boot.autoconfigure.condition.ConditionalOnBean.value()
        {
            return (global::java.lang.Class[])getValue("value");
        }

        // type holds class names as strings, whereas value holds Type objects. The two are kept
        // under separate keys and read back separately.
        string[] org.springframework.boot.autoconfigure.condition.ConditionalOnBean.type()
        {
            return (string[])getValue("type");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] type
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("type", value); }
        }

        global::java.lang.Class[] org.springframework.boot.autoconfigure.condition.ConditionalOnBean.annotation()
        {
            return (global::java.lang.Class[])getValue("annotation");
        }

        [global::IKVM.Attributes.HideFromJava]
        public global::System.Type[] annotation
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("annotation", value); }
        }

        string[] org.springframework.boot.autoconfigure.condition.ConditionalOnBean.name()
        {
            return (string[])getValue("name");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] name
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("name", value); }
        }

        // Casts the stored object to the Java SearchStrategy type, while the search setter takes
        // SearchStrategy.__Enum. The cast succeeds only if the object stored under search has the
        // SearchStrategy runtime type when read.
        global::org.springframework.boot.autoconfigure.condition.SearchStrategy org.springframework.boot.autoconfigure.condition.ConditionalOnBean.search()
        {
            return (global::org.springframework.boot.autoconfigure.condition.SearchStrategy)getValue("search");
        }

        // Takes the .NET __Enum form of SearchStrategy, which C# attribute syntax accepts as a
        // constant argument, unlike a class-typed value.
        [global::IKVM.Attributes.HideFromJava]
        public global::org.springframework.boot.autoconfigure.condition.SearchStrategy.__Enum search
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("search", value); }
        }

        // parameterizedContainer is another Class array, read with the same cast as value and
        // annotation. Each of the three has its own key.
        global::java.lang.Class[] org.springframework.boot.autoconfigure.condition.ConditionalOnBean.parameterizedContainer()
        {
            return (global::java.lang.Class[])getValue("parameterizedContainer");
        }

        [global::IKVM.Attributes.HideFromJava]
        public global::System.Type[] parameterizedContainer
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("parameterizedContainer", value); }
        }
    }
}
#pragma warning restore 1591, 0436, 0108
