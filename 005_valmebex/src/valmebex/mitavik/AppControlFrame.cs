/*
 * Reads and writes an application-defined control frame held in a DataBuffer. The layout is a
 * 32-bit synchronization source at offset 4, a four-byte ASCII name at offset 8, and variable data
 * after the fixed header plus 8 bytes. Every constructor routes through the buffer constructor,
 * which stamps payload type 204. The other constructors size the buffer exactly and then set the
 * payload length.
 */
namespace valmebex.mitavik
{
    public class AppControlFrame : MediaControlFrame
    {
        public static int getRegisteredPayloadType()
        {
            return 204;
        }

        public static int getFixedPayloadHeaderLength()
        {
            return 8;
        }

        public AppControlFrame(DataBuffer buffer)
            : base(buffer)
        {
            this.setPayloadType(getRegisteredPayloadType());
        }

        public AppControlFrame()
            : this(DataBuffer.allocate(MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength()))
        {
            this.setPayloadLengthWithPadding(getFixedPayloadHeaderLength());
        }

        /// <summary>
        /// Allocates the header, the 8 payload header bytes and the data length in one buffer, so
        /// the later setData write fits. Passing null data fails on data.getLength() before
        /// anything is allocated.
        /// </summary>
        public AppControlFrame(int subType, long synchronizationSource, string name, DataBuffer data)
            : this(DataBuffer.allocate(MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength() + data.getLength()))
        {
            this.setByte1Last5Bits(subType);
            this.setSynchronizationSource(synchronizationSource);
            this.setName(name);
            this.setData(data);
            this.setPayloadLengthWithPadding(getFixedPayloadHeaderLength() + data.getLength());
        }

        public virtual int getSubType()
        {
            return this.getByte1Last5Bits();
        }

        public virtual void setSubType(int value)
        {
            this.setByte1Last5Bits(value);
        }

        public virtual long getSynchronizationSource()
        {
            return this.getDataBuffer().read32(4);
        }

        public virtual void setSynchronizationSource(long value)
        {
            this.getDataBuffer().write32(value, 4);
        }

        public virtual string getName()
        {
            return Ascii.decode(this.getDataBuffer().subset(8, 4).toArray());
        }

        public virtual void setName(string value)
        {
            this.getDataBuffer().write32(0L, 8);
            if (value != null)
            {
                byte[] nameBytes = Ascii.encode(value);
                DataBuffer nameBuffer = DataBuffer.wrap(nameBytes, 0, MathAssistant.min(ArrayExtensions.getLength(nameBytes), 4));
                this.getDataBuffer().write(nameBuffer, 8);
            }
        }

        public virtual int getDataPayloadOffset()
        {
            return MediaControlFrame.getFixedHeaderLength() + getFixedPayloadHeaderLength();
        }

        public virtual DataBuffer getData()
        {
            // Data length is the payload length minus the 8 fixed payload header bytes, so a
            // payload of 20 yields 12 data bytes.
            return this.getDataBuffer().subset(this.getDataPayloadOffset(), this.getPayload().getLength() - getFixedPayloadHeaderLength());
        }

        private void setData(DataBuffer value)
        {
            this.getDataBuffer().write(value, this.getDataPayloadOffset());
        }

        public virtual int getDataLength()
        {
            return this.getData().getLength();
        }
    }
}
