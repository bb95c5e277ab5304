/*
 * Parses and builds a VP8 RTP payload descriptor kept at the front of one DataBuffer, with the
 * payload bytes following it. Every getter reads header bits straight from the buffer, so the
 * header length and payload offset are recomputed from the flag bits in bytes 0 and 1 on each call
 * rather than stored. wrap adopts an incoming buffer, checks that at least one payload byte
 * follows the header, and returns null on failure; the public constructor instead builds a new
 * buffer around a payload. setPayload places bytes after getHeaderLength(), so it depends on the
 * header flags already being in the buffer.
 */
namespace valmebex.mitavik.vp8
{
    using System;
    using IKVM.Runtime;
    
    
    internal class Packet : java.lang.Object
    {
        
        /// <summary>
        /// Header bytes at the start, payload directly after; every accessor reads or writes this
        /// one buffer.
        /// </summary>
        private DataBuffer _buffer;
        
        public Packet()
        {
        }
        
        /// <summary>
        /// Allocates room for the payload plus the 1-byte fixed header and copies the payload after
        /// it. It then hands the payload to setPayload, which places it after getHeaderLength() and
        /// grows the buffer if the flags in byte 0 make the header longer.
        /// </summary>
        public Packet(DataBuffer payload, bool startOfPartition)
        {
            this.setBuffer(valmebex.mitavik.DataBuffer.allocate(payload.getLength() + this.getFixedHeaderLength()));
            this.getBuffer().write(payload, this.getFixedHeaderLength());
            this.setPayload(this.getBuffer().subset(this.getFixedHeaderLength()));
            this.setStartOfPartition(startOfPartition);
        }
        
        public virtual DataBuffer getBuffer()
        {
            return this._buffer;
        }
        
        public virtual DataBuffer getHeader()
        {
            return this.getBuffer().subset(0, this.getHeaderLength());
        }
        
        public virtual int getFixedHeaderLength()
        {
            return 1;
        }
        
        public virtual int getHeaderLength()
        {
            return this.getFixedHeaderLength() + this.getVariableHeaderLength();
        }
        
        public virtual DataBuffer getPayload()
        {
            // Returns null, not an empty buffer, when nothing follows the header.
            return (this.getPayloadLength() > 0) ? this.getBuffer().subset(this.getPayloadOffset()) : null;
        }
        
        public virtual int getPayloadLength()
        {
            // Clamped to 0 when the buffer is missing or no longer than the header; e.g. a 5-byte
            // buffer with a 6-byte header gives 0, not -1.
            return ((this.getBuffer() != null) && (this.getBuffer().getLength() - this.getHeaderLength() > 0)) ? (this.getBuffer().getLength() - this.getHeaderLength()) : 0;
        }
        
        public virtual int getPayloadOffset()
        {
            return this.getHeaderLength();
        }
        
        public virtual bool getExtendedControlBitsPresent()
        {
            // Flag in byte 0 that gates every optional field; when it is clear, all the other
            // *Present getters return false and the header is 1 byte.
            return this.getBuffer().read1(0, 0);
        }
        
        public virtual bool getPictureIndexPresent()
        {
            return this.getExtendedControlBitsPresent() && this.getBuffer().read1(1, 0);
        }
        
        public virtual bool getPictureIndexExtensionPresent()
        {
            // Only checked when the picture index is present; it widens the picture index from 7
            // to 15 bits and shifts every later field one byte further.
            return this.getPictureIndexPresent() && this.getBuffer().read1(2, 0);
        }
        
        public virtual bool getTemporalLevelZeroIndexPresent()
        {
            return this.getExtendedControlBitsPresent() && this.getBuffer().read1(1, 1);
        }
        
        public virtual bool getKeyIndexPresent()
        {
            return this.getExtendedControlBitsPresent() && this.getBuffer().read1(1, 3);
        }
        
        public virtual bool getTemporalLayerIndexPresent()
        {
            return this.getExtendedControlBitsPresent() && this.getBuffer().read1(1, 2);
        }
        
        public virtual int getVariableHeaderLength()
        {
            return (((((((((this.getExtendedControlBitsPresent() ? 1 : 0) + (this.getPictureIndexPresent() ? 1 : 0)) + (this.getPictureIndexExtensionPresent() ? 1 : 0)) + (this.getTemporalLevelZeroIndexPresent() ? 1 : 0)) + ((!this.getKeyIndexPresent()) ? (this.getTemporalLayerIndexPresent() ? 1 : 0) : 1))))));
        }
        
