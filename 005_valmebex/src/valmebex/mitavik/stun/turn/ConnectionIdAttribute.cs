/*
 * Holds a connection id as a STUN attribute whose 4-byte value is the id written as 32 bits.
 * readValueFrom reads those 32 bits back through the private constructor. Unlike the
 * channel-number attribute, it has no padding.
 */
using System;

namespace valmebex.mitavik.stun.turn
{
    public class ConnectionIdAttribute : Attribute
    {
        private long _connectionId;

        public static ConnectionIdAttribute readValueFrom(DataBuffer buffer, int offset)
        {
            ConnectionIdAttribute attribute = new ConnectionIdAttribute();
            attribute.setConnectionId(buffer.read32(offset));
            return attribute;
        }

        public virtual void setConnectionId(long value)
        {
            _connectionId = value;
        }

        /// <summary>
        /// Used only by readValueFrom, which sets the id right after construction.
        /// </summary>
        private ConnectionIdAttribute()
        {
        }

        public virtual long getConnectionId()
        {
            return _connectionId;
        }

        public ConnectionIdAttribute(long connectionId)
        {
            this.setConnectionId(connectionId);
        }

        public override int getTypeValue()
        {
            return valmebex.mitavik.stun.Attribute.getConnectionIdType();
        }

        protected internal override int getValueLength()
        {
            // The 4 bytes are taken up entirely by the 32-bit id that writeValueTo writes.
            return 4;
        }

        public override String toString()
        {
            return "CONNECTION-ID " + java.lang.String.valueOf(this.getConnectionId());
        }

        protected internal override void writeValueTo(DataBuffer buffer, int offset)
        {
            buffer.write32(this.getConnectionId(), offset);
        }
    }
}
