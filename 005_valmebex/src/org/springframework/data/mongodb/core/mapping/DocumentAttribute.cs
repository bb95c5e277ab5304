/*
 * Exposes the Spring Data MongoDB document annotation as a .NET attribute for type declarations,
 * holding four string elements: "value" from the positional constructor, and "collection",
 * "language" and "collation" from named arguments. Each element lives in the shared annotation
 * base under its name. The explicit interface methods give the annotation view, while the get/set
 * properties give .NET code the same entries, so the getter, setter and interface method for one
 * element must all use one spelling.
 */
namespace org.springframework.data.mongodb.core.mapping
{
    using System;

    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.Implements("org.springframework.data.mongodb.core.mapping.Document")]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed partial class DocumentAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.data.mongodb.core.mapping.Document
    {

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public DocumentAttribute(object[] definition)
            : this()
        {
            base.setDefinition(definition);
        }

        public DocumentAttribute()
            : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.data.mongodb.core.mapping.Document>.Value)
        {
        }

        [global::IKVM.Attributes.HideFromJava]
        public DocumentAttribute(string value)
            : this()
        {
            // [Document("orders")] stores the name under "value"; collection() reads a separate
            // element, so setting one does not fill the other.
            base.setValue("value", value);
        }

        string global::org.springframework.data.mongodb.core.mapping.Document.value()
        {
            return (string)getValue("value");
        }

        string global::org.springframework.data.mongodb.core.mapping.Document.collection()
        {
            return (string)getValue("collection");
        }

        /// <summary>
        /// Both accessors use the "collection" entry, so a value set here is what the interface's
        /// collection() returns.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        public string collection
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return (string)getValue("collection");
            }
            [global::IKVM.Attributes.HideFromJava]
            set
            {
                setValue("collection", value);
            }
        
        }

        string global::org.springframework.data.mongodb.core.mapping.Document.language()
        {
            return (string)getValue("language");
        }

        /// <summary>
        /// Follows the same pattern for the language element: the setter writes the entry that the
        /// getter and language() read.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        public string language
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return (string)getValue("language");
            }
            [global::IKVM.Attributes.HideFromJava]
            set
            {
                setValue("language", value);
            }
        
        }

        string global::org.springframework.data.mongodb.core.mapping.Document.collation()
        {
            return (string)getValue("collation");
        }

        /// <summary>
        /// The collation entry is kept as a plain string and is cast on each read, like the others.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        public string collation
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return (string)getValue("collation");
            }
            [global::IKVM.Attributes.HideFromJava]
            set
            {
                setValue("collation", value);
            }
        
        }

    }

}
