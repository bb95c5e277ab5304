/*
 * Reads and writes values in sequence over a DataBuffer, keeping a byte position and a bit offset
 * within the current byte. The byte-width reads and writes (8 to 64 bits and raw byte runs) use
 * only the byte position and move it forward by their width. The bit-field reads (1, 2, 3, 4, 7
 * and 15 bits) read at the position and bit offset, then advance the bit offset and carry whole
 * bytes into the position. Callers that switch from bit fields back to byte reads call nextByte to
 * skip the rest of a partly read byte. writeBytes is the only writer shown that enlarges the
 * buffer.
 */
using System;
using System.Security.Cryptography;
using valmebex.mitavik;

namespace valmebex.mitavik
{
    public partial class DataBufferStream : java.lang.Object {
        /// <summary>
        /// __bitPosition stays in 0..7 after each bit read: once it reaches 8 it is folded into
        /// __position.
        /// </summary>
        private byte __bitPosition;
        private DataBuffer __buffer;
        private int __position;
        /// <summary>
        /// Ignores __bitPosition, so after bit reads the byte at __position may already be partly
        /// consumed.
        /// </summary>
        public virtual int read8() {
            int value = this.__buffer.read8(this.__position);
            this.__position += 1;
            return value;
        }
        public DataBufferStream(DataBuffer buffer) {
            this.__buffer = buffer;
        }
        public virtual int readByte() {
            return this.read8();
        }
        public virtual int getPosition() {
            return this.__position;
        }
        public virtual int getLength() {
            return this.__buffer.getLength();
        }

