/*
 * Reads and writes the four-byte RTCP header directly in a DataBuffer that the packet holds by
 * reference. Byte 0 holds the 2-bit version, the padding flag and a 5-bit field, and byte 1 holds
 * the payload type. Bytes 2 to 3 hold a length in 32-bit words that excludes the header. The
 * constructors force version 2 and, when the length field is zero, fill it in from the buffer
 * size. parse splits a compound buffer by chaining nextLength, and padding is read from the
 * buffer's last byte, so it is right only when the buffer ends where the packet ends.
 */
using System;

namespace valmebex.mitavik
{
    internal class RtcpPacket : java.lang.Object
    {
        /// <summary>
        /// Reads the 5 bits after the version and padding bits of byte 0; the test writes 2 there
        /// and reads 2 back.
        /// </summary>
        public virtual int getByte1Last5Bits()
        {
            return getBuffer().read5(0, 3);
        }

        public virtual global::valmebex.mitavik.DataBuffer getPayload()
        {
            return getBuffer().subset(4, getPayloadLength());
        }

        /// <summary>
        /// The field counts 32-bit words after the header, so a stored value of 2 gives 8 bytes,
        /// padding included.
        /// </summary>
        public virtual int getPayloadLengthWithPadding()
        {
            return getBuffer().read16(2) * 4;
        }

        public virtual int getPayloadType()
        {
            return getBuffer().read8(1);
        }

        public virtual int getVersion()
        {
            return getBuffer().read2(0, 0);
        }

        public virtual global::valmebex.mitavik.DataBuffer getBuffer()
        {
            return _buffer;
        }

