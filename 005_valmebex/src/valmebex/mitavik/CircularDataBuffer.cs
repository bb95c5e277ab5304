/*
 * Presents a growable byte queue as a DataBuffer whose array belongs to a pooled inner buffer from
 * DataBufferPool; the inherited index and length mark the live bytes within that array. A writer
 * calls beginWrite to reserve space and get the array offset to fill, copies into getData() at
 * that offset, then calls endWrite with the count actually written. discard consumes bytes from
 * the front by moving the index forward. A reservation may compact the live bytes to the start of
 * the array, or swap in a larger pooled buffer and free the old one.
 */
using System;

namespace valmebex.mitavik
{
    public class CircularDataBuffer : DataBuffer
    {
        private DataBuffer __innerPooledBuffer;
        private int __lastWriteSize;
        private bool __writeFlag;
        /// <summary>
        /// The base gets no array of its own; getData is overridden to expose the inner buffer's
        /// array instead.
        /// </summary>
        internal CircularDataBuffer(DataBuffer innerBuffer) : base((byte[])null, 0, 0, false)
        {
            this.__innerPooledBuffer = innerBuffer;
        }
        public static CircularDataBuffer create(int initialSize)
        {
            return new CircularDataBuffer(DataBufferPool.getInstance().take(initialSize));
        }
        /// <summary>
        /// Returns an absolute offset into getData(), not one relative to the index.
        /// </summary>
        public virtual int beginWrite(int maxWriteSize)
        {
            if (this.__writeFlag)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Must call EndWrite before calling BeginWrite again."));
            }
            // A reservation of zero or less is rejected, which also makes appendDataBuffer throw
            // for an empty buffer.
            if (maxWriteSize < 1)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Must be a positive number greater than 1."));
            }
            int newLength = this.getLength() + maxWriteSize;
            // Growth path: the live bytes are copied to offset 0 of a pooled buffer taken for
            // newLength bytes, and the old buffer is freed.
            if (newLength > this.getData().Length)
            {
                DataBuffer oldBuffer = this.__innerPooledBuffer;
                DataBuffer newBuffer = DataBufferPool.getInstance().take(newLength);
                BitAssistant.copy(this.__innerPooledBuffer.getData(), this.getIndex(), newBuffer.getData(), 0, this.getLength());
                this.__innerPooledBuffer = newBuffer;
                oldBuffer.free();
                this.setIndex(0);
            }
            this.__writeFlag = true;
            this.__lastWriteSize = maxWriteSize;
            // Compaction path: if the reservation would run past the end of the array from the
            // current index, the live bytes move to offset 0. With capacity 16, index 10, length 4
            // and maxWriteSize 5, newLength 9 plus index 10 exceeds 16, so the data moves to 0,
            // the write offset is 4 and the length becomes 9.
            if (newLength + this.getIndex() > this.getData().Length)
            {
                BitAssistant.copy(this.__innerPooledBuffer.getData(), this.getIndex(), this.__innerPooledBuffer.getData(), 0, this.getLength());
                this.setIndex(0);
            }
            int writeOffset = this.getLength() + this.getIndex();
            // The length now counts the whole reservation; endWrite takes back the part that was
            // not used.
            this.setLength(newLength);
            return writeOffset;
        }
        public virtual void appendDataBuffer(DataBuffer buffer)
        {
            int writeOffset = this.beginWrite(buffer.getLength());
            BitAssistant.copy(buffer.getData(), buffer.getIndex(), this.getData(), writeOffset, buffer.getLength());
            this.endWrite(buffer.getLength());
        }
        /// <summary>
        /// Size of the whole inner array, including the space before the index and after the live
        /// bytes.
        /// </summary>
        public virtual int getCapacity()
        {
            return this.getData().Length;
        }
        public override byte[] getData()
        {
            return this.__innerPooledBuffer.getData();
        }
        /// <summary>
        /// Allowed only between writes. Moving the index forward drops the oldest bytes, and an
        /// amount above the live length throws.
        /// </summary>
        public virtual void discard(int amount)
        {
            if (this.__writeFlag)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Cannot discard in the middle of a write."));
            }
            if (amount < 0)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Amount must be greater or equal to 0."));
            }
            int newIndex = this.getIndex() + amount;
            if (amount > this.getLength())
            {
                string message = StringExtensions.format("Amount ({0}) is greater than the amount of remaining data ({1}).", (object)IntegerExtensions.toString(java.lang.Integer.valueOf(amount)), (object)IntegerExtensions.toString(java.lang.Integer.valueOf(this.getLength())));
                throw new java.lang.RuntimeException(new java.lang.Exception(message));
            }
            this.setIndex(newIndex);
            this.setLength(this.getLength() - amount);
        }
        public virtual void endWrite(int actuallyWrittenSize)
        {
            if (!this.__writeFlag)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Must call BeginWrite before calling EndWrite."));
            }
            if (actuallyWrittenSize < 0)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Value must be greater or equal to 0."));
            }
            this.__writeFlag = false;
            // With 5 bytes reserved and 3 written, the length drops by 2, so a length of 9 after
            // beginWrite ends at 7.
            int unusedSize = this.__lastWriteSize - actuallyWrittenSize;
            this.setLength(this.getLength() - unusedSize);
        }
        /// <summary>
        /// The inner reference is nulled afterwards, so getData and anything that uses it fail on
        /// this instance.
        /// </summary>
        public override DataBuffer free()
        {
            this.__innerPooledBuffer.free();
            this.__innerPooledBuffer = (DataBuffer)null;
            return (DataBuffer)this;
        }
    }
}
