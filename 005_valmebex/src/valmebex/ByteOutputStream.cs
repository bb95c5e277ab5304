/*
 * Collects written bytes in a ByteCollection that grows as needed and exposes them through
 * toArray, getSize and writeTo. reset swaps in a new, empty collection instead of clearing the old
 * one, so arrays returned earlier are left untouched. Buffers pass through
 * ByteCollection.addRange, so the first buffer written to an empty stream becomes its storage
 * without a copy.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.io;
using java.util;

namespace valmebex
{
    public class ByteOutputStream : java.lang.Object
    {
        private ByteCollection _bytes;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 130, 98, 111 })]
        public virtual void writeBuffer(byte[] buffer)
        {
            _bytes.addRange(buffer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 140, 130, 105, 108 })]
        public ByteOutputStream()
        {
            _bytes = new ByteCollection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(18)]
        public virtual int getSize()
        {
            return _bytes.getCount();
        }

        /// <summary>
        /// A new collection starts the count at zero. An array obtained from toArray before this
        /// call is not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 136, 98, 108 })]
        public virtual void reset()
        {
            _bytes = new ByteCollection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(33)]
        public virtual byte[] toArray()
        {
            // May return the collection's own backing array when it is exactly full, so changes to
            // the result can change this stream's contents.
            return _bytes.toArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 132, 97, 68, 111 })]
        public virtual void write(byte value)
        {
            _bytes.add(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 128, 162, 118 })]
        public virtual void writeBuffer(byte[] buffer, int offset, int length)
        {
            // The slice is taken with BitAssistant.subArray before it is added.
            _bytes.addRange(BitAssistant.subArray(buffer, offset, length));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 126, 162, 116 })]
        public virtual void writeTo(ByteOutputStream stream)
        {
            // Copies this stream's bytes onto the end of the other stream. This stream keeps its
            // own contents.
            stream.writeBuffer(_bytes.toArray());
        }
    }
}
