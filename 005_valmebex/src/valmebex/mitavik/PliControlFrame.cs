namespace valmebex.mitavik
{
    /// <summary>
    /// Picture Loss Indication (RFC 4585 section 6.3.1): a payload-specific feedback message with
    /// no feedback control information that asks the sender for a key frame.
    /// </summary>
    public class PliControlFrame : PayloadSpecificControlFrame
    {
        public static int getRegisteredFeedbackMessageType()
        {
            return 1;
        }

        public PliControlFrame()
            : base(getRegisteredFeedbackMessageType())
        {
        }

        public PliControlFrame(DataBuffer buffer)
            : base(getRegisteredFeedbackMessageType(), buffer)
        {
        }
    }
}
