/*
 * Keeps a fixed-length ring of bytes in one DataBuffer, with separate write and read offsets that
 * each wrap to zero at the end. write copies input in pieces that stop at the end of the ring.
 * read copies bytes out, zeroes the slots it consumed and moves the read offset on. Reads are held
 * back by a latency gate: until the write offset has once reached the read offset plus the
 * latency, read returns an unfilled buffer and leaves the offset in place. Once open, the gate
 * stays open.
 */
using System;

namespace valmebex.mitavik
{
    public class CircularBuffer
    {
        /// <summary>
        /// Latency gate: the constructor sets it false, and only write ever sets it true.
        /// </summary>
        private bool __allowRead;
        private DataBuffer __buffer;
        private int _latency;
        private bool _littleEndian;
        private int _readOffset;
        private int _writeOffset;
        public CircularBuffer(int length, int latency)
            : this(length, latency, false)
        {
        }
        public CircularBuffer(int length, int latency, bool littleEndian)
        {
            int littleEndianFlag = littleEndian ? 1 : 0;
            this.__allowRead = false;
            // A zero or negative length is rejected before any storage is allocated.
            if (length <= 0)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Cannot create a circular buffer with no length."));
            }
            this.__buffer = DataBuffer.allocate(length, littleEndianFlag != 0);
            this.setReadOffset(0);
            this.setWriteOffset(this.getLatency());
            this.setLatency(latency);
            this.setLittleEndian(littleEndianFlag != 0);
        }
        public virtual int getLength()
        {
            return this.__buffer.getLength();
        }
        public virtual int getLatency()
        {
            return this._latency;
        }
        public virtual bool getLittleEndian()
        {
            return this._littleEndian;
        }
        public virtual int getReadOffset()
        {
            return this._readOffset;
        }
        public virtual int getWriteOffset()
        {
            return this._writeOffset;
        }
        /// <summary>
        /// Counts the bytes between the read and write offsets, adding the length when the write
        /// offset has wrapped behind the read offset. For length 10, read 8 and write 3, 3 - 8 = -5
        /// becomes 5.
        /// </summary>
        public virtual int getAvailable()
        {
            int available = this.getWriteOffset() - this.getReadOffset();
            return available < 0 ? available + this.getLength() : available;
        }
		/// <summary>
		/// Each pass writes as much as fits before the end of the ring, then wraps. With length 10,
		/// write offset 7 and 5 input bytes, 3 bytes go to 7..9, the offset wraps to 0, 2 bytes go
		/// to 0..1 and the offset ends at 2. The read offset is not consulted, so input longer than
		/// the ring wraps over bytes written earlier.
		/// </summary>
		public virtual void write(DataBuffer buffer) {
			int offset = 0;
			while (true)
			{
			  if (offset >= buffer.getLength())
			  {
				  break;
			  }
			  int writeSize = 0;
				var remainingWriteBufferSize = buffer.getLength() - offset;
				var availableCircularBufferSize = this.getLength() - this.getWriteOffset();
			  if (remainingWriteBufferSize < availableCircularBufferSize)
			  {
				writeSize = remainingWriteBufferSize;
			  }
			  else
			  {
				writeSize = availableCircularBufferSize;
			  }
			  var writeSubBuffer = buffer.subset(offset, writeSize);
			  this.__buffer.write(writeSubBuffer, this.getWriteOffset());
			  int mod = this.getWriteOffset() + writeSize;
			  int length = this.getLength();
			  int num3;
			  if (length == -1)
			  {
				num3 = 0;
			  }
			  else
			  {
				num3 = (int)(mod % length);
			  }
			  this.setWriteOffset(num3);
			  offset += writeSize;
            }
            // Checked once per call, after all pieces are written. With latency 4 and read offset
            // 0, writing 4 bytes puts the write offset at 4 and opens the gate.
            if (!this.__allowRead)
            {
                if (this.getWriteOffset() >= this.getReadOffset() + this.getLatency())
                {
                    this.__allowRead = true;
                }
            }
        }
        public virtual DataBuffer read(int length)
        {
            // A request longer than the whole ring cannot be served and yields null.
            if (length > this.getLength())
            {
                return (DataBuffer)null;
            }
            DataBuffer result = DataBuffer.allocate(length, this.getLittleEndian());
            // Until the gate opens, the newly allocated buffer is returned without copying, and
            // the read offset does not move.
            if (this.__allowRead)
            {
                if (this.getReadOffset() + length <= this.getLength())
                {
                    result.write(this.__buffer.subset(this.getReadOffset(), length), 0);
                    // The taken bytes are zeroed, so consumed slots hold zeros until they are
                    // written again.
                    this.__buffer.set((byte) 0, this.getReadOffset(), length);
                }
                else
                {
                    // The request crosses the end of the ring. With length 10, read offset 8 and 5
                    // bytes requested, 2 bytes come from 8..9 and 3 from 0..2, and the offset then
                    // becomes 13 % 10 = 3.
                    int firstPart = this.__buffer.getLength() - this.getReadOffset();
                    int secondPart = length - firstPart;
                    result.write(this.__buffer.subset(this.getReadOffset(), firstPart), 0);
                    result.write(this.__buffer.subset(0, secondPart), firstPart);
                    this.__buffer.set((byte) 0, this.getReadOffset(), firstPart);
                    this.__buffer.set((byte) 0, 0, secondPart);
                }
                int nextOffset = this.getReadOffset() + length;
                int bufferLength = this.getLength();
                int newReadOffset;
                if (bufferLength == -1)
                {
                    newReadOffset = 0;
                }
                else
                {
                    newReadOffset = nextOffset%bufferLength;
                }
                this.setReadOffset(newReadOffset);
            }
            return result;
        }
        private void setLatency(int value)
        {
            this._latency = value;
        }
        private void setLittleEndian(bool value)
        {
            int littleEndianFlag = value ? 1 : 0;
            this._littleEndian = littleEndianFlag != 0;
        }
        private void setReadOffset(int value)
        {
            this._readOffset = value;
        }
        private void setWriteOffset(int value)
        {
            this._writeOffset = value;
        }
    }
}
