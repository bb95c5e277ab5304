/*
 * A view onto a range of another DataBuffer that has no byte array of its own. getData returns the
 * parent's array, so reads use the parent's bytes at this subset's own index and length, with the
 * parent's endianness copied once at construction. Pooling calls (keep, free, getIsPooled) go to
 * the parent. Further subsets are requested from the parent with offsets translated into its
 * coordinates. Append and prepend are refused.
 */
namespace valmebex.mitavik
{
    public class DataBufferSubset : DataBuffer
    {
        private DataBuffer _parent;

        /// <summary>
        /// The base gets a null array because getData is overridden below to hand out the parent's
        /// array instead.
        /// </summary>
        internal DataBufferSubset(DataBuffer buffer, int index, int length) : base((byte[])null, index, length, buffer.getLittleEndian())
        {
            this.setParent(buffer);
        }

        private void setParent(DataBuffer value)
        {
            this._parent = value;
        }

        public virtual DataBuffer getParent()
        {
            return this._parent;
        }

        /// <summary>
        /// Each append and prepend overload throws a RuntimeException, because the subset has no
        /// array of its own to grow.
        /// </summary>
        public override DataBuffer append(DataBuffer[] buffers)
        {
            throw new java.lang.RuntimeException(new java.lang.Exception("Cannot append to a DataBuffer subset."));
        }

        public override DataBuffer append(DataBuffer buffer)
        {
            throw new java.lang.RuntimeException(new java.lang.Exception("Cannot append to a DataBuffer subset."));
        }

        /// <summary>
        /// Keeping or freeing a subset keeps or frees its parent, and the subset itself is returned
        /// for chaining.
        /// </summary>
        public override DataBuffer free()
        {
            this.getParent().free();
            return this;
        }

        public override byte[] getData()
        {
            return this.getParent().getData();
        }

        public override bool getIsPooled()
        {
            return this.getParent().getIsPooled();
        }

        public override bool getIsSubset()
        {
            return true;
        }

        public override DataBuffer keep()
        {
            this.getParent().keep();
            return this;
        }

        public override DataBuffer prepend(DataBuffer buffer)
        {
            throw new java.lang.RuntimeException(new java.lang.Exception("Cannot prepend to a DataBuffer subset."));
        }

        public override void prepend(DataBuffer[] buffers)
        {
            throw new java.lang.RuntimeException(new java.lang.Exception("Cannot prepend to a DataBuffer subset."));
        }

        public override DataBuffer subset(int offset, int length)
        {
            // The offset is relative to this subset. For example, with index 10 and offset 4, the
            // parent is asked for a subset at 14.
            return this.getParent().subset(base.getIndex() + offset, length);
        }

        public override DataBuffer subset(int offset)
        {
            // The length becomes the remainder. For example, with index 10, length 20 and offset
            // 5, the parent is asked for index 15 and length 15.
            return this.getParent().subset(base.getIndex() + offset, base.getLength() - offset);
        }
    }
}