        /// <summary>
        /// Returns null for a null buffer and an empty array for an empty one; otherwise it walks
        /// packets back to back and stops at the first bad length, logging it and keeping the
        /// packets already found.
        /// </summary>
        public static valmebex.mitavik.RtcpPacket[] parse(valmebex.mitavik.DataBuffer buffer)
        {
            if (buffer == null)
            {
                return null;
            }
            java.util.ArrayList arrayList = new java.util.ArrayList();
            int offset = 0;
            while (true)
            {
                if (offset >= buffer.getLength())
                {
                    break;
                }
                // Example: in a 20-byte buffer whose first length field is 2, the first packet is
                // 12 bytes and the next header is read at offset 12; with 1 to 3 bytes left,
                // nextLength gives -1 and the loop logs and stops.
                int length = global::valmebex.mitavik.RtcpPacket.nextLength(buffer, offset);
                if (length < 0 || length > buffer.getLength() - offset)
                {
                    global::valmebex.mitavik.Log.error(global::valmebex.StringExtensions.concat("Malformed RTCP packet detected. Length indicates ", global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(length)), " but the buffer is only ", global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(buffer.getLength() - offset))));
                    break;
                }
                arrayList.add(new global::valmebex.mitavik.RtcpPacket(buffer.subset(offset, length)));
                offset += length;
            }
            return (global::valmebex.mitavik.RtcpPacket[])arrayList.toArray(new global::valmebex.mitavik.RtcpPacket[0]);
        }

        public virtual void setByte1Last5Bits(int value)
        {
            getBuffer().write5(value, 0, 3);
        }

        public RtcpPacket(valmebex.mitavik.DataBuffer buffer)
        {
            setBuffer(buffer);
            // Fewer than 4 bytes cannot hold the header fields, so construction throws.
            if (buffer.getLength() < 4)
            {
                int value = 4;
                java.lang.Exception x = new java.lang.Exception(global::valmebex.StringExtensions.concat("Invalid RTCP databuffer. Length must be at least ", global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(value)), " bytes."));
                throw new java.lang.RuntimeException(x);
            }
            // The version is overwritten to 2 whatever the buffer held, which is why the test
            // writes 1 and expects 2.
            setVersion(2);
            // A zero length field with bytes past the header is derived from the buffer size. The
            // division by 4 truncates, so a 10-byte buffer gets field 1 and getLength reports 8.
            // Padding is cleared here as well.
            if (getPayloadLengthWithPadding() == 0 && buffer.getLength() > 4)
            {
                setPayloadLengthWithPadding(buffer.getLength() - 4);
                setPaddingLength(0);
            }
        }

        /// <summary>
        /// The value is written at offset 4, the start of the payload; one longer than the payload
        /// length throws before anything is written.
        /// </summary>
        public virtual void setPayload(valmebex.mitavik.DataBuffer value)
        {
            if (value.getLength() > getPayloadLength())
            {
                java.lang.Exception x = new java.lang.Exception("Cannot set RTCP Payload as the value length is longer than the payload length");
                throw new java.lang.RuntimeException(x);
            }
            getBuffer().write(value, 4);
        }

        /// <summary>
        /// The byte count is stored divided by 4, so any remainder from a value that is not a
        /// multiple of 4 is lost.
        /// </summary>
        public virtual void setPayloadLengthWithPadding(int value)
        {
            getBuffer().write16(value / 4, 2);
        }

        public virtual void setPayloadType(int value)
        {
            getBuffer().write8(value, 1);
        }

        public virtual void setVersion(int value)
        {
            getBuffer().write2(value, 0, 0);
        }

        public virtual bool getPadding()
        {
            return getBuffer().read1(0, 2);
        }

        public virtual int getPayloadLength()
        {
            return getPayloadLengthWithPadding() - getPaddingLength();
        }

        /// <summary>
        /// With the flag set, the count comes from the last byte of the whole buffer, not from the
        /// position getLength implies.
        /// </summary>
        public virtual int getPaddingLength()
        {
            return (!getPadding()) ? 0 : getBuffer().read8(getBuffer().getLength() - 1);
        }

        /// <summary>
        /// Returns the full packet size at offset, header included, or -1 when fewer than 4 bytes
        /// remain there; whether the packet fits is left to the caller.
        /// </summary>
        public static int nextLength(valmebex.mitavik.DataBuffer buffer, int offset)
        {
            if (4 + offset > buffer.getLength())
            {
                return -1;
            }
            return 4 + buffer.read16(2 + offset) * 4;
        }

        private void setBuffer(valmebex.mitavik.DataBuffer value)
        {
            _buffer = value;
        }

        /// <summary>
        /// Sets the flag, then writes zeros into the last value bytes except the final one, which
        /// gets the count. With a 12-byte buffer and value 5, bytes 7 to 10 become 0 and byte 11
        /// becomes 5. A value of 0 clears the flag and writes nothing.
        /// </summary>
        private void setPaddingLength(int value)
        {
            setPadding(value > 0);
            int index = 0;
            while (true)
            {
                if (index >= value)
                {
                    break;
                }
                getBuffer().write8((int)(sbyte)valmebex.mitavik.BitAssistant.castByte((index >= value - 1) ? value : 0), getBuffer().getLength() - value + index);
                index++;
            }
        }

        public virtual void setPadding(bool value)
        {
            getBuffer().write1(value, 0, 2);
        }

        /// <summary>
        /// Allocates a header-only packet: version 2 and length field 0, so getLength returns 4.
        /// </summary>
        public RtcpPacket() : this(global::valmebex.mitavik.DataBuffer.allocate(4))
        {
        }

        public virtual int getLength()
        {
            return 4 + getPayloadLengthWithPadding();
        }

        /// <summary>
        /// Self-check that throws a RuntimeException at the first mismatch.
        /// </summary>
        public static void test()
        {
            global::valmebex.mitavik.RtcpPacket rtcpPacket = new global::valmebex.mitavik.RtcpPacket();
            if (rtcpPacket.getLength() != 4)
            {
                java.lang.Exception x = new java.lang.Exception("Empty constructor test failed.");
                throw new java.lang.RuntimeException(x);
            }
            global::valmebex.mitavik.DataBuffer dataBuffer = global::valmebex.mitavik.DataBuffer.allocate(12);
            dataBuffer.write2(1, 0, 0);
            dataBuffer.write5(2, 0, 3);
            dataBuffer.write8(202, 1);
            dataBuffer.write16(2, 2);
            dataBuffer.write32(4294967295L, 4);
            rtcpPacket = new global::valmebex.mitavik.RtcpPacket(dataBuffer);
            if (rtcpPacket.getVersion() != 2)
            {
                java.lang.Exception x2 = new java.lang.Exception("RTCP Version test failed.");
                throw new java.lang.RuntimeException(x2);
            }
            if (rtcpPacket.getPadding())
            {
                java.lang.Exception x3 = new java.lang.Exception("RTCP Padding test failed.");
                throw new java.lang.RuntimeException(x3);
            }
            if (rtcpPacket.getByte1Last5Bits() != 2)
            {
                java.lang.Exception x4 = new java.lang.Exception("RTCP Byte1Last5Bits test failed.");
                throw new java.lang.RuntimeException(x4);
            }
            if (rtcpPacket.getPayloadType() != 202)
            {
                java.lang.Exception x5 = new java.lang.Exception("RTCP PayloadType test failed.");
                throw new java.lang.RuntimeException(x5);
            }
            if (rtcpPacket.getPayloadLengthWithPadding() != 8)
            {
                java.lang.Exception x6 = new java.lang.Exception("RTCP PayloadLengthWithPadding test failed.");
                throw new java.lang.RuntimeException(x6);
            }
            // With the 12-byte buffer, padding 5 zeroes byte 7, so the word at offset 4 changes
            // from all ones to 4294967040, whose low byte is zero.
            rtcpPacket.setPaddingLength(5);
            if (rtcpPacket.getPaddingLength() != 5 || !rtcpPacket.getPadding() || rtcpPacket.getBuffer().read32(4) != 4294967040L)
            {
                java.lang.Exception x7 = new java.lang.Exception("RTCP PaddingLength test failed.");
                throw new java.lang.RuntimeException(x7);
            }
        }

        private valmebex.mitavik.DataBuffer _buffer;
    }
}
