/*
 * Wraps the Java ConditionalOnSingleCandidate annotation as a .NET attribute whose elements are
 * single values rather than arrays. value takes one Type through a constructor, type is one
 * string, and search is a SearchStrategy. Write-only properties and the constructor call setValue,
 * and the explicit interface methods read by the same keys and cast.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure.condition
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.condition.ConditionalOnSingleCandidate" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class ConditionalOnSingleCandidateAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.condition.ConditionalOnSingleCandidate
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ConditionalOnSingleCandidateAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        public ConditionalOnSingleCandidateAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.condition.ConditionalOnSingleCandidate>.Value)
        {
        }

        // Takes a single Type, whereas ConditionalOnBean and ConditionalOnMissingBean take Type
        // arrays.
        [global::IKVM.Attributes.HideFromJava]
        public ConditionalOnSingleCandidateAttribute(global::System.Type value) : this()
        {
            setValue("value", value);
        }

        // Casts the stored object to one java.lang.Class, not an array.
        global::java.lang.Class org.springframework.boot.autoconfigure.condition.ConditionalOnSingleCandidate.value()
        {
            return (global::java.lang.Class)getValue("value");
        }

        // type is one class-name string. The cast yields null if getValue returns null.
        string org.springframework.boot.autoconfigure.condition.ConditionalOnSingleCandidate.type()
        {
            return (string)getValue("type");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string type
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("type", value); }
        }

        // Casts to the Java SearchStrategy class although the setter takes SearchStrategy.__Enum.
        // The cast holds only if the stored object has the Java type when read.
        global::org.springframework.boot.autoconfigure.condition.SearchStrategy org.springframework.boot.autoconfigure.condition.ConditionalOnSingleCandidate.search()
        {
            return (global::org.springframework.boot.autoconfigure.condition.SearchStrategy)getValue("search");
        }

        [global::IKVM.Attributes.HideFromJava]
        public global::org.springframework.boot.autoconfigure.condition.SearchStrategy.__Enum search
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("search", value); }
        }
    }
}
#pragma warning restore 1591, 0436, 0108
