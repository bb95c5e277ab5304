/*
 * Builds feedback control frames with the feedback message type fixed at 15. A frame can be empty,
 * can carry caller-supplied control information, or can be parsed from an existing buffer. Each
 * constructor that builds a frame records the payload length through setPayloadLengthWithPadding
 * as the fixed payload header length plus any information bytes.
 */
using System;
namespace valmebex.mitavik
{
    public class AfbControlFrame : PayloadSpecificControlFrame
    {
        /// <summary>
        /// Declared with new to hide the base method, so the unqualified calls in this class's
        /// constructor initializers pass 15 rather than whatever the base version returns.
        /// </summary>
        public new static int getRegisteredFeedbackMessageType()
        {
            return 15;
        }

        public AfbControlFrame(long senderSyncronizationSource, long mediaSynchronizationSource)
            : base(getRegisteredFeedbackMessageType(), senderSyncronizationSource, mediaSynchronizationSource)
        {
            this.setPayloadLengthWithPadding(FeedbackControlFrame.getFixedPayloadHeaderLength());
        }

        public AfbControlFrame(long senderSyncronizationSource, long mediaSynchronizationSource, DataBuffer feedbackControlInformation)
            : base(getRegisteredFeedbackMessageType(), senderSyncronizationSource, mediaSynchronizationSource, feedbackControlInformation)
        {
            int length = feedbackControlInformation.getLength();
            // For example, 6 bytes leaves remainder 2 and is rejected, while 8 bytes passes and
            // adds 8 to the recorded payload length.
            int remainder = length % 4;

            if(remainder != 0)
            {
                java.lang.Exception innerException = new java.lang.Exception("Application-dependent data must have a length that is a multiple of 32 bits.");
                throw new java.lang.RuntimeException(innerException);
            }
            else
            {
                this.setPayloadLengthWithPadding(FeedbackControlFrame.getFixedPayloadHeaderLength() + feedbackControlInformation.getLength());
            }
        }

        public AfbControlFrame(DataBuffer buffer)
            : base(getRegisteredFeedbackMessageType(), buffer)
        {
        }
    }
}
