/*
 * Models an RTP extmap attribute whose value reads id, an optional slash and stream direction, the
 * URI, and then optional extension attributes, for example "3/sendonly urn:example ext".
 * fromAttributeValue splits that text on the first slash and the first two spaces and fills the
 * fields through the constructors and setters. getAttributeValue rebuilds the same layout.
 * Direction defaults to StreamDirection.Unset and is written only when set, and extension
 * attributes are written only when non-empty.
 */
namespace valmebex.mitavik.sdp.rtp
{
    public class ExtMapAttribute : Attribute
    {
        /// <summary>
        /// Unset unless a direction was given; Unset suppresses the "/direction" part of the
        /// output.
        /// </summary>
        private global::valmebex.mitavik.StreamDirection __direction;
        /// <summary>
        /// Everything after the space that follows the URI, kept as one unparsed string; null or
        /// empty means none.
        /// </summary>
        private string _extensionAttributes;
        private int _id;
        private string _uri;

        /// <summary>
        /// Chains to the private constructor first, so direction and attribute type are set up
        /// before id and URI.
        /// </summary>
        public ExtMapAttribute(int idValue, string uri) : this()
        {
            ExtMapAttribute __that = this;
            this.setId(idValue);
            this.setUri(uri);
        }

        public ExtMapAttribute(int idValue, string uri, valmebex.mitavik.StreamDirection direction) : this(idValue, uri)
        {
            ExtMapAttribute __that = this;
            this.setDirection(direction);
        }

        public virtual string getUri()
        {
            return this._uri;
        }

        public virtual int getId()
        {
            return this._id;
        }

        public virtual valmebex.mitavik.StreamDirection getDirection()
        {
            return this.__direction;
        }

        public static valmebex.mitavik.sdp.rtp.ExtMapAttribute fromAttributeValue(string value)
        {
            int spaceIdx = global::valmebex.StringExtensions.indexOf(value, " ");
            int slashIdx = global::valmebex.StringExtensions.indexOf(value, "/");
            // A slash counts as the direction separator only when it comes before the first space;
            // a slash later in the URI is ignored here.
            bool hasDirection = slashIdx > -1 && spaceIdx > slashIdx;
            global::valmebex.mitavik.StreamDirection direction = global::valmebex.mitavik.StreamDirection.Unset;
            int id = global::valmebex.mitavik.ParseAssistant.parseIntegerValue(global::valmebex.StringExtensions.substring(value, 0, slashIdx > -1 ? global::valmebex.mitavik.MathAssistant.min(spaceIdx, slashIdx) : spaceIdx));
            if (hasDirection)
            {
                // Takes the text strictly between the slash and the first space, for example
                // "sendonly" in the value above.
                direction = valmebex.mitavik.StreamDirectionHelper.directionFromString(global::valmebex.StringExtensions.substring(value, slashIdx + 1, (spaceIdx - slashIdx) - 1));
            }
            string uriAndAttributes = value.Substring((spaceIdx + 1));
            // Only the first space after the URI splits it off, so any further spaces stay inside
            // the extension attributes.
            int nextSpacePos = global::valmebex.StringExtensions.indexOf(uriAndAttributes, " ");
            string uri = "";
            string extensionAttributes = "";
            if (nextSpacePos == -1)
            {
                uri = uriAndAttributes;
            }
            else
            {
                uri = global::valmebex.StringExtensions.substring(uriAndAttributes, 0, nextSpacePos);
                extensionAttributes = uriAndAttributes.Substring((nextSpacePos + 1));
            }
            valmebex.mitavik.sdp.rtp.ExtMapAttribute extMapAttribute = new valmebex.mitavik.sdp.rtp.ExtMapAttribute(id, uri);
            // Direction is set only when parsed; otherwise it keeps the Unset default from the
            // private constructor.
            if (hasDirection)
            {
                extMapAttribute.setDirection(direction);
            }
            if (!global::valmebex.StringExtensions.isNullOrEmpty(extensionAttributes))
            {
                extMapAttribute.setExtensionAttributes(extensionAttributes);
            }
            return extMapAttribute;
        }

        /// <summary>
        /// Shared initialiser for the public constructors and the parser path, which sets the Unset
        /// default and the attribute type.
        /// </summary>
        private ExtMapAttribute()
        {
            ExtMapAttribute __that = this;
            this.__direction = global::valmebex.mitavik.StreamDirection.Unset;
            this.setAttributeType(global::valmebex.mitavik.sdp.AttributeType.RtpExtMapAttribute);
        }

        private void setId(int value)
        {
            this._id = value;
        }

        private void setUri(string value)
        {
            this._uri = value;
        }

        public virtual void setDirection(valmebex.mitavik.StreamDirection value)
        {
            this.__direction = value;
        }

        public virtual void setExtensionAttributes(string value)
        {
            this._extensionAttributes = value;
        }

        public virtual string getExtensionAttributes()
        {
            return this._extensionAttributes;
        }

        protected internal override string getAttributeValue()
        {
            global::java.lang.StringBuilder builder = new global::java.lang.StringBuilder();
            builder.append(global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(this.getId())));
            // Unset means no direction, so the id is written alone, as in "3 urn:example".
            if (!object.Equals(this.getDirection(), valmebex.mitavik.StreamDirection.Unset))
            {
                string directionString = valmebex.mitavik.StreamDirectionHelper.directionToString(this.getDirection());
                builder.append("/");
                builder.append(directionString);
            }
            builder.append(" ");
            builder.append(this.getUri());
            if (!global::valmebex.StringExtensions.isNullOrEmpty(this.getExtensionAttributes()))
            {
                builder.append(" ");
                builder.append(this.getExtensionAttributes());
            }
            return builder.toString();
        }

        static ExtMapAttribute()
        {
        }
    }
}
