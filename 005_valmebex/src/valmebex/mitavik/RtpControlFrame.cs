/*
 * Abstract base for RTCP feedback frames registered under payload type 205, forwarding every
 * constructor to FeedbackControlFrame. The two shorter constructors supply 205 themselves instead
 * of taking a payload type.
 */
namespace valmebex.mitavik
{
    public abstract class RtpControlFrame : FeedbackControlFrame
    {
        public static int getRegisteredPayloadType()
        {
            // 205 is the RTCP payload type for transport-layer feedback messages.
            return 205;
        }

        public RtpControlFrame(int feedbackMessageType, int payloadType, long senderSynchronizationSource, long mediaSynchronizationSource) : base(feedbackMessageType, payloadType, senderSynchronizationSource, mediaSynchronizationSource)
        {
        }

        public RtpControlFrame(int feedbackMessageType, int payloadType, long senderSynchronizationSource, long mediaSynchronizationSource, valmebex.mitavik.DataBuffer feedbackControlInformation) : base(feedbackMessageType, payloadType, senderSynchronizationSource, mediaSynchronizationSource, feedbackControlInformation)
        {
        }

        /// <summary>
        /// Only the message type is given; the registered payload type is filled in here.
        /// </summary>
        public RtpControlFrame(int feedbackMessageType) : base(feedbackMessageType, valmebex.mitavik.RtpControlFrame.getRegisteredPayloadType())
        {
        }

        public RtpControlFrame(int feedbackMessageType, valmebex.mitavik.DataBuffer buffer) : base(feedbackMessageType, valmebex.mitavik.RtpControlFrame.getRegisteredPayloadType(), buffer)
        {
        }
    }
}
