/*
 * Models an rtpmap-type SDP attribute, which binds an RTP payload type number to a format name, a
 * clock rate and optional format parameters. It converts in both directions: fromAttributeValue
 * parses a string such as "111 opus/48000/2", and getAttributeValue writes one back in the same
 * layout. Each instance also owns a collection of RTCP feedback attributes linked to it, which the
 * lookup helpers search by type and subtype, and it can hold one linked format parameters
 * attribute. The private setters mean the four core values are fixed once a constructor or the
 * parser has set them.
 */
using System;
using ikvm.lang;
using valmebex.mitavik.sdp.rtcp;

namespace valmebex.mitavik.sdp.rtp
{
    public class MapAttribute : valmebex.mitavik.sdp.Attribute
    {
        public virtual int getPayloadType()
        {
            return this._payloadType;
        }

        /// <summary>
        /// Builds the attribute from its parts. The feedback collection and the attribute type are
        /// set before the null check, but the check runs before any of the four values is stored.
        /// formatParameters may be null, and getAttributeValue then leaves the trailing
        /// "/parameters" part out.
        /// </summary>
        public MapAttribute(int payloadType, string formatName, int clockRate, string formatParameters) 
        {
            this.__relatedRtcpFeedbackAttributes = new valmebex.mitavik.sdp.rtp.FeedbackAttributeCollection();
            this.setAttributeType(valmebex.mitavik.sdp.AttributeType.getRtpMap());
            if (formatName == null)
            {
                java.lang.Exception ex = new java.lang.Exception("formatName cannot be null.");
                java.lang.Throwable.instancehelper_fillInStackTrace(ex);
                throw new java.lang.RuntimeException(ex);
            }
            else
            {
                this.setPayloadType(payloadType);
                this.setFormatName(formatName);
                this.setClockRate(clockRate);
                this.setFormatParameters(formatParameters);
            }
        }

        /// <summary>
        /// Used only by fromAttributeValue. It sets up the same collection and attribute type as
        /// the public constructor but skips the formatName null check, so the parser stores
        /// whatever name it cuts out of the string.
        /// </summary>
        private MapAttribute()
        {
            this.__relatedRtcpFeedbackAttributes = new valmebex.mitavik.sdp.rtp.FeedbackAttributeCollection();
            this.setAttributeType(valmebex.mitavik.sdp.AttributeType.getRtpMap());
        }

        /// <summary>
        /// Adds to the collection the lookups search. The lookups return the first match, so adding
        /// a second entry with the same type and subtype does not change what they find.
        /// </summary>
        public virtual void addRelatedRtcpFeedbackAttribute(valmebex.mitavik.sdp.rtcp.FeedbackAttribute attribute)
        {
            this.__relatedRtcpFeedbackAttributes.addAttribute(attribute);
        }

        public virtual valmebex.mitavik.sdp.rtcp.FeedbackAttribute getRelatedNackPliFeedbackAttribute()
        {
            // Returns the first linked feedback entry whose type is the nack value and whose
            // subtype is the pli value, or null when there is none.
            return this.getRelatedRtcpFeedbackAttribute(valmebex.mitavik.sdp.rtcp.FeedbackAttributeType.getNack(), valmebex.mitavik.sdp.rtcp.FeedbackAttributeSubType.getPli());
        }

        public virtual bool removeRelatedRtcpFeedbackAttribute(valmebex.mitavik.sdp.rtcp.FeedbackAttribute attribute)
        {
            // Returns the collection's result, which tells the caller whether an entry was
            // removed.
            return this.__relatedRtcpFeedbackAttributes.@remove(attribute);
        }

        public virtual valmebex.mitavik.sdp.rtcp.FeedbackAttribute getRelatedNackFeedbackAttribute()
        {
            // Passes null as the subtype, so the entry found must have a subtype that
            // Global.equals treats as equal to null. A nack entry with the pli subtype does not
            // match here.
            return this.getRelatedRtcpFeedbackAttribute(valmebex.mitavik.sdp.rtcp.FeedbackAttributeType.getNack(), (string) null);
        }

        public virtual valmebex.mitavik.sdp.rtcp.FeedbackAttribute getRelatedCcmFirFeedbackAttribute()
        {
            return this.getRelatedRtcpFeedbackAttribute(valmebex.mitavik.sdp.rtcp.FeedbackAttributeType.getCcm(), valmebex.mitavik.sdp.rtcp.FeedbackAttributeSubType.getFir());
        }

        public virtual string getFormatName()
        {
            return this._formatName;
        }

