/*
 * Holds a channel number as a STUN attribute and converts it to and from a 4-byte value.
 * writeValueTo writes the number as 16 bits followed by 16 zero bits. readValueFrom reads only the
 * leading 16 bits back, through the private constructor.
 */
using System;

namespace valmebex.mitavik.stun.turn
{
    public class ChannelNumberAttribute : Attribute
    {
        private int _channelNumber;

        public static ChannelNumberAttribute readValueFrom(DataBuffer buffer, int offset)
        {
            ChannelNumberAttribute attribute = new ChannelNumberAttribute();
            attribute.setChannelNumber(buffer.read16(offset));
            return attribute;
        }

        public virtual void setChannelNumber(int value)
        {
            _channelNumber = value;
        }

        /// <summary>
        /// Used only by readValueFrom, which sets the number right after construction.
        /// </summary>
        private ChannelNumberAttribute()
        {
        }

        public virtual int getChannelNumber()
        {
            return _channelNumber;
        }

        public ChannelNumberAttribute(int channelNumber)
        {
            this.setChannelNumber(channelNumber);
        }

        public override int getTypeValue()
        {
            return valmebex.mitavik.stun.Attribute.getChannelNumberType();
        }

        protected internal override int getValueLength()
        {
            // The 4 covers the 16-bit number plus the 16-bit zero that writeValueTo appends.
            return 4;
        }

        public override String toString()
        {
            return "CHANNEL-NUMBER " + java.lang.String.valueOf(this.getChannelNumber());
        }

        protected internal override void writeValueTo(DataBuffer buffer, int offset)
        {
            // write16 leaves the next free offset in holder, so the zero is placed right after the
            // channel number instead of overwriting it.
            IntegerHolder holder = new IntegerHolder(offset);
            buffer.write16(this.getChannelNumber(), offset, holder);
            offset = holder.getValue();
            buffer.write16(0, offset);
        }
    }
}
