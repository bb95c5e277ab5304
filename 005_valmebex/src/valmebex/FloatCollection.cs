/*
 * Keeps a growable list of floats in a backing array whose capacity is at least the count and
 * grows by doubling. The public add, addRange and insertRange overloads and removeRange wrap the
 * private append, insert and remove helpers. These helpers share the _list and _length fields, and
 * createBiggerArray picks each new capacity. Each wrapper logs any failure that maps to a
 * java.lang.Exception through Log.error and returns normally, rethrowing only failures that map to
 * something else. Reads go through get, getRange and toArray, which read the backing array
 * directly.
 */
using System;
namespace valmebex
{
    public class FloatCollection : java.lang.Object
    {
        /// <summary>
        /// Stays null until the first value arrives. Slots from _length up to the capacity are
        /// outside the collection and can still hold values left behind by remove.
        /// </summary>
        private float[] _list = null;
        /// <summary>
        /// Number of stored values; only indexes below it count as part of the collection.
        /// </summary>
        private int _length = 0;
        
        private void append(float value)
        {
            if (this._list == null)
            {
                // The first single value gets a backing array of capacity 4, so the next three
                // adds need no growth.
                this._list = new float[1 << 2];
                {
                    this._list[0] = (float)value;
                }
                this._length = 1;
            }
            else
            {
                int minLength = this._length + 1;
                // The array grows only when it is full: with 4 values in a capacity-4 array,
                // minLength is 5, and createBiggerArray(5) returns capacity 8.
                if (minLength > this._list.Length)
                {
                    float[] biggerArray = createBiggerArray(minLength);
                    // All old slots are copied, not just the first _length, before the bigger
                    // array replaces the old one.
                    global::java.lang.System.arraycopy(this._list, 0, biggerArray, 0, this._list.Length);
                    this._list = biggerArray;
                }
                this._list[this._length] = (float)value;
                this._length = this._length + 1;
            }
        }
        
        private void append(float[] buffer, int length)
        {
            if (buffer == null)
                return;
            if (this._list == null)
            {
                // With nothing stored yet, a copy of the caller's array becomes the backing store,
                // so later writes through either array are not shared.
                this._list = global::java.util.Arrays.copyOf(buffer, buffer.Length);
                // The count comes from the length argument, so a caller may pass a larger array
                // whose extra slots stay outside the count.
                this._length = length;
            }
            else
            {
                int newLength = this._length + length;
                // Example: 3 values in capacity 4 plus 6 new ones gives newLength 9, and
                // createBiggerArray(9) doubles 4 to 8 and then to 16.
                if (newLength > this._list.Length)
                {
                    float[] biggerArray = createBiggerArray(newLength);
                    global::java.lang.System.arraycopy(this._list, 0, biggerArray, 0, this._list.Length);
                    this._list = biggerArray;
                }
                // Only the first length values of buffer are copied, starting at the current end.
                global::java.lang.System.arraycopy(buffer, 0, this._list, this._length, length);
                this._length = this._length + length;
            }
        }
        
        public virtual void addRange(float[] buffer)
        {
            if (buffer == null)
                return;
            try
            {
                this.append(buffer, buffer.Length);
            }
            catch (global::System.Exception x)
            {
                global::java.lang.Exception ex = ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
                if (ex == null)
                    throw;
                else
                {
                    Log.error("Could not addRange(float[]).", ex);
                }
            }
        }
        
        /// <summary>
        /// Places the first length values of buffer before position and moves the values from
        /// position onward after them. A position outside 0 to _length makes System.arraycopy
        /// throw, which insertRange catches and logs.
        /// </summary>
        private void insert(float[] buffer, int length, int position)
        {
            if (buffer == null)
                return;
            if (this._list == null)
            {
                this._list = global::java.util.Arrays.copyOf(buffer, buffer.Length);
                this._length = length;
            }
            else
            {
                int sourceStart = position;
                int tailLength = this._length - sourceStart;
                int newLength = this._length + length;
                if (newLength > this._list.Length)
                {
                    int headStart = 0;
                    int headLength = position;
                    // On the growing path the new array is filled in one pass: the head (values
                    // before position), then the inserted values, then the tail.
                    float[] biggerArray = createBiggerArray(newLength);
                    int target = 0;
                    global::java.lang.System.arraycopy(this._list, headStart, biggerArray, target, headLength);
                    target = target + headLength;
                    global::java.lang.System.arraycopy(buffer, 0, biggerArray, target, length);
                    target = target + length;
                    global::java.lang.System.arraycopy(this._list, sourceStart, biggerArray, target, tailLength);
                    this._list = biggerArray;
                }
                else
                {
                    // In place, the tail moves right first so the inserted values do not overwrite
                    // it; System.arraycopy handles the overlapping source and target. Example:
                    // with [a,b,c] in capacity 4, inserting x at 1 moves b and c to slots 2 and 3,
                    // then writes x to slot 1.
                    global::java.lang.System.arraycopy(this._list, sourceStart, this._list, position + length, tailLength);
                    global::java.lang.System.arraycopy(buffer, 0, this._list, position, length);
                }
                this._length = this._length + length;
            }
        }
        