        private void setBuffer(DataBuffer value)
        {
            this._buffer = value;
        }
        
        public virtual bool getNonReferenceFrame()
        {
            return this.getBuffer().read1(0, 2);
        }
        
        public virtual void setNonReferenceFrame(bool value)
        {
            int i = (value ? 1 : 0);
            this.getBuffer().write1(i != 0, 0, 2);
        }
        
        public virtual byte getPartitionIndex()
        {
            return (byte)this.getBuffer().read4(0, 4);
        }
        
        public virtual void setPartitionIndex(byte value)
        {
            // Passes through sbyte, so values above 127 reach write4 as negative ints, e.g. 200
            // becomes -56.
            int value2 = (sbyte)value;
            this.getBuffer().write4(value2, 0, 4);
        }
        
        public virtual short getPictureIndex()
        {
            // Returns 0 when absent; the field starts in byte 2 and is read as 7 bits, or as 15
            // bits reaching into byte 3 when the extension flag is set.
            return this.getPictureIndexPresent() ? ((!this.getPictureIndexExtensionPresent()) ? ((short)this.getBuffer().read7(2, 1)) : ((short)this.getBuffer().read15(2, 1))) : ((short)0);
        }
        
        public virtual bool getLayerSync()
        {
            // Returns false unless the TL0 flag is set; the shared T/K byte is at index 4, or 5
            // after an extended picture index, and that index depends only on the extension flag.
            return this.getTemporalLevelZeroIndexPresent() && this.getBuffer().read1(!this.getPictureIndexExtensionPresent() ? 4 : 5, 2);
        }
        
        public virtual byte getTemporalLayerIndex()
        {
            return this.getTemporalLevelZeroIndexPresent() ? ((byte)this.getBuffer().read2(!this.getPictureIndexExtensionPresent() ? 4 : 5, 0)) : ((byte)0);
        }
        
        public virtual byte getTemporalLevelZeroIndex()
        {
            // TL0 index byte is at index 3, or 4 after an extended picture index.
            return this.getTemporalLevelZeroIndexPresent() ? ((byte)this.getBuffer().read8(!this.getPictureIndexExtensionPresent() ? 3 : 4)) : ((byte)0);
        }
        
        public virtual byte getKeyIndex()
        {
            return this.getKeyIndexPresent() ? ((byte)this.getBuffer().read5(!this.getPictureIndexExtensionPresent() ? 4 : 5, 3)) : ((byte)0);
        }
        
        public virtual void setPayload(DataBuffer value)
        {
            // Three cases: a payload longer than the whole buffer replaces the buffer with a clone
            // of the payload and prepends the current header; a header-only buffer has the payload
            // appended; otherwise the buffer grows if needed and the payload overwrites the bytes
            // after the header. In the last case a shorter payload leaves the buffer length
            // unchanged, so earlier trailing bytes remain.
            if (value.getLength() > this.getBuffer().getLength()) {
                // Captured before setBuffer swaps the buffer, since getHeader reads from whichever
                // buffer is current.
                DataBuffer internalBuffer = this.getHeader();
                this.setBuffer(value.clone());
                this.getBuffer().prepend(internalBuffer);
            }
            else if (this.getBuffer().getLength() == this.getHeaderLength()) {
                this.getBuffer().append(value);
            }
            else {
                // Example: header 3, payload 10, buffer 8 means the buffer is resized to 13 before
                // writing.
                if (this.getHeaderLength() + value.getLength() > this.getBuffer().getLength()) {
                    this.getBuffer().resize(this.getHeaderLength() + value.getLength());
                }
                this.getBuffer().write(value, this.getHeaderLength());
            }
        }
        
        public virtual void setStartOfPartition(bool value)
        {
            int i = (value ? 1 : 0);
            this.getBuffer().write1(i != 0, 0, 3);
        }
        
        public virtual bool getStartOfPartition()
        {
            return this.getBuffer().read1(0, 3);
        }
        
