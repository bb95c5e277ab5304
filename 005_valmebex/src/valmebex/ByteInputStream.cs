/*
 * Reads bytes one after another from an array, tracking a read position and a mark that reset
 * returns to. Reads stop at the array end: read() then returns -1, while read(buffer, ...) and
 * skip return how many bytes they actually moved. The array is kept by reference, so changes to it
 * show in later reads.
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
    public class ByteInputStream : java.lang.Object
    {
        private byte[] _bytes;

        private int _markedPosition;

        private int _position;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 138, 98, 105, 104, 104, 104, 104, 104 })]
        public ByteInputStream(byte[] bytes, int offset)
        {
            // Both the position and the mark start at offset, so calling reset before any mark
            // returns to offset.
            _position = 0;
            _markedPosition = 0;
            _bytes = bytes;
            _position = offset;
            _markedPosition = offset;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(37)]
        public virtual int getAvailable()
        {
            return ArrayExtensions.getLength(_bytes) - _position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 135, 130, 107 })]
        public ByteInputStream(byte[] bytes) : this(bytes, 0)
        {
        }

        [LineNumberTable(new byte[] { 159, 131, 66, 109 })]
        public virtual void mark()
        {
            _markedPosition = _position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 129, 66, 106, 137, 117, 111 })]
        public virtual int read(byte[] buffer, int offset, int length)
        {
            // Limits the request to the bytes that remain. At the end this copies nothing and
            // returns 0 rather than -1.
            if (length >= getAvailable())
            {
                length = getAvailable();
            }

            BitAssistant.copy(_bytes, _position, buffer, offset, length);
            _position += length;
            return length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 126, 98, 106, 124, 101, 137, 131 })]
        public virtual int read()
        {
            if (getAvailable() >= 1)
            {
                // Returns the byte as 0 to 255. For example, stored byte 200 becomes sbyte -56,
                // and 256 + (-56) gives 200 back.
                int value = (sbyte)_bytes[_position++];
                if (value < 0)
                {
                    return 256 + value;
                }

                return value;
            }

            return -1;
        }

        [LineNumberTable(new byte[] { 159, 123, 162, 109 })]
        public virtual void reset()
        {
            _position = _markedPosition;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 120, 66, 122, 106, 104 })]
        public virtual int skip(int n)
        {
            // The new position is what MathAssistant.min picks from the array length and the
            // position plus n. The return value is how far the position actually moved.
            int newPosition = MathAssistant.min(ArrayExtensions.getLength(_bytes), _position + n);
            int skipped = newPosition - _position;
            _position = newPosition;
            return skipped;
        }
    }
}
