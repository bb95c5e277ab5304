/*
 * Builds a control frame of feedback message type 1 whose feedback information is a sequence of
 * four-byte GenericNack records. The buffer constructor parses those records out of an existing
 * buffer. The other constructors allocate a buffer sized for the given records, copy them in and
 * set the payload length. The records are kept in a private array that callers read through
 * getGenericNacks or getGenericNack.
 */
using System;

namespace valmebex.mitavik {
    public class GenericNackControlFrame : RtpControlFrame {
        /// <summary>
        /// Filled only by setGenericNacks. It stays null when the parameterless constructor is used
        /// or when there is no feedback control information.
        /// </summary>
        private GenericNack[] __genericNacks;
        public static int getRegisteredFeedbackMessageType() { return 1; }

        public GenericNackControlFrame(DataBuffer buffer) : base(getRegisteredFeedbackMessageType(), buffer) {
            // The buffer must hold at least the fixed media header plus the fixed feedback payload
            // header. Otherwise the constructor throws before it parses anything.
            if (buffer.getLength() < MediaControlFrame.getFixedHeaderLength() + FeedbackControlFrame.getFixedPayloadHeaderLength()) {
                int value = (MediaControlFrame.getFixedHeaderLength() + FeedbackControlFrame.getFixedPayloadHeaderLength());
                throw new java.lang.RuntimeException(new java.lang.Exception($"DataBuffer must be at least {value} bytes for a GenericNackControlFrame."));
            }

            DataBuffer buffer2 = this.getFeedbackControlInformation();
            if (buffer2 != null) {
                int offset = getFeedbackControlInformationOffset();
                int length = buffer2.getLength();
                int fixedLength = GenericNack.getFixedPayloadLength();
                // With a fixed length of 4, the count is length / 4. For example, 10 bytes gives 2
                // records, and the 2 bytes left over are not parsed.
                int len = (fixedLength == -1) ? (-length) : (length / fixedLength);
                GenericNack[] nacks = new GenericNack[len];
                for (int i = 0; i < len; i++) {
                    // Each record wraps a four-byte subset of the frame buffer, starting at the
                    // feedback information offset and stepping forward by 4.
                    nacks[i] = new GenericNack(this.getDataBuffer().subset(offset, GenericNack.getFixedPayloadLength()));
                    offset += GenericNack.getFixedPayloadLength();
                }

                setGenericNacks(nacks);
            }
        }

        /// <summary>
        /// Slots start right after the fixed headers. Each given record's bytes are written into
        /// its slot, and the stored array holds new GenericNack objects over those slots, not the
        /// objects that were passed in.
        /// </summary>
        private void setGenericNacks(GenericNack[] value) {
            if (value == null) {
                __genericNacks = null;
            }
            else {
                __genericNacks = new GenericNack[value.Length];
                int offset = MediaControlFrame.getFixedHeaderLength() + FeedbackControlFrame.getFixedPayloadHeaderLength();
                int fixedLength = GenericNack.getFixedPayloadLength();
                for (int i = 0; i < value.Length; i++) {
                    DataBuffer buffer = this.getDataBuffer().subset(offset, fixedLength);
                    __genericNacks[i] = new GenericNack(buffer);
                    buffer.write(value[i].getDataBuffer(), 0);
                    offset += fixedLength;
                }
            }
        }

        private void setGenericNack(GenericNack value) {
            setGenericNacks((value != null) ? (new GenericNack[] { value }) : null);
        }

        public virtual GenericNack[] getGenericNacks() { return __genericNacks; }

        public GenericNackControlFrame() : base(getRegisteredFeedbackMessageType()) {}

        public GenericNackControlFrame(GenericNack nack) : this(DataBuffer.allocate(MediaControlFrame.getFixedHeaderLength() + FeedbackControlFrame.getFixedPayloadHeaderLength() + GenericNack.getFixedPayloadLength())) {
            setGenericNack(nack);
            // The payload length is the feedback payload header plus one record.
            setPayloadLengthWithPadding((FeedbackControlFrame.getFixedPayloadHeaderLength() + GenericNack.getFixedPayloadLength()));
        }

        /// <summary>
        /// The buffer is sized to fit one four-byte slot per record. A null array fails on
        /// nacks.Length before any allocation happens.
        /// </summary>
        public GenericNackControlFrame(GenericNack[] nacks) : this(DataBuffer.allocate(MediaControlFrame.getFixedHeaderLength() + FeedbackControlFrame.getFixedPayloadHeaderLength() + nacks.Length * GenericNack.getFixedPayloadLength())) {
            setGenericNacks(nacks);
            setPayloadLengthWithPadding((FeedbackControlFrame.getFixedPayloadHeaderLength() + nacks.Length * GenericNack.getFixedPayloadLength()));
        }

        /// <summary>
        /// Passes the record array through Utility.firstOrDefault and casts the result back to
        /// GenericNack.
        /// </summary>
        public virtual GenericNack getGenericNack() { return (GenericNack)Utility.firstOrDefault((object[])this.getGenericNacks()); }
    }
}
