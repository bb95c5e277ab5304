namespace valmebex.mitavik
{
    /// <summary>
    /// An RTCP feedback message (RFC 4585 section 6.1): the common header with the feedback
    /// message type in its low five bits, the SSRC of the packet sender, the SSRC of the media
    /// source, then the feedback control information.
    /// </summary>
    public abstract class FeedbackControlFrame : MediaControlFrame
    {
        /// <summary>
        /// The two SSRCs that follow the common header.
        /// </summary>
        public static int getFixedPayloadHeaderLength()
        {
            return 8;
        }

        protected FeedbackControlFrame(int feedbackMessageType, int payloadType)
            : this(feedbackMessageType, payloadType, DataBuffer.allocate(MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength()))
        {
        }

        protected FeedbackControlFrame(int feedbackMessageType, int payloadType, DataBuffer buffer)
            : base(buffer)
        {
            if (buffer.getLength() < MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength())
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("DataBuffer is too short for a feedback message."));
            }
            this.setVersion(2);
            this.setPayloadType(payloadType);
            this.setFeedbackMessageType(feedbackMessageType);
            this.setPayloadLengthWithPadding(buffer.getLength() - MediaControlFrame.getFixedHeaderLength());
        }

        protected FeedbackControlFrame(int feedbackMessageType, int payloadType, long senderSynchronizationSource, long mediaSynchronizationSource)
            : this(feedbackMessageType, payloadType)
        {
            this.setPacketSenderSynchronizationSource(senderSynchronizationSource);
            this.setMediaSourceSynchronizationSource(mediaSynchronizationSource);
        }

        protected FeedbackControlFrame(int feedbackMessageType, int payloadType, long senderSynchronizationSource, long mediaSynchronizationSource, DataBuffer feedbackControlInformation)
            : this(feedbackMessageType, payloadType, DataBuffer.allocate(MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength() + feedbackControlInformation.getLength()))
        {
            this.setPacketSenderSynchronizationSource(senderSynchronizationSource);
            this.setMediaSourceSynchronizationSource(mediaSynchronizationSource);
            this.getDataBuffer().write(feedbackControlInformation, MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength());
        }

        public virtual int getFeedbackMessageType()
        {
            return this.getByte1Last5Bits();
        }

        public virtual void setFeedbackMessageType(int value)
        {
            this.setByte1Last5Bits(value);
        }

        public virtual long getPacketSenderSynchronizationSource()
        {
            return this.getDataBuffer().read32(MediaControlFrame.getFixedHeaderLength());
        }

        public virtual void setPacketSenderSynchronizationSource(long value)
        {
            this.getDataBuffer().write32(value, MediaControlFrame.getFixedHeaderLength());
        }

        /// <summary>
        /// The sender SSRC under the name the RTP transport uses for every control frame.
        /// </summary>
        public virtual void setSynchronizationSource(long value)
        {
            this.setPacketSenderSynchronizationSource(value);
        }

        public virtual long getMediaSourceSynchronizationSource()
        {
            return this.getDataBuffer().read32(MediaControlFrame.getFixedHeaderLength() + 4);
        }

        public virtual void setMediaSourceSynchronizationSource(long value)
        {
            this.getDataBuffer().write32(value, MediaControlFrame.getFixedHeaderLength() + 4);
        }

        /// <summary>
        /// Where the feedback control information starts: after the common header and the two
        /// SSRCs.
        /// </summary>
        protected internal static int getFeedbackControlInformationOffset()
        {
            return MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength();
        }

        public virtual DataBuffer getFeedbackControlInformation()
        {
            return this.getDataBuffer().subset(MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength());
        }
    }
}
