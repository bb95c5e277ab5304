/*
 * Puts the Spring Data id annotation on methods, fields or interfaces. It has no elements, so an
 * instance is either empty or filled from a definition array.
 */
namespace org.springframework.data.annotation
{

    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.Implements("org.springframework.data.annotation.Id")]
    [global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Field | global::System.AttributeTargets.Interface)]
    public sealed partial class IdAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.data.annotation.Id
    {

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public IdAttribute(object[] definition)
            : this()
        {
            // Applied after this() so the entries are added to an instance already bound to the Id
            // annotation type.
            base.setDefinition(definition);
        }

        public IdAttribute()
            : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.data.annotation.Id>.Value)
        {
        }
    }

}
