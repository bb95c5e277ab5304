/*
 * Returns the fixed attribute names used in ssrc attributes, such as "cname" and "msid". These can
 * be passed as the name to the SsrcAttribute constructors, and they can be compared with getName
 * on a parsed attribute.
 */
using System;

namespace valmebex.mitavik.sdp.rtp
{
    public class SsrcAttributeName : java.lang.Object
    {
        public static string getCName()
        {
            return "cname";
        }

        public static string getMediaStreamId()
        {
            return "msid";
        }

        public static string getMediaStreamLabel()
        {
            return "mslabel";
        }

        public static string getLabel()
        {
            return "label";
        }

        public static string getFormatParameters()
        {
            return "fmtp";
        }

        public static string getPreviousSsrc()
        {
            return "previous-ssrc";
        }

        public SsrcAttributeName() : base()
        {
        }
    }
}
