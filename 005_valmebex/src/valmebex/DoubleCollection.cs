/*
 * Growable list of doubles. The values live in a backing array _list, and only its first _length
 * slots are in use. The array is created lazily and grown by doubling in createBiggerArray. The
 * public add, addRange, insertRange and removeRange methods funnel into the private append, insert
 * and remove. Any exception that maps to java.lang.Exception is logged and swallowed, so callers
 * see only an unchanged or partly changed collection, while unmappable exceptions are rethrown.
 * getRange, get, getCount and toArray read the array without that wrapping.
 */
using System;
using IKVM.Runtime;
using java.lang;
using Array = System.Array;

namespace valmebex
{
    /// <summary>
    /// The capacity is _list.Length and the size is _length. Slots past _length can hold zeros or
    /// values left behind by remove.
    /// </summary>
    public class DoubleCollection : java.lang.Object
    {
        /// <summary>
        /// Null until the first value arrives. It may be an array handed in by a caller rather than
        /// one allocated here (see append(double[], int)).
        /// </summary>
        private double[] _list;
        private int _length;
        /// <summary>
        /// The first value allocates four slots. Later values grow the array only when it is full:
        /// with 4 slots and _length 4, newLength 5 makes createBiggerArray return 8 slots, the 4
        /// old values are copied over and the new one goes at index 4.
        /// </summary>
        private void append(double value)
        {
            if (_list == null)
            {
                _list = new double[4];
                _list[0] = (double)value;
                _length = 1;
            }
            else
            {
                int newLength = _length + 1;
                if (newLength > _list.Length)
                {
                    double[] bigger = createBiggerArray(newLength);
                    ByteCodeHelper.arraycopy_primitive_8((Array)_list, 0, (Array)bigger, 0, _list.Length);
                    _list = bigger;
                }
                _list[_length] = (double)value;
                _length++;
            }
        }
        /// <summary>
        /// While the collection is still empty, buffer itself becomes the backing array with no
        /// copy, so writes by the caller to buffer show up here and the other way round. Otherwise
        /// the first length elements of buffer are copied after the current ones, growing first if
        /// needed. A null buffer adds nothing.
        /// </summary>
        private void append(double[] buffer, int length)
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
                    int newLength = _length + length;
                    if (newLength > _list.Length)
                    {
                        double[] bigger = createBiggerArray(newLength);
                        ByteCodeHelper.arraycopy_primitive_8((Array)_list, 0, (Array)bigger, 0, _list.Length);
                        _list = bigger;
                    }
                    ByteCodeHelper.arraycopy_primitive_8((Array)buffer, 0, (Array)_list, _length, length);
                    _length += length;
                }
            }
        }
        /// <summary>
        /// Because append adopts the array when the collection is empty, a caller who keeps
        /// changing buffer afterwards also changes this collection. Null is ignored.
        /// </summary>
        public virtual void addRange(double[] buffer)
        {
            if (buffer != null)
            {
                try
                {
                    append(buffer, buffer.Length);
                }
                catch (System.Exception ex)
                {
                    // MapException returns null for anything it cannot turn into a
                    // java.lang.Exception, and that case is rethrown unchanged. Mapped exceptions
                    // are logged, and _list and _length stay as they were when the failure
                    // happened.
                    java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }
                    Log.error("Could not addRange(double[]).", mapped);
                }
            }
        }
        /// <summary>
        /// Opens a gap of length slots at position by moving the tail [position, _length) right,
        /// then copies buffer into the gap. On an empty collection buffer is adopted as in append
        /// and position is ignored.
        /// </summary>
        private void insert(double[] buffer, int length, int position)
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
                    int tailStart = position;
                    int tailLength = _length - tailStart;
                    int newLength = _length + length;
                    // When growing, the head, the inserted block and the tail are copied into the
                    // new array in one pass. Example: a,b,c,d in 4 slots, position 1 and buffer
                    // x,y give newLength 6 and an 8-slot array holding a,x,y,b,c,d.
                    if (newLength > _list.Length)
                    {
                        int headStart = 0;
                        int headLength = position;
                        double[] bigger = createBiggerArray(newLength);
                        int offset = 0;
                        ByteCodeHelper.arraycopy_primitive_8((Array)_list, headStart, (Array)bigger, offset, headLength);
                        offset += headLength;
                        ByteCodeHelper.arraycopy_primitive_8((Array)buffer, 0, (Array)bigger, offset, length);
                        offset += length;
                        ByteCodeHelper.arraycopy_primitive_8((Array)_list, tailStart, (Array)bigger, offset, tailLength);
                        _list = bigger;
                    }
                    else
                    {
                        // The tail must move first; writing buffer into the gap before that would
                        // overwrite the values that still need moving.
                        ByteCodeHelper.arraycopy_primitive_8((Array)_list, tailStart, (Array)_list, position + length, tailLength);
                        ByteCodeHelper.arraycopy_primitive_8((Array)buffer, 0, (Array)_list, position, length);
                    }
                    _length += length;
                }
            }
        }
        /// <summary>
        /// Shifts the elements after the removed block left over it and shrinks _length. The
        /// capacity is kept, and the slots past the new _length keep their old values. Example:
        /// a,b,c,d,e with position 1 and length 2 moves d,e to index 1, giving a,d,e with _length
        /// 3.
        /// </summary>
        private void remove(int length, int position)
        {
            if (_list != null)
            {
                int tailStart = position + length;
                int tailLength = _length - tailStart;
                ByteCodeHelper.arraycopy_primitive_8((Array)_list, tailStart, (Array)_list, position, tailLength);
                _length -= length;
            }
        }
        public virtual double[] getRange(int index, int count)
        {
            // Copies from the backing array, whose capacity can exceed _length, and is not wrapped
            // like the mutators. Arrays.copyOfRange pads with zeros when index + count passes the
            // array end, and throws when index is negative or past the end, or when count is
            // negative.
            return java.util.Arrays.copyOfRange(_list != null ? _list : new double[0], index, index + count);
        }
        /// <summary>
        /// Doubles from the current capacity until it reaches minLength. It starts from 4 when the
        /// current array has length 0, which happens when an adopted caller array was empty.
        /// Example: capacity 4 and minLength 9 step to 8, then 16. _list must be non-null.
        /// </summary>
        private double[] createBiggerArray(int minLength)
        {
            int size = _list.Length;
            if (size == 0)
            {
                size = 4;
            }
            while (true)
            {
                if (size < minLength)
                {
                    size *= 2;
                    continue;
                }
                return new double[size];
            }
        }
        /// <summary>
        /// Wraps append with the same log-and-continue handling as the other mutators.
        /// </summary>
        public virtual void add(double b)
        {
            try
            {
                append((double)b);
            }
            catch (System.Exception ex)
            {
                java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }
                Log.error("Could not add(double).", mapped);
            }
        }
        /// <summary>
        /// If this collection is empty, it takes a copy of the other collection's values, so the two
        /// do not share storage.
        /// </summary>
        public virtual void addRange(DoubleCollection collection)
        {
            if (collection != null)
            {
                try
                {
                    // getRange copies the other collection's values before append runs, so adding
                    // a collection to itself appends a snapshot. An empty source passes null and
                    // adds nothing.
                    append(collection._list == null ? null : collection.getRange(0, collection._length), collection._length);
                }
                catch (System.Exception ex)
                {
                    java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }
                    Log.error("Could not addRange(DoubleCollection).", mapped);
                }
            }
        }
        public DoubleCollection() { }
        /// <summary>
        /// Goes through addRange, so buffer becomes the backing array without a copy.
        /// </summary>
        public DoubleCollection(double[] buffer)
        {
            addRange(buffer);
        }
        public virtual double get(int index)
        {
            // Reads on an empty collection or past the capacity return 0.0 instead of throwing.
            // The check is against capacity, so an index between getCount() and the capacity
            // returns whatever that slot holds.
            if ((_list == null) == false && index < _list.Length)
            {
                return (double)_list[index];
            }
            return default(double);
        }
        public virtual int getCount()
        {
            return _length;
        }
        /// <summary>
        /// Inserts buffer at index. On an empty collection the array is adopted and index is
        /// ignored.
        /// </summary>
        public virtual void insertRange(int index, double[] buffer)
        {
            if (buffer != null)
            {
                try
                {
                    insert(buffer, buffer.Length, index);
                }
                catch (System.Exception ex)
                {
                    java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }
                    Log.error("Could not insertRange(int,double[]).", mapped);
                }
            }
        }
        public virtual void insertRange(int index, DoubleCollection collection)
        {
            if (collection != null)
            {
                try
                {
                    // Passes a copy of the source's values, so inserting a collection into itself
                    // works from a snapshot.
                    insert(collection._list == null ? null : collection.getRange(0, collection._length), collection._length, index);
                }
                catch (System.Exception ex)
                {
                    java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }
                    Log.error("Could not insertRange(int,DoubleCollection).", mapped);
                }
            }
        }
        /// <summary>
        /// The arguments are swapped into remove(count, index).
        /// </summary>
        public virtual void removeRange(int index, int count)
        {
            try
            {
                remove(count, index);
            }
            catch (System.Exception ex)
            {
                java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }
                Log.error("Could not removeRange(int,int).", mapped);
            }
        }
        /// <summary>
        /// When the array is exactly full, the backing array itself is returned, so the caller's
        /// changes reach this collection. Otherwise a trimmed copy of the first _length values is
        /// returned.
        /// </summary>
        public virtual double[] toArray()
        {
            if (_list == null)
            {
                return new double[0];
            }
            if (_list.Length == _length)
            {
                return _list;
            }
            return getRange(0, _length);
        }
    }
}