        public virtual valmebex.mitavik.sdp.rtcp.FeedbackAttribute getRelatedRembFeedbackAttribute()
        {
            // Like the nack lookup, this passes a null subtype.
            return this.getRelatedRtcpFeedbackAttribute(valmebex.mitavik.sdp.rtcp.FeedbackAttributeType.getRemb(), (string) null);
        }

        public virtual int getClockRate()
        {
            return this._clockRate;
        }

        public virtual string getFormatParameters()
        {
            return this._formatParameters;
        }

        /// <summary>
        /// Returns null until setRelatedFormatParametersAttribute is called, because nothing else
        /// in this class sets the link.
        /// </summary>
        public virtual valmebex.mitavik.sdp.FormatParametersAttribute getRelatedFormatParametersAttribute()
        {
            return this._relatedFormatParametersAttribute;
        }

        public virtual void setRelatedFormatParametersAttribute(valmebex.mitavik.sdp.FormatParametersAttribute value)
        {
            this._relatedFormatParametersAttribute = value;
        }

        /// <summary>
        /// Parses "&lt;payloadType&gt; &lt;name&gt;/&lt;clockRate&gt;[/&lt;parameters&gt;]". For
        /// example, "111 opus/48000/2" yields payload type 111 and the remainder "opus/48000/2".
        /// The first slash then gives the name "opus" and leaves "48000/2".
        /// </summary>
        public static valmebex.mitavik.sdp.rtp.MapAttribute fromAttributeValue(string value)
        {
            int indexOfFirstSpace = StringExtensions.indexOf(value, " ");
            int payloadType = ParseAssistant.parseIntegerValue(StringExtensions.substring(value, 0, indexOfFirstSpace));
            value = java.lang.String.instancehelper_substring(value, indexOfFirstSpace + 1);
            int indexOfFirstSlash = StringExtensions.indexOf(value, "/");
            string formatName = StringExtensions.substring(value, 0, indexOfFirstSlash);
            value = java.lang.String.instancehelper_substring(value, indexOfFirstSlash + 1);
            // Looks for a second slash in what is left, which separates the clock rate from the
            // optional parameters.
            indexOfFirstSlash = StringExtensions.indexOf(value, "/");
            int clockRate = 0;
            string formatParameters = null;
            // With no further slash, as in "0 PCMU/8000", all of "8000" is the clock rate and
            // formatParameters stays null.
            if (indexOfFirstSlash == -1)
            {
                clockRate = ParseAssistant.parseIntegerValue(value);
            }
            else
            {
                clockRate = ParseAssistant.parseIntegerValue(StringExtensions.substring(value, 0, indexOfFirstSlash));
                // Everything after the second slash becomes the parameters, so in "48000/2" the
                // clock rate is 48000 and the parameters are "2".
                formatParameters = java.lang.String.instancehelper_substring(value, indexOfFirstSlash + 1);
            }
            valmebex.mitavik.sdp.rtp.MapAttribute attribute = new valmebex.mitavik.sdp.rtp.MapAttribute();
            attribute.setPayloadType(payloadType);
            attribute.setFormatName(formatName);
            attribute.setClockRate(clockRate);
            attribute.setFormatParameters(formatParameters);
            return attribute;
        }

        public virtual valmebex.mitavik.sdp.rtcp.FeedbackAttribute[] getRelatedRtcpFeedbackAttributes()
        {
            return this.__relatedRtcpFeedbackAttributes.toArray();
        }

        /// <summary>
        /// Scans the linked feedback attributes in order and returns the first one whose type,
        /// subtype and payload type all match, or null. Null entries in the array are skipped.
        /// </summary>
        public virtual valmebex.mitavik.sdp.rtcp.FeedbackAttribute getRelatedRtcpFeedbackAttribute(int payloadType, string type, string subType)
        {
            valmebex.mitavik.sdp.rtcp.FeedbackAttribute[] attributes = this.getRelatedRtcpFeedbackAttributes();
            int i = 0;
            int count = attributes.Length;
            while (true) {
                if (i >= count) {
                    break;
                }
                valmebex.mitavik.sdp.rtcp.FeedbackAttribute attribute = attributes[i];
                // Unlike the two-argument overload, this also requires the feedback entry's own
                // payload type to equal the argument.
                if (attribute != null && valmebex.mitavik.Global.equals(attribute.getType(), type) && valmebex.mitavik.Global.equals(attribute.getSubType(), subType) && attribute.getPayloadType() == payloadType) {
                    return attribute;
                }
                i = i + 1;
            }
            return null;
        }

