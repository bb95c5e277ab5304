using System;

namespace valmebex.mitavik.sdp
{
    // Summary:
    //     Represents the Media Stream Identification-Tag attribute.
    public class MediaStreamIdAttribute : Attribute
    {
        /// <summary>Initializes a new Media Stream Identification-Tag attribute.</summary>
        public MediaStreamIdAttribute(string idValue)
        {
            // Marks this attribute as the stream identification tag so the base class can tell it
            // apart from other attributes.
            setAttributeType(AttributeType.MediaStreamId);

            setIdentificationTag(idValue);
        }


        /// <summary>Creates an attribute from its attribute value.</summary>
        public static valmebex.mitavik.sdp.MediaStreamIdAttribute fromAttributeValue(string value)
        {
            // The whole attribute value becomes the tag, with no splitting or trimming, so spaces
            // stay part of the tag.
            return new valmebex.mitavik.sdp.MediaStreamIdAttribute(value);
        }

        /// <summary>Gets the identification tag.</summary>
        public virtual string getIdentificationTag()
        {
            return _identificationTag;
        }

        /// <summary>Gets the attribute value.</summary>
        protected internal override string getAttributeValue()
        {
            // The tag is written back unchanged, so parsing this output gives the same tag again.
            return getIdentificationTag();
        }

        private string _identificationTag;

        /// <summary>Sets the identification tag.</summary>
        private void setIdentificationTag(string value)
        {
            _identificationTag = value;
        }
    }
}
