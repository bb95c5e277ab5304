/*
 * Marks a method, field or parameter with the BSON id annotation. It has no elements, so its only
 * state is the annotation type bound by the parameterless constructor plus anything a definition
 * array adds.
 */
namespace org.bson.codecs.pojo.annotations
{

    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.Implements("org.bson.codecs.pojo.annotations.BsonId")]
    [global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Field | global::System.AttributeTargets.Parameter)]
    public sealed partial class BsonIdAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.bson.codecs.pojo.annotations.BsonId
    {

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public BsonIdAttribute(object[] definition)
            : this()
        {
            // The definition is applied after this() has bound the annotation type, so the base
            // already knows which annotation the entries belong to.
            base.setDefinition(definition);
        }

        public BsonIdAttribute()
            : base(global::ikvm.@internal.ClassLiteral<global::org.bson.codecs.pojo.annotations.BsonId>.Value)
        {
        }
    }

}