        /// <summary>
        /// Replaces the linked feedback attributes with the given array, keeping its order.
        /// </summary>
        public virtual void resetRtcpFeedbackAttributes(valmebex.mitavik.sdp.rtcp.FeedbackAttribute[] attributes)
        {
            // Clearing comes first, so the call replaces the entries rather than appending to
            // them.
            this.__relatedRtcpFeedbackAttributes.clear();
            valmebex.mitavik.sdp.rtcp.FeedbackAttribute[] items = attributes;
            int count = items.Length;
            int i = 0;
            while (true) {
                if (i >= count) {
                    break;
                }
                valmebex.mitavik.sdp.rtcp.FeedbackAttribute attribute = items[i];
                this.__relatedRtcpFeedbackAttributes.addAttribute(attribute);
                i = i + 1;
            }
        }

        private void setPayloadType(int value)
        {
            this._payloadType = value;
        }

        private void setFormatName(string value)
        {
            this._formatName = value;
        }

        private void setClockRate(int value)
        {
            this._clockRate = value;
        }

        private void setFormatParameters(string value)
        {
            this._formatParameters = value;
        }

        /// <summary>
        /// Same first-match scan as the three-argument overload, but with any payload type. The
        /// nack, pli, fir, remb, rpsi and sli helpers all use this overload.
        /// </summary>
        public virtual valmebex.mitavik.sdp.rtcp.FeedbackAttribute getRelatedRtcpFeedbackAttribute(string type, string subType)
        {
            valmebex.mitavik.sdp.rtcp.FeedbackAttribute[] attributes = this.getRelatedRtcpFeedbackAttributes();
            int i = 0;
            int count = attributes.Length;
            while (true) {
                if (i >= count) {
                    break;
                }
                valmebex.mitavik.sdp.rtcp.FeedbackAttribute attribute = attributes[i];
                if (attribute != null && valmebex.mitavik.Global.equals(attribute.getType(), type) && valmebex.mitavik.Global.equals(attribute.getSubType(), subType)) {
                    return attribute;
                }
                i = i + 1;
            }
            return null;
        }

        /// <summary>
        /// Writes the value in the layout fromAttributeValue reads. Payload 111, name "opus", clock
        /// rate 48000 and parameters "2" give "111 opus/48000/2".
        /// </summary>
        protected internal override string getAttributeValue()
        {
            java.lang.StringBuilder sb = new java.lang.StringBuilder();
            StringBuilderExtensions.append(sb, IntegerExtensions.toString(java.lang.Integer.valueOf(this.getPayloadType())));
            StringBuilderExtensions.append(sb, " ");
            StringBuilderExtensions.append(sb, this.getFormatName());
            StringBuilderExtensions.append(sb, "/");
            StringBuilderExtensions.append(sb, IntegerExtensions.toString(java.lang.Integer.valueOf(this.getClockRate())));
            // A null or an empty parameters string adds nothing, so "0 PCMU/8000" round-trips
            // without a trailing slash.
            if (!StringExtensions.isNullOrEmpty(this.getFormatParameters()))
            {
                StringBuilderExtensions.append(sb, "/");
                StringBuilderExtensions.append(sb, this.getFormatParameters());
            }
            return sb.toString();
        }

        public virtual valmebex.mitavik.sdp.rtcp.FeedbackAttribute getRelatedNackRpsiFeedbackAttribute()
        {
            return this.getRelatedRtcpFeedbackAttribute(valmebex.mitavik.sdp.rtcp.FeedbackAttributeType.getNack(), valmebex.mitavik.sdp.rtcp.FeedbackAttributeSubType.getRpsi());
        }

        public virtual valmebex.mitavik.sdp.rtcp.FeedbackAttribute getRelatedNackSliFeedbackAttribute()
        {
            return this.getRelatedRtcpFeedbackAttribute(valmebex.mitavik.sdp.rtcp.FeedbackAttributeType.getNack(), valmebex.mitavik.sdp.rtcp.FeedbackAttributeSubType.getSli());
        }

        /// <summary>
        /// Delegates with null format parameters, so getAttributeValue writes only
        /// "&lt;payloadType&gt; &lt;name&gt;/&lt;clockRate&gt;".
        /// </summary>
        public MapAttribute(int payloadType, string formatName, int clockRate) : this(payloadType, formatName, clockRate, null)
        {
        }

        /// <summary>
        /// Owned by this attribute and created in both constructors, so the feedback lookups never
        /// see an uninitialized collection.
        /// </summary>
        private FeedbackAttributeCollection __relatedRtcpFeedbackAttributes;

        private int _payloadType;

        private string _formatName;

        private int _clockRate;

        private string _formatParameters;

        /// <summary>
        /// Optional link to a format parameters attribute. Only the public setter assigns it.
        /// </summary>
        private valmebex.mitavik.sdp.FormatParametersAttribute _relatedFormatParametersAttribute;
    }
}
