/*
 * Keeps a growable list of short values in an array whose capacity can be larger than the number
 * of values in use. The public add, insert and remove methods pass their work to private helpers
 * that share _list and _length, and those helpers call createBiggerArray when the array is too
 * small. Each public mutator catches exceptions. An exception that maps to a java.lang.Exception
 * is logged and the method returns normally, while any other exception is rethrown.
 */
namespace valmebex
{
public class ShortCollection : System.Object
{
    /// <summary>
    /// Backing array, null until the first value arrives; its length is the capacity, which can
    /// exceed _length.
    /// </summary>
    private short[] _list;
    /// <summary>
    /// Number of leading slots in _list that hold values; the slots from _length on are spare
    /// capacity.
    /// </summary>
    private int _length;

    public ShortCollection()
    {
    }

    public ShortCollection(short[] buffer)
    {
        // Goes through addRange, so a null buffer leaves the collection empty.
        this.addRange(buffer);
    }

    public virtual short @get(int index)
    {
        // Returns 0 when nothing has been stored yet or when index is at or past the array's
        // capacity.
        if (this._list != null && index < this._list.Length)
            return this._list[index];
        return 0;
    }

    public virtual int getCount() => this._length;

    /// <summary>
    /// Turns (index, count) into copyOfRange's end index; positions past the array end come back as
    /// zeros, so an empty collection with index 0 yields count zeros.
    /// </summary>
    public virtual short[] getRange(int index, int count) => java.util.Arrays.copyOfRange(this._list != null ? this._list : new short[0], index, index + count);

    private void append(short value)
    {
        if (this._list == null)
        {
            // The first value starts a four-slot array.
            this._list = new short[4];
            this._list[0] = value;
            this._length = 1;
        }
        else
        {
            // Size needed after this append; for example, _length 4 and capacity 4 give 5, and the
            // array grows to 8.
            int index = this._length + 1;
            if (index > this._list.Length)
            {
                short[] biggerArray = this.createBiggerArray(index);
                java.lang.System.arraycopy(this._list, 0, biggerArray, 0, this._list.Length);
                this._list = biggerArray;
            }

            this._list[this._length] = value;
            ++this._length;
        }
    }

    /// <summary>
    /// Appends the first length values of buffer; when the collection is empty it takes a copy, so
    /// later writes to buffer don't reach it.
    /// </summary>
    private void append(short[] buffer, int length)
    {
        if (buffer == null)
            return;
        if (this._list == null)
        {
            this._list = java.util.Arrays.copyOf(buffer, length);
            this._length = length;
        }
        else
        {
            // For example, _length 3, capacity 4 and length 6 give 9, which grows the array to 16.
            int minLength = this._length + length;
            if (minLength > this._list.Length)
            {
                short[] biggerArray = this.createBiggerArray(minLength);
                java.lang.System.arraycopy(this._list, 0, biggerArray, 0, this._list.Length);
                this._list = biggerArray;
            }

            java.lang.System.arraycopy(buffer, 0, this._list, this._length, length);
            this._length += length;
        }
    }

    public virtual void @add(short b)
    {
        try
        {
            this.append(b);
        }
        catch (System.Exception ex)
        {
            // If the caught exception has no java.lang.Exception mapping it is rethrown; otherwise
            // it is logged and the value may not have been added.
            java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex,
                IKVM.Runtime.ByteCodeHelper.MapFlags.None);
            if (exception == null)
                throw;
            Log.error("Could not add(short).", exception);
        }
    }

