/*
 * Carries the BSON property annotation on methods, fields and parameters. A positional string
 * becomes the "value" element and the useDiscriminator named argument becomes a boolean element.
 * Both are stored by name in the shared base and read back by the explicit interface methods.
 */
namespace org.bson.codecs.pojo.annotations
{

    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.Implements("org.bson.codecs.pojo.annotations.BsonProperty")]
    [global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Field | global::System.AttributeTargets.Parameter)]
    public sealed partial class BsonPropertyAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.bson.codecs.pojo.annotations.BsonProperty
    {

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public BsonPropertyAttribute(object[] definition)
            : this()
        {
            base.setDefinition(definition);
        }

        public BsonPropertyAttribute()
            : base(global::ikvm.@internal.ClassLiteral<global::org.bson.codecs.pojo.annotations.BsonProperty>.Value)
        {
        }

        [global::IKVM.Attributes.HideFromJava]
        public BsonPropertyAttribute(string value)
            : this()
        {
            // With [BsonProperty("name")], the string lands under "value", the same key that
            // value() casts back to string.
            base.setValue("value", value);
        }

        string global::org.bson.codecs.pojo.annotations.BsonProperty.value()
        {
            return (string)getValue("value");
        }

        bool global::org.bson.codecs.pojo.annotations.BsonProperty.useDiscriminator()
        {
            // Reads through the base's boolean accessor rather than a string cast, because this
            // element is written as a bool by the setter below.
            return getBooleanValue("useDiscriminator");
        }

        /// <summary>
        /// Set-only, like the discriminator's key, so it works as a named argument such as
        /// useDiscriminator = true; its element name must stay identical to the one read above.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        public bool useDiscriminator
        {        
            [global::IKVM.Attributes.HideFromJava]
            set
            {
                setValue("useDiscriminator", value);
            }
        }
    }
}
