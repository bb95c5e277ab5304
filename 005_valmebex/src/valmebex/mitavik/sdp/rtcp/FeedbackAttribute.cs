/*
 * Models one RTCP feedback SDP attribute whose value has a payload type, a type and an optional
 * subtype, such as "96 nack pli", and converts between that text and the object. Static factories
 * build common combinations from the string constants of FeedbackAttributeType and
 * FeedbackAttributeSubType. fromAttributeValue parses text through the private constructor and the
 * setters, and getAttributeValue writes it back. A payload type of -1 stands for "*" in both
 * directions, and a null subtype is left out of the text.
 */
namespace valmebex.mitavik.sdp.rtcp
{
    public class FeedbackAttribute : valmebex.mitavik.sdp.Attribute
    {
        /// <summary>
        /// Payload type, or -1 (see getWildcardPayloadType), which getAttributeValue writes as "*".
        /// </summary>
        private int _payloadType;
        /// <summary>
        /// Null when absent, in which case getAttributeValue emits only two fields.
        /// </summary>
        private string _subType;
        private string _type;

        public static FeedbackAttribute nackAttribute(int payloadType)
        {
            return new FeedbackAttribute(payloadType, FeedbackAttributeType.getNack());
        }

        public static FeedbackAttribute nackPliAttribute(int payloadType)
        {
            return new FeedbackAttribute(payloadType, FeedbackAttributeType.getNack(), FeedbackAttributeSubType.getPli());
        }

        public static FeedbackAttribute ccmFirAttribute(int payloadType)
        {
            return new FeedbackAttribute(payloadType, FeedbackAttributeType.getCcm(), FeedbackAttributeSubType.getFir());
        }

        public static FeedbackAttribute rembAttribute(int payloadType)
        {
            return new FeedbackAttribute(payloadType, FeedbackAttributeType.getRemb());
        }

        public static FeedbackAttribute fromAttributeValue(string value)
        {
            // Stays -1 unless the first field is something other than "*".
            int payloadType = FeedbackAttribute.getWildcardPayloadType();
            int spaceIdx = global::valmebex.StringExtensions.indexOf(value, " ");
            // A value with no space has no type field, so parsing fails: the error is logged and
            // null is returned, and callers must check for null.
            if (spaceIdx < 0)
            {
                Log.error((("Could not parse SDP attribute (RTCP feedback): " + value)));
                return null;
            }
            string payloadTypeString = global::valmebex.StringExtensions.substring(value, 0, spaceIdx);
            if (!string.Equals(payloadTypeString, "*"))
            {
                payloadType = global::valmebex.mitavik.ParseAssistant.parseIntegerValue(payloadTypeString);
            }
            // Drops the payload type and its space, leaving the type and an optional subtype.
            value = value.Substring((spaceIdx + 1));
            string type = value;
            string subType = null;
            // Only the first remaining space splits type from subtype, so "96 ccm fir x" yields
            // type "ccm" and subtype "fir x", while "96 goog-remb" has no second space and leaves
            // subtype null.
            spaceIdx = global::valmebex.StringExtensions.indexOf(value, " ");
            if (spaceIdx >= 0)
            {
                type = global::valmebex.StringExtensions.substring(value, 0, spaceIdx);
                value = value.Substring((spaceIdx + 1));
                subType = value;
            }
            // Uses the private constructor, which sets only the attribute type, and the setters
            // below fill the fields.
            FeedbackAttribute feedbackAttribute = new FeedbackAttribute();
            feedbackAttribute.setPayloadType(payloadType);
            feedbackAttribute.setType(type);
            feedbackAttribute.setSubType(subType);
            return feedbackAttribute;
        }

        public virtual int getPayloadType()
        {
            return this._payloadType;
        }

        /// <summary>
        /// Tags the instance as an RTCP feedback attribute before storing the fields; subtype may
        /// be null.
        /// </summary>
        public FeedbackAttribute(int payloadType, string type, string subtype)
        {
            FeedbackAttribute __that = this;
            this.setAttributeType(global::valmebex.mitavik.sdp.AttributeType.RtcpFeedbackAttribute);
            this.setPayloadType(payloadType);
            this.setType(type);
            this.setSubType(subtype);
        }

        public virtual void setPayloadType(int value)
        {
            this._payloadType = value;
        }

        public virtual void setType(string value)
        {
            this._type = value;
        }

        public virtual void setSubType(string value)
        {
            this._subType = value;
        }

        /// <summary>
        /// Sentinel for "*": fromAttributeValue stores it for a "*" field, and getAttributeValue
        /// turns it back into "*".
        /// </summary>
        public static int getWildcardPayloadType()
        {
            return -1;
        }

        private FeedbackAttribute()
        {
            FeedbackAttribute __that = this;
            this.setAttributeType(global::valmebex.mitavik.sdp.AttributeType.RtcpFeedbackAttribute);
        }

        public virtual string getSubType()
        {
            return this._subType;
        }

        public virtual string getType()
        {
            return this._type;
        }

        /// <summary>
        /// Two-field form with a null subtype, used by the nack and remb factories.
        /// </summary>
        public FeedbackAttribute(int payloadType, string type) : this(payloadType, type, (string) null)
        {
        }

        protected internal override string getAttributeValue()
        {
            // For example, payload -1, type "ccm" and subtype "fir" give "* ccm fir", while
            // payload 96, type "nack" and no subtype give "96 nack".
            string payloadTypeString = this.getPayloadType() != FeedbackAttribute.getWildcardPayloadType()
                                           ? global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(this.getPayloadType()))
                                           : "*";
            if (this.getSubType() == null)
            {
                return string.Format("{0} {1}", payloadTypeString, this.getType());
            }

            return string.Format("{0} {1} {2}", payloadTypeString, this.getType(), this.getSubType());
        }

        public static FeedbackAttribute nackRpsiAttribute(int payloadType)
        {
            return new FeedbackAttribute(payloadType, FeedbackAttributeType.getNack(), FeedbackAttributeSubType.getRpsi());
        }

        public static FeedbackAttribute nackSliAttribute(int payloadType)
        {
            return new FeedbackAttribute(payloadType, FeedbackAttributeType.getNack(), FeedbackAttributeSubType.getSli());
        }

        static FeedbackAttribute()
        {
        }
    }
}
