/*
 * Keeps a growable list of bytes in a backing array whose capacity can exceed the stored count.
 * The public add, addRange, insertRange and removeRange methods pass their work to private append,
 * insert and remove. Each wraps the call in a catch that logs a mapped exception instead of
 * passing it on. Capacity grows through createBiggerArray, which doubles it. getRange and toArray
 * read the bytes out; before any storage exists they read from an empty array.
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
    public class ByteCollection : java.lang.Object
    {
        /// <summary>
        /// Backing store, null until the first append or insert. Only the first _length slots hold
        /// data and the rest is spare capacity.
        /// </summary>
        private byte[] _list;

        /// <summary>
        /// Logical size of the list, kept apart from capacity (_list.Length).
        /// </summary>
        private int _length;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 91, 161, 68, 169, 109, 106, 202, 106, 171, 105, 118, 200, 175, 143 })]
        private void append(byte value)
        {
            // The first byte creates a four-slot array, so the next three appends need no copy.
            if (_list == null)
            {
                _list = new byte[4];
                _list[0] = value;
                _length = 1;
            }
            else
            {
                int newLength = _length + 1;
                // Grows only when the new count passes capacity. For example, capacity 4 holding 4
                // bytes gives newLength 5, so an array of 8 is made and the 4 bytes are copied
                // over.
                if (newLength > _list.Length)
                {
                    byte[] newList = createBiggerArray(newLength);
                    java.lang.System.arraycopy(_list, 0, newList, 0, _list.Length);
                    _list = newList;
                }

                // Writes at the current count, so spare slots left by earlier removals are
                // overwritten first.
                _list[_length] = value;
                _length++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 84, 162, 135, 169, 104, 202, 106, 171, 105, 118, 200, 181, 175 })]
        private void append(byte[] buffer, int length)
        {
            // A null buffer is ignored and the collection is unchanged.
            if (buffer != null)
            {
                if (_list == null)
                {
                    // With no storage yet, the given array becomes the backing store without a
                    // copy, so the collection and whoever holds that array share the same bytes.
                    _list = buffer;
                    _length = length;
                }
                else
                {
                    int newLength = _length + length;
                    if (newLength > _list.Length)
                    {
                        byte[] newList = createBiggerArray(newLength);
                        java.lang.System.arraycopy(_list, 0, newList, 0, _list.Length);
                        _list = newList;
                    }

                    // The added bytes land right after the stored count. For example, count 3 plus
                    // length 4 gives bytes at slots 3 to 6 and a count of 7.
                    java.lang.System.arraycopy(buffer, 0, _list, _length, length);
                    _length += length;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 130, 162, 196, 255, 2, 69, 227, 61, 130, 172 })]
        public virtual void addRange(byte[] buffer)
        {
            if (buffer != null)
            {
                try
                {
                    // The whole buffer is added, so its length is the count.
                    append(buffer, buffer.Length);
                }
                catch (global::System.Exception ex)
                {
                    // An exception the runtime can map to java.lang.Exception is passed to
                    // Log.error and not rethrown. Only one that maps to null propagates to the
                    // caller.
                    java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }

                    Log.error("Could not addRange(byte[]).", mapped);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 76, 98, 135, 169, 104, 205, 99, 138, 106, 142, 99, 164, 106, 100, 122, 115, 114, 105, 195, 119, 208, 175 })]
        private void insert(byte[] buffer, int length, int position)
        {
            if (buffer != null)
            {
                if (_list == null)
                {
                    _list = buffer;
                    _length = length;
                }
                else
                {
                    // The tail is the bytes from position to the end, and it must move right by
                    // length. For example, _length 5, position 2 and length 3 give a 3-byte tail
                    // starting at 2 and a new count of 8.
                    int tailStart = position;
                    int tailLength = _length - tailStart;
                    int newLength = _length + length;
                    if (newLength > _list.Length)
                    {
                        // When capacity is short, the new array is filled in order: the head up to
                        // position, then the inserted buffer, then the tail.
                        int headStart = 0;
                        int headLength = position;
                        byte[] newList = createBiggerArray(newLength);
                        int target = 0;
                        java.lang.System.arraycopy(_list, headStart, newList, target, headLength);
                        target += headLength;
                        java.lang.System.arraycopy(buffer, 0, newList, target, length);
                        target += length;
                        java.lang.System.arraycopy(_list, tailStart, newList, target, tailLength);
                        _list = newList;
                    }
                    else
                    {
                        // In place, the tail is shifted before the buffer is copied in, so the
                        // inserted bytes do not overwrite it. System.arraycopy copies overlapping
                        // ranges of one array as if through a temporary copy.
                        java.lang.System.arraycopy(_list, tailStart, _list, position + length, tailLength);
                        java.lang.System.arraycopy(buffer, 0, _list, position, length);
                    }

                    _length += length;
                }
            }
        }

        [LineNumberTable(new byte[] { 159, 66, 162, 137, 101, 170, 181, 143 })]
        private void remove(int length, int position)
        {
            // With no storage there is nothing to remove, so the call does nothing.
            if (_list != null)
            {
                // Bytes after the removed span are shifted left over it. For example, _length 8,
                // position 2 and length 3 copy slots 5 to 7 onto 2 to 4 and leave a count of 5.
                // Old bytes stay past the new count.
                int tailStart = position + length;
                int tailLength = _length - tailStart;
                java.lang.System.arraycopy(_list, tailStart, _list, position, tailLength);
                _length -= length;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(128)]
        public virtual byte[] getRange(int index, int count)
        {
            // Builds a new array of count bytes starting at index with Arrays.copyOfRange.
            return java.util.Arrays.copyOfRange(_list != null ? _list : new byte[0], index, index + count);
        }

        [LineNumberTable(new byte[] { 159, 62, 130, 105, 133, 135 })]
        private byte[] createBiggerArray(int minLength)
        {
            // Callers reach this only when _list is not null. Zero capacity is treated as one so
            // doubling can make progress. For example, capacity 4 and minLength 9 go 4, 8, 16.
            int newLength = _list.Length;
            if (newLength < 1)
            {
                newLength = 1;
            }

            while (true)
            {
                if (newLength >= minLength)
                {
                    break;
                }

                newLength *= 2;
            }

            return new byte[newLength];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 137, 97, 68, 255, 0, 69, 227, 61, 130, 140 })]
        public virtual void add(byte b)
        {
            try
            {
                append(b);
            }
            catch (global::System.Exception ex)
            {
                java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }

                Log.error("Could not add(byte).", mapped);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 133, 98, 255, 1, 69, 227, 61, 130, 140 })]
        public virtual void add(int b)
        {
            try
            {
                // The cast keeps only the low eight bits, so 300 stores 44 and -1 stores 255.
                append((byte)b);
            }
            catch (global::System.Exception ex)
            {
                java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }

                Log.error("Could not add(int).", mapped);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 125, 130, 196, 255, 11, 69, 227, 61, 130, 172 })]
        public virtual void addRange(ByteCollection collection)
        {
            // A null collection is ignored. An empty one whose storage is null passes a null
            // buffer, which append also ignores.
            if (collection != null)
            {
                try
                {
                    // Passes a copy of the other collection's counted bytes, so the two never
                    // share storage.
                    append(collection._list == null ? null : java.util.Arrays.copyOf(collection._list, collection._length), collection._length);
                }
                catch (global::System.Exception ex)
                {
                    java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }

                    Log.error("Could not addRange(ByteCollection).", mapped);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(87)]
        public ByteCollection()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 119, 130, 105, 106 })]
        public ByteCollection(byte[] buffer)
        {
            // Goes through addRange, so the given array becomes the backing store without a copy.
            addRange(buffer);
        }

        [LineNumberTable(new byte[] { 159, 116, 98, 147, 138 })]
        public virtual byte get(int index)
        {
            // Returns 0 when there is no storage or when index is past the backing array's
            // capacity.
            if (_list != null && index < _list.Length)
            {
                return _list[index];
            }

            return 0;
        }

        [LineNumberTable(117)]
        public virtual int getCount()
        {
            return _length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 108, 130, 196, 255, 3, 69, 227, 61, 130, 172 })]
        public virtual void insertRange(int index, byte[] buffer)
        {
            if (buffer != null)
            {
                try
                {
                    // The index is used as the insert position, and the whole buffer is inserted
                    // there.
                    insert(buffer, buffer.Length, index);
                }
                catch (global::System.Exception ex)
                {
                    java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }

                    Log.error("Could not insertRange(int,byte[]).", mapped);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 103, 130, 196, 255, 12, 69, 227, 61, 130, 172 })]
        public virtual void insertRange(int index, ByteCollection collection)
        {
            if (collection != null)
            {
                try
                {
                    // Inserts a copy trimmed to the other collection's count, so the two
                    // collections do not share storage.
                    insert(collection._list == null ? null : java.util.Arrays.copyOf(collection._list, collection._length), collection._length, index);
                }
                catch (global::System.Exception ex)
                {
                    java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }

                    Log.error("Could not insertRange(int,ByteCollection).", mapped);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 97, 66, 255, 1, 69, 227, 61, 130, 140 })]
        public virtual void removeRange(int index, int count)
        {
            try
            {
                // remove takes the count first and the position second, the reverse of this
                // method's arguments.
                remove(count, index);
            }
            catch (global::System.Exception ex)
            {
                java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }

                Log.error("Could not removeRange(int,int).", mapped);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 94, 130, 137, 136, 144, 136 })]
        public virtual byte[] toArray()
        {
            // With no storage, a new empty array is returned.
            if (_list == null)
            {
                return new byte[0];
            }

            // An exactly full backing array is returned itself, so the caller and the collection
            // share it. Otherwise a copy of the first _length bytes is returned.
            if (_list.Length == _length)
            {
                return _list;
            }

            return getRange(0, _length);
        }
    }
}
