/*
 * Wraps the Java ConditionalOnRepositoryType annotation as a .NET attribute that has no write-only
 * properties. store and type are set together by one constructor and read back through explicit
 * interface methods that cast what AnnotationAttributeBase holds.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure.data
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.data.ConditionalOnRepositoryType" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class ConditionalOnRepositoryTypeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.data.ConditionalOnRepositoryType
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ConditionalOnRepositoryTypeAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        // Has no access modifier and so is private. Code outside the class builds the attribute
        // only through the definition constructor or the store-and-type constructor.
        ConditionalOnRepositoryTypeAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.data.ConditionalOnRepositoryType>.Value)
        {
        }

        [global::IKVM.Attributes.HideFromJava]
        public ConditionalOnRepositoryTypeAttribute(string store, global::org.springframework.boot.autoconfigure.data.RepositoryType.__Enum type) : this()
        {
            // Both keys are written in turn, so an attribute built this way always carries store
            // and type.
            setValue("store", store);
            setValue("type", type);
        }

        string org.springframework.boot.autoconfigure.data.ConditionalOnRepositoryType.store()
        {
            return (string)getValue("store");
        }

        // Casts to the Java RepositoryType class, while the constructor takes
        // RepositoryType.__Enum.
        global::org.springframework.boot.autoconfigure.data.RepositoryType org.springframework.boot.autoconfigure.data.ConditionalOnRepositoryType.type()
        {
            return (global::org.springframework.boot.autoconfigure.data.RepositoryType)getValue("type");
        }
    }
}
#pragma warning restore 1591, 0436, 0108
