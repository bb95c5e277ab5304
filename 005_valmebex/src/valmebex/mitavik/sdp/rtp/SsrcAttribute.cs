/*
 * Models an ssrc SDP attribute, which ties a synchronization source number to a named property
 * with an optional value. fromAttributeValue parses "<ssrc> <name>[:<value>]", and
 * getAttributeValue writes the same layout back, leaving out ":value" when the value is null or
 * empty. The public constructors require a non-empty name, while the private constructor used by
 * the parser does not check it. The value can still be changed later through setValue.
 */
using System;
using ikvm.lang;

namespace valmebex.mitavik.sdp.rtp
{
    public class SsrcAttribute : valmebex.mitavik.sdp.Attribute
    {
        public virtual string getName()
        {
            return this._name;
        }

        public virtual long getSynchronizationSource()
        {
            return this._synchronizationSource;
        }

        public SsrcAttribute(long synchronizationSource, string attributeName) : this(synchronizationSource, attributeName, null)
        {
        }

        public SsrcAttribute(long synchronizationSource, string attributeName, string attributeValue) 
        {
            this.setAttributeType(valmebex.mitavik.sdp.AttributeType.getSsrc());
            // Null and empty names are both rejected here.
            if (StringExtensions.isNullOrEmpty(attributeName))
            {
                java.lang.Exception ex = new java.lang.Exception("attributeName cannot be null.");
                java.lang.Throwable.instancehelper_fillInStackTrace(ex);
                throw new java.lang.RuntimeException(ex);
            }
            else
            {
                this.setSynchronizationSource(synchronizationSource);
                this.setName(attributeName);
                this.setValue(attributeValue);
            }
        }

        /// <summary>
        /// Used only by fromAttributeValue. It sets the attribute type and leaves the other fields
        /// to be set by the parser.
        /// </summary>
        private SsrcAttribute()
        {
            this.setAttributeType(valmebex.mitavik.sdp.AttributeType.getSsrc());
        }

        public virtual string getValue()
        {
            return this._value;
        }

        public virtual void setValue(string value)
        {
            this._value = value;
        }

        public static valmebex.mitavik.sdp.rtp.SsrcAttribute fromAttributeValue(string value)
        {
            int indexOfFirstSpace = StringExtensions.indexOf(value, " ");
            long synchronizationSource = ParseAssistant.parseLongValue(StringExtensions.substring(value, 0, indexOfFirstSpace));
            value = java.lang.String.instancehelper_substring(value, indexOfFirstSpace + 1);
            // Only the first colon splits the name from the value. For "12345 msid:stream track"
            // the SSRC is 12345, the name is "msid" and the value is "stream track"; any later
            // colons stay in the value.
            int indexOfFirstColon = StringExtensions.indexOf(value, ":");
            string name = null;
            string attributeValue = null;
            // Without a colon, as in "12345 cname", the whole remainder is the name and the value
            // stays null.
            if (indexOfFirstColon == -1)
            {
                name = value;
            }
            else
            {
                name = StringExtensions.substring(value, 0, indexOfFirstColon);
                value = java.lang.String.instancehelper_substring(value, indexOfFirstColon + 1);
                attributeValue = value;
            }
            valmebex.mitavik.sdp.rtp.SsrcAttribute attribute = new valmebex.mitavik.sdp.rtp.SsrcAttribute();
            attribute.setSynchronizationSource(synchronizationSource);
            attribute.setName(name);
            attribute.setValue(attributeValue);
            return attribute;
        }

        private void setSynchronizationSource(long value)
        {
            this._synchronizationSource = value;
        }

        private void setName(string value)
        {
            this._name = value;
        }

        protected internal override string getAttributeValue()
        {
            java.lang.StringBuilder sb = new java.lang.StringBuilder();
            StringBuilderExtensions.append(sb, LongExtensions.toString(java.lang.Long.valueOf(this.getSynchronizationSource())));
            StringBuilderExtensions.append(sb, " ");
            StringBuilderExtensions.append(sb, this.getName());
            // An empty value is written like a null one, so setValue("") and setValue(null) give
            // the same text.
            if (!StringExtensions.isNullOrEmpty(this.getValue()))
            {
                StringBuilderExtensions.append(sb, ":");
                StringBuilderExtensions.append(sb, this.getValue());
            }
            return sb.toString();
        }

        private long _synchronizationSource;

        private string _name;

        private string _value;
    }
}