    public virtual void addRange(short[] buffer)
    {
        if (buffer == null)
            return;
        try
        {
            this.append(buffer, buffer.Length);
        }
        catch (System.Exception ex)
        {
            java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex,
                IKVM.Runtime.ByteCodeHelper.MapFlags.None);
            if (exception == null)
                throw;
            Log.error("Could not addRange(short[]).", exception);
        }
    }

    public virtual void addRange(ShortCollection collection)
    {
        if (collection == null)
            return;
        try
        {
            // Copies only the other collection's used slots by reading its fields directly.
            this.append(collection._list, collection._length);
        }
        catch (System.Exception ex)
        {
            java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex,
                IKVM.Runtime.ByteCodeHelper.MapFlags.None);
            if (exception == null)
                throw;
            Log.error("Could not addRange(ShortCollection).", exception);
        }
    }

    public virtual void insertRange(int index, short[] buffer)
    {
        if (buffer == null)
            return;
        try
        {
            this.insert(buffer, buffer.Length, index);
        }
        catch (System.Exception ex)
        {
            java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex,
                IKVM.Runtime.ByteCodeHelper.MapFlags.None);
            if (exception == null)
                throw;
            Log.error("Could not insertRange(int,short[]).", exception);
        }
    }

    public virtual void insertRange(int index, ShortCollection collection)
    {
        if (collection == null)
            return;
        try
        {
            this.insert(collection._list, collection._length, index);
        }
        catch (System.Exception ex)
        {
            java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex,
                IKVM.Runtime.ByteCodeHelper.MapFlags.None);
            if (exception == null)
                throw;
            Log.error("Could not insertRange(int,ShortCollection).", exception);
        }
    }

    /// <summary>
    /// Opens a gap of length slots at position by shifting the tail right, then copies buffer into
    /// the gap; while _list is null, buffer becomes the whole contents and position plays no part.
    /// </summary>
    private void insert(short[] buffer, int length, int position)
    {
        if (buffer == null)
            return;
        if (this._list == null)
        {
            this._list = java.util.Arrays.copyOf(buffer, length);
            this._length = length;
        }
        else
        {
            // For example, _length 5, position 2 and length 3 give tailLength 3 and minLength 8.
            int tailLength = this._length - position;
            int minLength = this._length + length;
            if (minLength > this._list.Length)
            {
                short[] biggerArray = this.createBiggerArray(minLength);
                int offset = 0;
                java.lang.System.arraycopy(this._list, 0, biggerArray, offset, position);
                offset += position;
                java.lang.System.arraycopy(buffer, 0, biggerArray, offset, length);
                offset += length;
                java.lang.System.arraycopy(this._list, position, biggerArray, offset, tailLength);
                this._list = biggerArray;
            }
            else
            {
                // The tail is moved before buffer is written so that the moved values are not
                // overwritten; System.arraycopy handles overlapping source and target ranges.
                java.lang.System.arraycopy(this._list, position, this._list, position + length, tailLength);
                java.lang.System.arraycopy(buffer, 0, this._list, position, length);
            }

            this._length += length;
        }
    }

    public virtual void removeRange(int index, int count)
    {
        try
        {
            // The arguments go to remove in its (length, position) order.
            this.remove(count, index);
        }
        catch (System.Exception ex)
        {
            java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex,
                IKVM.Runtime.ByteCodeHelper.MapFlags.None);
            if (exception == null)
                throw;
            Log.error("Could not removeRange(int,int).", exception);
        }
    }

    private void @remove(int length, int position)
    {
        if (this._list == null)
            return;
        // For example, _length 6, removing 2 at position 1: tailStart is 3 and tailLength is 3,
        // values 3 to 5 move to 1 to 3, and _length becomes 4; slots past the new _length keep
        // their old values.
        int tailStart = position + length;
        int tailLength = this._length - tailStart;
        java.lang.System.arraycopy(this._list, tailStart, this._list, position, tailLength);
        this._length -= length;
    }

    private short[] createBiggerArray(int minLength)
    {
        // Starts from the current capacity (at least 1) and doubles it until minLength fits; for
        // example, capacity 4 and minLength 9 give 16.
        int length = System.Math.Max(this._list.Length, 1);
        while (length < minLength)
            length *= 2;
        return new short[length];
    }

    public virtual short[] toArray()
    {
        if (this._list == null)
            return new short[0];
        // When the array is exactly full, the array itself is returned rather than a copy, so
        // writes to the result change the collection.
        if (this._list.Length == this._length)
            return this._list;
        return this.getRange(0, this._length);
    }
}
}
