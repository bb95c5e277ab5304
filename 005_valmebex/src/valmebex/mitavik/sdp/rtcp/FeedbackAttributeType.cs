/*
 * Holds the type strings for the second field of a FeedbackAttribute; FeedbackAttribute's
 * factories use the nack, ccm and remb getters.
 */
namespace valmebex.mitavik.sdp.rtcp
{
    public class FeedbackAttributeType : java.lang.Object
    {
        public static string getAck()
        {
            return "ack";
        }

        public static string getApp()
        {
            return "app";
        }

        public static string getCcm()
        {
            return "ccm";
        }

        public static string getNack()
        {
            return "nack";
        }

        public static string getRemb()
        {
            return "goog-remb";
        }

        public FeedbackAttributeType()
        {
        }
    }
}
