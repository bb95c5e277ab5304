/*
 * Exposes the BSON discriminator annotation as a .NET attribute for any type declaration. The
 * constructors and the setter store element values by name in the shared annotation base, and the
 * interface methods read them back by the same names, so "value" and "key" are the strings that
 * tie writers to readers.
 */
namespace org.bson.codecs.pojo.annotations
{

    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.Implements("org.bson.codecs.pojo.annotations.BsonDiscriminator")]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed partial class BsonDiscriminatorAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.bson.codecs.pojo.annotations.BsonDiscriminator
    {

        /// <summary>
        /// Takes an already assembled annotation definition. Chaining to the parameterless
        /// constructor first binds the instance to the annotation type before the definition is
        /// applied on top.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public BsonDiscriminatorAttribute(object[] definition)
            : this()
        {
            base.setDefinition(definition);
        }

        public BsonDiscriminatorAttribute()
            : base(global::ikvm.@internal.ClassLiteral<global::org.bson.codecs.pojo.annotations.BsonDiscriminator>.Value)
        {
        }

        [global::IKVM.Attributes.HideFromJava]
        public BsonDiscriminatorAttribute(string value)
            : this()
        {
            // This is the positional argument form, so [BsonDiscriminator("x")] stores "x" under
            // the "value" element that value() reads.
            base.setValue("value", value);
        }

        string global::org.bson.codecs.pojo.annotations.BsonDiscriminator.value()
        {
            return (string)getValue("value");
        }

        string global::org.bson.codecs.pojo.annotations.BsonDiscriminator.key()
        {
            // Returns whatever was stored under "key", cast to string; only the key setter below
            // or a definition array puts an entry there.
            return (string)getValue("key");
        }

        /// <summary>
        /// Set-only so C# can pass key as a named attribute argument; .NET code reads it back
        /// through the interface's key() method.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        public string key
        {
            [global::IKVM.Attributes.HideFromJava]
            set
            {
                setValue("key", value);
            }
        
        }

    }

}
