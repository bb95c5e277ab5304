/*
 * Keeps a shared pool of byte arrays grouped by size, so buffers can be reused instead of being
 * allocated again. take rounds each request up to a multiple of 128 bytes and looks up the stack
 * for that size in a concurrent dictionary, creating the stack on first use. It pops a spare array
 * if one is there and otherwise makes a new one. Either way the array is wrapped in a
 * DataBufferPooled. When that buffer's retain count reaches zero, returnBuffer pushes the array
 * back onto the stack for its length. While disabled, take allocates plain buffers and
 * returnBuffer does nothing. Optional statistics count stacks created, hits, misses, padding and
 * pooled bytes.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using valmebex.mitavik;

namespace valmebex.mitavik
{
    public class DataBufferPool : java.lang.Object {
        /// <summary>
        /// The single process-wide instance, built by the static constructor and returned by
        /// getInstance.
        /// </summary>
        private static DataBufferPool __singleton = null;
        private bool _disabled;
        private bool _enableStatistics;
        private ILog _log;
        private PoolStatistics _statistics;
        private ManagedConcurrentDictionary __pools;
        public static DataBufferPool getInstance() {
            return __singleton;
        }
        public virtual DataBuffer take(int size, bool littleEndian) {
            bool isLittleEndian = littleEndian;
            return this.take(size, isLittleEndian, false);
        }
        public virtual DataBuffer take(int size) {
            return this.take(size, false, false);
        }
        private ManagedConcurrentStack createStack(int size) {
            if (this.getEnableStatistics()) {
                this.getStatistics().__creates.increment();
            }
            return new ManagedConcurrentStack();
        }
        public virtual bool getEnableStatistics() {
            return this._enableStatistics;
        }
        public virtual PoolStatistics getStatistics() {
            return this._statistics;
        }
        public virtual void setEnableStatistics(bool value) {
            bool enableStatistics = value;
            this._enableStatistics = enableStatistics;
        }
        private void setStatistics(PoolStatistics value) {
            this._statistics = value;
            return;
        }
        public virtual bool getDisabled() {
            return this._disabled;
        }
        /// <summary>
        /// Returns a buffer whose length is exactly size but whose backing array has the padded
        /// length. With clearBytes set, a reused array is zeroed; a newly created array is already
        /// zero.
        /// </summary>
        public virtual DataBuffer take(int size, bool littleEndian, bool clearBytes) {
            if (this.getDisabled()) {
                return (DataBuffer)DataBuffer.allocate(size, littleEndian);
            }
            // Padding to 128-byte blocks lets requests of similar size share one stack; 200 pads
            // to 256, 128 stays 128 and 0 stays 0.
            int threshold = padToBlock(size);
            DataBufferPool.CreateStackFunction createStackFunction = new DataBufferPool.CreateStackFunction(this);
            ManagedConcurrentStack pool = (ManagedConcurrentStack)this.__pools.getOrAdd(java.lang.Integer.valueOf(threshold), (IFunctionDelegate1)createStackFunction);
            if (this.getEnableStatistics()) {
                this.getStatistics().__paddingWasted.add(threshold - size);
            }
            byte[] data = null;
            
            Holder data2 = new Holder(null);
            // A hit reuses an array that earlier went through returnBuffer; pendingPoolSize tracks
            // bytes sitting idle in stacks.
            if (pool.tryPop(data2))
            {
                data = (byte[])data2.getValue();
                if (clearBytes) {
                    BitAssistant.set(data, 0, (int)ArrayExtensions.getLength(data), 0);
                }
                if (this.getEnableStatistics()) {
                    this.getStatistics().__hits.increment();
                    this.getStatistics().__pendingPoolSize.subtract(ArrayExtensions.getLength(data));
                }
                return (DataBuffer)new DataBufferPooled(this, data, size, littleEndian);
            }
            if (this.getEnableStatistics()) {
                this.getStatistics().__misses.increment();
                this.getStatistics().__totalPoolSize.add(threshold);
            }
            // A miss allocates a new array of the padded size, so its length matches the
            // dictionary key when it is later returned.
            return (DataBuffer)new DataBufferPooled(this, new byte[(int)threshold], size, littleEndian);
        }
        private static int padToBlock(int size) {
            // Adding 127 and then clearing the low seven bits rounds up to the next multiple of
            // 128; for 200, 327 minus 71 gives 256.
            int roundedUp = size + 128 - 1;
            return roundedUp - (roundedUp & 127);
        }
        public DataBufferPool() {
            this._log = Log.getLogger("DataBufferPool", valmebex.mitavik.LogLevel.tnj);
            this.__pools = new ManagedConcurrentDictionary();
            this.setEnableStatistics(false);
            this.setStatistics(new PoolStatistics());
        }
        public static bool getIsSupported() {
            return (bool)true;
        }

        /// <summary>
        /// Called from DataBufferPooled.free; each call drops one retain, and the array goes back
        /// only on the call that brings the count to zero.
        /// </summary>
        internal virtual void returnBuffer(DataBufferPooled buffer) {
            if (!this.getDisabled()) {
                int retainCount = buffer.decrementRetain();
                if (retainCount == 0) {
                    // invalidate detaches the array from the buffer, so a later keep on that
                    // buffer throws instead of sharing an array that is back in the pool.
                    byte[] data = buffer.invalidate();
                    ManagedConcurrentStack pool = null;
                    
                    Holder poolHolder = new Holder(null);
                    // The stack is found by the array's own length, which is the padded size used
                    // in take; an array whose length has no stack is rejected with an exception.
                    int found = this.__pools.tryGetValue(java.lang.Integer.valueOf(ArrayExtensions.getLength(data)), (Holder)poolHolder) ? 1 : 0;
                    pool = (ManagedConcurrentStack)poolHolder.getValue();
                    if (found == 0) {
                        throw (System.Exception)new java.lang.RuntimeException((java.lang.Exception)new java.lang.Exception("Cannot return a buffer to the pool that was not taken from the pool."));
                    }

                    pool.push(data);
                    if (this.getEnableStatistics()) {
                        this.getStatistics().__pendingPoolSize.add(ArrayExtensions.getLength(data));
                    }
                }
                else {
                    // A negative count means free was called more times than the buffer was held;
                    // only a warning is logged and nothing is pushed.
                    if (retainCount < 0) {
                        this._log.warn("Cannot return a buffer to the pool with a negative retain count.");
                    }
                }
            }
            return;
        }
        public virtual void setDisabled(bool value) {
            bool disabled = value;
            this._disabled = disabled;
            return;
        }
        /// <summary>
        /// Creates the singleton before any static member is used, so getInstance never returns the
        /// initial null.
        /// </summary>
        static DataBufferPool() {
            DataBufferPool.__singleton = null;
            DataBufferPool.__singleton = new DataBufferPool();
        }

        /// <summary>
        /// Adapter that lets the dictionary's getOrAdd build a new stack for a missing size key;
        /// the size reaches createStack, which uses it only to count the creation.
        /// </summary>
        internal class CreateStackFunction : java.lang.Object, IFunctionDelegate1, IFunction1 {
            internal DataBufferPool pool;
            public virtual ManagedConcurrentStack invoke(java.lang.Integer size) {
                return (ManagedConcurrentStack)this.pool.createStack((int)size.intValue());
            }
            internal CreateStackFunction(DataBufferPool owner) {
                pool = owner;
            }
            public virtual string getId() {
                return (string)"fm.mitavik.DataBufferPool.createStack";
            }
            public virtual object invoke(object obj) {
                return (ManagedConcurrentStack)invoke((java.lang.Integer)obj);
            }
        }
    }
}
