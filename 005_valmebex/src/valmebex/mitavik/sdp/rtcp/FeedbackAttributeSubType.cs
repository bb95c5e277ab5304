/*
 * Holds the subtype strings that FeedbackAttribute's nackPli, nackRpsi, nackSli and ccmFir
 * factories pass as the third field.
 */
namespace valmebex.mitavik.sdp.rtcp
{
    public class FeedbackAttributeSubType : java.lang.Object
    {
        public static string getFir()
        {
            return "fir";
        }

        public static string getPli()
        {
            return "pli";
        }

        public static string getRpsi()
        {
            return "rpsi";
        }

        public static string getSli()
        {
            return "sli";
        }

        public FeedbackAttributeSubType()
        {
        }
    }
}
