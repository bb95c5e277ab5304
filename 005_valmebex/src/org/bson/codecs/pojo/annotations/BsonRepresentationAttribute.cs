/*
 * Maps the BSON representation annotation onto methods and fields. Unlike the sibling attributes,
 * it has no public parameterless constructor, so .NET code must pick a BsonType enum value, or a
 * caller must supply a full definition array.
 */
namespace org.bson.codecs.pojo.annotations
{
    using System;

    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.Implements("org.bson.codecs.pojo.annotations.BsonRepresentation")]
    [global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Field)]
    public sealed partial class BsonRepresentationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.bson.codecs.pojo.annotations.BsonRepresentation
    {

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public BsonRepresentationAttribute(object[] definition)
            : this()
        {
            base.setDefinition(definition);
        }

        /// <summary>
        /// Private so that no instance is built without a value from .NET code; both public
        /// constructors still chain here to bind the annotation type.
        /// </summary>
        private BsonRepresentationAttribute()
            : base(global::ikvm.@internal.ClassLiteral<global::org.bson.codecs.pojo.annotations.BsonRepresentation>.Value)
        {
        }

        [global::IKVM.Attributes.HideFromJava]
        public BsonRepresentationAttribute(org.bson.BsonType.__Enum value)
            : this()
        {
            // Stores the enum argument under "value", the key that value() reads back.
            base.setValue("value", value);
        }

        org.bson.BsonType org.bson.codecs.pojo.annotations.BsonRepresentation.value()
        {
            return (org.bson.BsonType)getValue("value");
        }
    }
}