        /// <summary>
        /// Closes the gap of length values at position by shifting the tail left; slots past the
        /// new count keep their old values. Example: with 5 values, length 2 at position 1 gives
        /// tailStart 3 and tailLength 2, so slots 3 and 4 move to 1 and 2 and the count becomes 3.
        /// </summary>
        private void remove(int length, int position)
        {
            if (this._list == null)
                return;
            int tailStart = position + length;
            int tailLength = this._length - tailStart;
            global::java.lang.System.arraycopy(this._list, tailStart, this._list, position, tailLength);
            this._length = this._length - length;
        }
        
        public virtual float[] getRange(int index, int count)
        {
            // Arrays.copyOfRange bounds the request by the backing array's capacity, not by the
            // count. An end past the capacity is padded with 0.0f, and a start past it throws.
            // With no array yet it copies from an empty array, so getRange(0, n) gives n zeros.
            return global::java.util.Arrays.copyOfRange(this._list != null ? this._list : new float[0], index, index + count);
        }
        
        private float[] createBiggerArray(int minLength)
        {
            // Starts from the current capacity, raised to 1 if it is 0, and doubles until it
            // reaches minLength. With capacity 4 and minLength 9 it returns 16.
            int capacity = this._list.Length;
            if (capacity < 1)
                capacity = 1;
            while (true)
            {
                if (capacity >= minLength)
                    break;
                capacity = capacity << 1;
            }
            return new float[capacity];
        }
        
        public virtual void add(float b)
        {
            try
            {
                this.append(b);
            }
            catch (global::System.Exception x)
            {
                // mapException turns the .NET exception into its Java form. Only a
                // java.lang.Exception is logged and swallowed; anything else is rethrown
                // unchanged.
                global::java.lang.Exception ex = ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
                if (ex == null)
                    throw;
                else
                {
                    Log.error("Could not add(float).", ex);
                }
            }
        }
        
        public virtual void addRange(FloatCollection collection)
        {
            if (collection == null)
                return;
            try
            {
                // Reads the other collection's fields directly. If its backing array is null,
                // append changes nothing.
                this.append(collection._list, collection._length);
            }
            catch (global::System.Exception x)
            {
                global::java.lang.Exception ex = ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
                if (ex == null)
                    throw;
                else
                {
                    Log.error("Could not addRange(FloatCollection).", ex);
                }
            }
        }
        
        public FloatCollection() : base ()
        {
        }
        
        public FloatCollection(float[] buffer) : this()
        {
            // A null buffer leaves the new collection empty, since addRange returns early.
            this.addRange(buffer);
        }
        
        public virtual float get(int index)
        {
            // With no backing array, or an index at or past its capacity, the result is 0.0f.
            if (this._list != null && index < this._list.Length)
                return this._list[index];
            else
                return 0.0f;
        }
        
        public virtual int getCount()
        {
            return this._length;
        }
        
        public virtual void insertRange(int index, float[] buffer)
        {
            if (buffer == null)
                return;
            try
            {
                this.insert(buffer, buffer.Length, index);
            }
            catch (global::System.Exception x)
            {
                global::java.lang.Exception ex = ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
                if (ex == null)
                    throw;
                else
                {
                    Log.error("Could not insertRange(int,float[]).", ex);
                }
            }
        }
        
        public virtual void insertRange(int index, FloatCollection collection)
        {
            if (collection == null)
                return;
            try
            {
                this.insert(collection._list, collection._length, index);
            }
            catch (global::System.Exception x)
            {
                global::java.lang.Exception ex = ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
                if (ex == null)
                    throw;
                else
                {
                    Log.error("Could not insertRange(int,FloatCollection).", ex);
                }
            }
        }
        
        public virtual void removeRange(int index, int count)
        {
            try
            {
                // Arguments go to remove in (count, index) order, the reverse of this method's
                // order.
                this.remove(count, index);
            }
            catch (global::System.Exception x)
            {
                global::java.lang.Exception ex = ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
                if (ex == null)
                    throw;
                else
                {
                    Log.error("Could not removeRange(int,int).", ex);
                }
            }
        }
        
        public virtual float[] toArray()
        {
            if (this._list == null)
                return new float[0];
            // When the array is exactly full it is returned itself, not copied, so writes to the
            // result change the collection. Otherwise a trimmed copy of the first _length values
            // is returned.
            if (this._list.Length == this._length)
                return this._list;
            else
                return this.getRange(0, this._length);
        }
    }
}
