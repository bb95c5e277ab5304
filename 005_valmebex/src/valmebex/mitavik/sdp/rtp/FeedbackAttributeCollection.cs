/*
 * Stores FeedbackAttribute objects in a HashMap keyed by type, subtype and payload type, so at
 * most one attribute exists for each combination. Add, remove and lookup all derive the same key
 * through calculateFeedbackAttributeKey, so entries are matched by those three values rather than
 * by object identity.
 */
namespace valmebex.mitavik.sdp.rtp
{
    internal class FeedbackAttributeCollection : java.lang.Object
    {
        /// <summary>
        /// Maps the composite key string to its FeedbackAttribute.
        /// </summary>
        private java.util.HashMap __attributes;

        private string calculateFeedbackAttributeKey(int payloadType, string feedbackAttributeType, string subType)
        {
            // Null and empty type or subtype both become the literal "null" and so share a key:
            // type "nack" with no subtype on payload 96 gives "nack&null&96", and the wildcard
            // payload ends the key in "&-1".
            string feedbackAttributeTypePortion = !global::valmebex.StringExtensions.isNullOrEmpty(feedbackAttributeType) ? feedbackAttributeType : "null";
            string subTypePortion = !global::valmebex.StringExtensions.isNullOrEmpty(subType) ? subType : "null";
            string payloadTypePortion = global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(payloadType));
            return feedbackAttributeTypePortion + "&" + subTypePortion + "&" + payloadTypePortion;
        }

        public virtual bool addAttribute(valmebex.mitavik.sdp.rtcp.FeedbackAttribute attribute)
        {
            string feedbackAttributeKey = calculateFeedbackAttributeKey(attribute.getPayloadType(), attribute.getType(), attribute.getSubType());
            // On a duplicate key the stored attribute is kept and false is returned; the new one
            // is not swapped in.
            if (!this.__attributes.containsKey(feedbackAttributeKey))
            {
                this.__attributes.put(feedbackAttributeKey, attribute);
                return true;
            }
            return false;
        }

        public virtual void clear()
        {
            this.__attributes.clear();
        }

        public FeedbackAttributeCollection()
        {
            FeedbackAttributeCollection __that = this;
            this.__attributes = new java.util.HashMap();
        }

        public virtual bool remove(valmebex.mitavik.sdp.rtcp.FeedbackAttribute attribute)
        {
            string feedbackAttributeKey = calculateFeedbackAttributeKey(attribute.getPayloadType(), attribute.getType(), attribute.getSubType());
            // Removes whatever entry has the same key, which may be a different instance with
            // equal fields.
            return global::valmebex.mitavik.HashMapExtensions.remove(this.__attributes, feedbackAttributeKey);
        }

        public virtual valmebex.mitavik.sdp.rtcp.FeedbackAttribute[] toArray()
        {
            java.util.ArrayList arrayList = new java.util.ArrayList();
            // Copies the map values into a new array in HashMap iteration order, which is
            // unspecified.
            java.util.Iterator iterator = global::valmebex.mitavik.HashMapExtensions.getValues(this.__attributes).iterator();
            while (iterator.hasNext())
            {
                valmebex.mitavik.sdp.rtcp.FeedbackAttribute value = (valmebex.mitavik.sdp.rtcp.FeedbackAttribute)iterator.next();
                arrayList.add(value);
            }
            return (valmebex.mitavik.sdp.rtcp.FeedbackAttribute[])(object)arrayList.toArray(new valmebex.mitavik.sdp.rtcp.FeedbackAttribute[0]);
        }

        /// <summary>
        /// Exact-key lookup, so a wildcard entry is not returned for a specific payload type; the
        /// holder receives the match, or null on a miss.
        /// </summary>
        public virtual bool tryGetFeedbackAttribute(int payloadType, string feedbackAttributeType, string subType, valmebex.mitavik.Holder feedbackAttribute)
        {
            valmebex.mitavik.sdp.rtcp.FeedbackAttribute attribute = null;
            string feedbackAttributeKey = calculateFeedbackAttributeKey(payloadType, feedbackAttributeType, subType);
            valmebex.mitavik.Holder valueHolder = new valmebex.mitavik.Holder(null);
            bool found = global::valmebex.mitavik.HashMapExtensions.tryGetValue(this.__attributes, feedbackAttributeKey, valueHolder);
            attribute = (valmebex.mitavik.sdp.rtcp.FeedbackAttribute)valueHolder.getValue();
            if (found)
            {
                feedbackAttribute.setValue(attribute);
                return true;
            }
            feedbackAttribute.setValue(null);
            return false;
        }
    }
}
