/*
 * Wraps an array lent by DataBufferPool and uses an atomic retain count to decide when the array
 * can go back to the pool. The count starts at one, keep adds one, and free passes the buffer to
 * the pool, which removes one and reclaims the array at zero.
 */
using System;
using System.Security.Cryptography;
using valmebex.mitavik;

namespace valmebex.mitavik
{
    internal class DataBufferPooled : DataBuffer {
        private AtomicInteger __counter;
        private DataBufferPool __pool;
        /// <summary>
        /// A buffer of length bytes over an array taken from pool, held once.
        /// </summary>
        public DataBufferPooled(DataBufferPool pool, byte[] data, int length, bool littleEndian) : base(data, 0, length, littleEndian) {
            this.__pool = pool;
            // Starting at one means the first free returns the array unless keep was called; each
            // keep needs a matching free.
            this.__counter = new AtomicInteger(1);
        }
        public virtual int decrementRetain() {
            return this.__counter.decrement();
        }
        public virtual byte[] invalidate() {
            byte[] data = this.getInnerData();
            this.setInnerData((byte[])null);
            return data;
        }

        /// <summary>
        /// Fails once invalidate has cleared the array, since the array may already have gone to
        /// another user.
        /// </summary>
        public override DataBuffer keep() {
            if (this.getInnerData() == null) {
                java.lang.Exception e = new java.lang.Exception("DataBuffer already invalidated.");
                throw (System.Exception)new java.lang.RuntimeException((java.lang.Exception)e);
            }
            this.__counter.increment();
            return this;
        }
        /// <summary>
        /// Does not itself release anything; the pool decides from the decremented count whether to
        /// reclaim the array.
        /// </summary>
        public override DataBuffer free() {
            this.__pool.returnBuffer(this);
            return this;
        }
        public override bool getIsPooled() {
            return (bool)true;
        }
        public virtual int getRetainCount() {
            return this.__counter.getValue();
        }
        public override DataBuffer subset(int offset, int length) {
            return base.subset(offset, length);
        }
    }
}