        /// <summary>
        /// Adopts packetBuffer as it is and walks the same flags as getVariableHeaderLength to find
        /// where the payload starts.
        /// </summary>
        public static Packet wrap(DataBuffer packetBuffer)
        {
            try {
                int payloadOffset = 0;
                Packet thisPacket = new Packet();
                thisPacket.setBuffer(packetBuffer);
                payloadOffset++;
                if (thisPacket.getExtendedControlBitsPresent()) {
                    payloadOffset++;
                    if (thisPacket.getPictureIndexPresent()) {
                        if (thisPacket.getPictureIndexExtensionPresent()) {
                            payloadOffset += 2;
                        }
                        else {
                            payloadOffset++;
                        }
                    }
                    if (thisPacket.getTemporalLevelZeroIndexPresent()) {
                        payloadOffset++;
                    }
                    // Key index and temporal layer index share one byte, so it is counted once.
                    if (thisPacket.getTemporalLayerIndexPresent() || thisPacket.getKeyIndexPresent()) {
                        payloadOffset++;
                    }
                }
                // Requires at least one payload byte; e.g. a 2-byte buffer whose header alone
                // takes 2 bytes is rejected.
                if (payloadOffset + 1 > packetBuffer.getLength()) {
                    Log.error("VP8 packet payload must be at least 1 byte.");
                    return null;
                }
                // The subset ends at the buffer's end and payloadOffset equals getHeaderLength, so
                // setPayload takes its overwrite branch without resizing and writes the payload
                // back over the same bytes.
                thisPacket.setPayload(packetBuffer.subset(payloadOffset));
                return thisPacket;
            }
            catch (System.Exception t) {
                // Java exceptions raised while reading are logged and give null; anything that
                // does not map to java.lang.Exception is rethrown.
                java.lang.Exception _ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(t, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (_ex != null) {
                    java.lang.Exception ex = _ex;
                    Log.error("Malformed VP8 packet.", ex);
                    return null;
                }
                else {
                    throw;
                }
            }
        }
        
        private void setExtendedControlBitsPresent(bool value)
        {
            int i = (value ? 1 : 0);
            this.getBuffer().write1(i != 0, 0, 0);
        }
        
        private void setPictureIndexPresent(bool value)
        {
            int i = (value ? 1 : 0);
            this.getBuffer().write1(i != 0, 1, 0);
        }
        
        private void setPictureIndexExtensionPresent(bool value)
        {
            int i = (value ? 1 : 0);
            this.getBuffer().write1(i != 0, 2, 0);
        }
        
        /// <summary>
        /// Field width follows the extension flag at call time, so that flag must be written before
        /// the index.
        /// </summary>
        private void setPictureIndex(short value)
        {
            int value2 = (int)value;
            if (this.getPictureIndexExtensionPresent()) {
                this.getBuffer().write15(value2, 2, 1);
            }
            else {
                this.getBuffer().write7(value2, 2, 1);
            }
        }
        
        /// <summary>
        /// Byte position depends on the extension flag, so setPictureIndexExtensionPresent has to
        /// come first; the same holds for the temporal layer, TL0 and key index setters below.
        /// </summary>
        private void setLayerSync(bool value)
        {
            int i = (value ? 1 : 0);
            this.getBuffer().write1(i != 0, (!this.getPictureIndexExtensionPresent()) ? 4 : 5, 2);
        }
        
        private void setTemporalLayerIndexPresent(bool value)
        {
            int i = (value ? 1 : 0);
            this.getBuffer().write1(i != 0, 1, 2);
        }
        
        private void setTemporalLayerIndex(byte value)
        {
            // Same sbyte conversion as setPartitionIndex: values above 127 become negative ints.
            int value2 = (sbyte)value;
            this.getBuffer().write2(value2, (!this.getPictureIndexExtensionPresent()) ? 4 : 5, 0);
        }
        
        private void setTemporalLevelZeroIndex(byte value)
        {
            int value2 = (sbyte)value;
            this.getBuffer().write8(value2, (!this.getPictureIndexExtensionPresent()) ? 3 : 4);
        }
        
        private void setTemporalLevelZeroIndexPresent(bool value)
        {
            int i = (value ? 1 : 0);
            this.getBuffer().write1(i != 0, 1, 1);
        }
        
        private void setKeyIndexPresent(bool value)
        {
            int i = (value ? 1 : 0);
            this.getBuffer().write1(i != 0, 1, 3);
        }
        
        private void setKeyIndex(byte value)
        {
            int value2 = (sbyte)value;
            this.getBuffer().write5(value2, (!this.getPictureIndexExtensionPresent()) ? 4 : 5, 3);
        }
    }
}
