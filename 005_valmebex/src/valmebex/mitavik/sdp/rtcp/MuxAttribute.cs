/*
 * Represents the RTCP mux SDP attribute, which carries no value. Parsing ignores its input and
 * returns a fresh instance, and getAttributeValue returns null as the value.
 */
namespace valmebex.mitavik.sdp.rtcp
{
    public class MuxAttribute : valmebex.mitavik.sdp.Attribute
    {
        public MuxAttribute()
        {
            MuxAttribute __that = this;
            this.setAttributeType(global::valmebex.mitavik.sdp.AttributeType.RtcpMuxAttribute);
        }

        public static valmebex.mitavik.sdp.rtcp.MuxAttribute fromAttributeValue(string value)
        {
            return new MuxAttribute();
        }

        protected internal override string getAttributeValue()
        {
            return null;
        }

        static MuxAttribute()
        {
        }
    }
}
