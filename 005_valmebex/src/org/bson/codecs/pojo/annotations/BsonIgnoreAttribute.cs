/*
 * Lets a method or field carry the BSON ignore annotation. It has no elements, so an instance is
 * either built empty or filled from a definition array through the shared base.
 */
namespace org.bson.codecs.pojo.annotations
{

    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.Implements("org.bson.codecs.pojo.annotations.BsonIgnore")]
    [global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Field)]
    public sealed partial class BsonIgnoreAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.bson.codecs.pojo.annotations.BsonIgnore
    {

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public BsonIgnoreAttribute(object[] definition)
            : this()
        {
            base.setDefinition(definition);
        }

        /// <summary>
        /// Binds the attribute to the BsonIgnore annotation type through its class literal; the
        /// other constructor chains here first.
        /// </summary>
        public BsonIgnoreAttribute()
            : base(global::ikvm.@internal.ClassLiteral<global::org.bson.codecs.pojo.annotations.BsonIgnore>.Value)
        {
        }
    }

}
