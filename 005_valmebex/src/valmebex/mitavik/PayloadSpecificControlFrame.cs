namespace valmebex.mitavik
{
    /// <summary>
    /// Base for feedback frames carried under the payload-specific feedback payload type (PSFB,
    /// RFC 4585 section 6.3).
    /// </summary>
    public abstract class PayloadSpecificControlFrame : FeedbackControlFrame
    {
        public static int getRegisteredPayloadType()
        {
            // 206 is the RTCP payload type for payload-specific feedback messages.
            return 206;
        }

        public PayloadSpecificControlFrame(int feedbackMessageType, long senderSynchronizationSource, long mediaSynchronizationSource)
            : base(feedbackMessageType, getRegisteredPayloadType(), senderSynchronizationSource, mediaSynchronizationSource)
        {
        }

        public PayloadSpecificControlFrame(int feedbackMessageType, long senderSynchronizationSource, long mediaSynchronizationSource, DataBuffer feedbackControlInformation)
            : base(feedbackMessageType, getRegisteredPayloadType(), senderSynchronizationSource, mediaSynchronizationSource, feedbackControlInformation)
        {
        }

        public PayloadSpecificControlFrame(int feedbackMessageType)
            : base(feedbackMessageType, getRegisteredPayloadType())
        {
        }

        public PayloadSpecificControlFrame(int feedbackMessageType, DataBuffer buffer)
            : base(feedbackMessageType, getRegisteredPayloadType(), buffer)
        {
        }
    }
}
