/*
 * Holds a request count and a response count as a STUN attribute and converts them to and from a
 * 4-byte value in a DataBuffer. readValueFrom builds an instance from the bytes at offset+2 and
 * offset+3. writeValueTo writes the same layout: a 16-bit zero, then one byte for each count.
 * getTypeValue and getValueLength report the type code and the fixed value length.
 */
using System;

namespace valmebex.mitavik.stun
{
    public class TransactionTransmitCounterAttribute : Attribute
    {
        private int _numRequests;
        private int _numResponses;

        /// <summary>
        /// Responses default to 0, which toString treats as having no responses.
        /// </summary>
        public TransactionTransmitCounterAttribute(int numRequests)
            : this(numRequests, 0)
        {
        }

        public virtual int getNumRequests()
        {
            return _numRequests;
        }

        public static TransactionTransmitCounterAttribute readValueFrom(DataBuffer buffer, int offset)
        {
            // The first two value bytes are skipped, and each count takes one byte, matching what
            // writeValueTo emits.
            int numRequests = buffer.read8(offset + 2);
            int numResponses = buffer.read8(offset + 3);
            return new TransactionTransmitCounterAttribute(numRequests, numResponses);
        }

        public TransactionTransmitCounterAttribute(int numRequests, int numResponses)
        {
            this.setNumRequests(numRequests);
            this.setNumResponses(numResponses);
        }

        public virtual int getNumResponses()
        {
            return _numResponses;
        }

        public virtual void setNumRequests(int value)
        {
            _numRequests = value;
        }

        public virtual void setNumResponses(int value)
        {
            _numResponses = value;
        }

        public override int getTypeValue()
        {
            return valmebex.mitavik.stun.Attribute.getTransactionTransmitCounterType();
        }
        protected internal override int getValueLength()
        {
            // The fixed 4 covers two padding bytes plus one byte for each count.
            return 4;
        }

        public override String toString()
        {
            // Any response count below 1 gives the short form: (3, 0) gives "…Requests: 3", while
            // (3, 2) gives "…Requests: 3, Responses: 2".
            if (this.getNumResponses() < 1)
            {
                return "TRANSACTION-TRANSMIT-COUNTER Requests: " + java.lang.String.valueOf(this.getNumRequests());
            }
            return "TRANSACTION-TRANSMIT-COUNTER Requests: " + java.lang.String.valueOf(this.getNumRequests()) + ", Responses: " + java.lang.String.valueOf(this.getNumResponses());
        }

        protected internal override void writeValueTo(DataBuffer buffer, int offset)
        {
            // The zero fills the first two value bytes, so the counts land at +2 and +3, where
            // readValueFrom expects them.
            buffer.write16(0, offset);
            buffer.write8(this.getNumRequests(), offset + 2);
            buffer.write8(this.getNumResponses(), offset + 3);
        }
    }
}