        /// <summary>
        /// Grows the buffer so that it ends exactly at position plus length: at length 10, position
        /// 8, writing 5 leaves 2 available and resizes to 10 - 2 + 5 = 13.
        /// </summary>
        public virtual DataBufferStream writeBytes(byte[] data, int index, int length) {
            if (getAvailable() < length) {
                getBuffer().resize(getBuffer().getLength() - getAvailable() + length);
            }
            __buffer.writeBytes(data, index, length, __position);
            __position += length;
            return this;
        }
        public virtual int getAvailable() {
            return this.getLength() - this.__position;
        }
        public virtual DataBuffer getBuffer() {
            return (DataBuffer)this.__buffer;
        }
        /// <summary>
        /// A stream over a new buffer of dataBufferSize bytes.
        /// </summary>
        public DataBufferStream(int dataBufferSize, bool littleEndian) : this(DataBuffer.allocate(dataBufferSize, littleEndian)) {
        }
        public DataBufferStream(int dataBufferSize) : this(dataBufferSize, false) {
            return;
        }
        public virtual byte getBitPosition() {
            return (byte)this.__bitPosition;
        }
        /// <summary>
        /// Drops any bits left in the current byte and moves to the start of the next one.
        /// </summary>
        public virtual void nextByte() {
            this.__bitPosition = (byte)0;
            this.__position += 1;
        }
        /// <summary>
        /// Reads the byte at the current position without moving the position or the bit offset.
        /// </summary>
        public virtual int peek() {
            return this.__buffer.read8(this.getPosition());
        }
        /// <summary>
        /// Returns a view of the next length bytes through DataBuffer.subset and skips past them.
        /// </summary>
        public virtual DataBuffer read(int length) {
            DataBuffer subset = (DataBuffer)this.__buffer.subset(this.__position, length);
            this.__position += length;
            return subset;
        }
        /// <summary>
        /// A single bit reaches 8 exactly, so a plain equality test is enough to step to the next
        /// byte.
        /// </summary>
        public virtual bool read1() {
            bool value = (bool)this.__buffer.read1(this.__position, (sbyte)(sbyte)this.__bitPosition);
            this.__bitPosition = (byte)(sbyte)((int)(sbyte)this.__bitPosition + 1);
            if ((sbyte)this.__bitPosition == 8) {
                this.__position += 1;
                this.__bitPosition = (byte)0;
            }
            return (bool)value;
        }
        public virtual int read15() {
            // Fifteen bits always take at least one byte, added before the remaining 7 are
            // counted; from bit 3, this adds one byte, then bit 10 carries another byte and leaves
            // bit 2.
            int value = this.__buffer.read15(this.__position, (sbyte)(sbyte)this.__bitPosition);
            this.__position += 1;
            this.__bitPosition = (byte)(sbyte)((int)(sbyte)this.__bitPosition + 7);
            if ((sbyte)this.__bitPosition >= 8) {
                this.__position += 1;
                this.__bitPosition = (byte)(sbyte)((int)(sbyte)this.__bitPosition - 8);
            }
            return value;
        }
        public virtual int read16() {
            int value = this.__buffer.read16(this.__position);
            this.__position += 2;
            return value;
        }
        /// <summary>
        /// The same carry pattern is used for 2, 3, 4 and 7 bits: from bit 7, reading 2 bits gives
        /// 9, so the position moves one byte and the offset becomes 1.
        /// </summary>
        public virtual int read2() {
            int value = this.__buffer.read2(this.__position, (sbyte)(sbyte)this.__bitPosition);
            this.__bitPosition = (byte)(sbyte)((int)(sbyte)this.__bitPosition + 2);
            if ((sbyte)this.__bitPosition >= 8) {
                this.__position += 1;
                this.__bitPosition = (byte)(sbyte)((int)(sbyte)this.__bitPosition - 8);
            }
            return value;
        }
        public virtual int read24() {
            int value = this.__buffer.read24(this.__position);
            this.__position += 3;
            return value;
        }
        public virtual int read3() {
            int value = this.__buffer.read3(this.__position, (sbyte)(sbyte)this.__bitPosition);
            this.__bitPosition = (byte)(sbyte)((int)(sbyte)this.__bitPosition + 3);
            if ((sbyte)this.__bitPosition >= 8) {
                this.__position += 1;
                this.__bitPosition = (byte)(sbyte)((int)(sbyte)this.__bitPosition - 8);
            }
            return value;
        }
        public virtual long read32() {
            long value = this.__buffer.read32(this.__position);
            this.__position += 4;
            return value;
        }
        public virtual int read4() {
            int value = this.__buffer.read4(this.__position, (sbyte)(sbyte)this.__bitPosition);
            this.__bitPosition = (byte)(sbyte)((int)(sbyte)this.__bitPosition + 4);
            if ((sbyte)this.__bitPosition >= 8) {
                this.__position += 1;
                this.__bitPosition = (byte)(sbyte)((int)(sbyte)this.__bitPosition - 8);
            }
            return value;
        }
        public virtual long read40() {
            long value = this.__buffer.read40(this.__position);
            this.__position += 5;
            return value;
        }
        public virtual long read48() {
            long value = this.__buffer.read48(this.__position);
            this.__position += 6;
            return value;
        }
        public virtual long read56() {
            long value = this.__buffer.read56(this.__position);
            this.__position += 7;
            return value;
        }
        public virtual long read64() {
            long value = this.__buffer.read64(this.__position);
            this.__position += 8;
            return value;
        }
        /// <summary>
        /// From bit 5, 5 + 7 = 12 carries one byte and leaves offset 4, so the field spans two
        /// bytes.
        /// </summary>
        public virtual int read7() {
            int value = this.__buffer.read7(this.__position, (sbyte)(sbyte)this.__bitPosition);
            this.__bitPosition = (byte)(sbyte)((int)(sbyte)this.__bitPosition + 7);
            if ((sbyte)this.__bitPosition >= 8) {
                this.__position += 1;
                this.__bitPosition = (byte)(sbyte)((int)(sbyte)this.__bitPosition - 8);
            }
            return value;
        }
        /// <summary>
        /// Unlike read, copies the bytes into a new array through toArray before advancing.
        /// </summary>
        public virtual byte[] readBytes(int length) {
            byte[] value = this.__buffer.subset(this.__position, length).toArray();
            this.__position += length;
            return (byte[])value;
        }
        /// <summary>
        /// Neither this setter nor setPosition checks its value; later reads use whatever is set.
        /// </summary>
        public virtual void setBitPosition(byte value) {
            byte bitPosition = value;
            this.__bitPosition = (byte)(sbyte)bitPosition;
        }
        public virtual void setPosition(int value) {
            this.__position = value;
        }

        /// <summary>
        /// Writes at the current position without resizing, so the buffer must already have room
        /// for buffer.getLength() bytes; the same holds for write8 to write64 below.
        /// </summary>
        public virtual DataBufferStream write(DataBuffer buffer) {
            this.__buffer.write(buffer, this.__position);
            this.__position += buffer.getLength();
            return this;
        }
        public virtual DataBufferStream write16(int value) {
            this.__buffer.write16(value, this.__position);
            this.__position += 2;
            return this;
        }
        public virtual DataBufferStream write32(long value) {
            this.__buffer.write32(value, this.__position);
            this.__position += 4;
            return this;
        }
        public virtual DataBufferStream write64(long value) {
            this.__buffer.write64(value, this.__position);
            this.__position += 8;
            return this;
        }
        public virtual DataBufferStream write8(int value) {
            this.__buffer.write8(value, this.__position);
            this.__position += 1;
            return this;
        }
        public virtual DataBufferStream writeBytes(byte[] data) {
            return (DataBufferStream)this.writeBytes(data, 0, ArrayExtensions.getLength(data));
        }
    }
}
