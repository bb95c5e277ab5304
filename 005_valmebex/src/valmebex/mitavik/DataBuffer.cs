/*
 * A view over a byte array: an index, a length and a byte-order flag pick out a window, and every
 * read and write adds the index to the caller's view-relative offset before passing the array to
 * Binary or BitAssistant. Views from wrap and subset keep the array reference they were given, so
 * writes through one view show in every other view over that array, while toArray and copy produce
 * separate storage. Growing and shrinking go through resize, which shifts bytes inside the array
 * when there is room and otherwise builds a new array, unless the buffer reports itself as pooled.
 * append and prepend size the view first and then write their pieces in order. JSON conversion
 * runs through nested delegate classes: the writer stores the view's bytes as base64 with index 0,
 * and the reader sets named properties on a buffer that starts with no data.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace valmebex.mitavik
{
    /// <summary>
    /// All window state lives in four private fields, reached only through virtual getters and
    /// setters. An override of those accessors therefore changes where every read, write and resize
    /// below lands.
    /// </summary>
    public class DataBuffer : java.lang.Object
    {
        /// <summary>
        /// Sets the four fields in order through the virtual setters and checks nothing. wrap is
        /// the entry point that rejects a null array or a negative index and turns a negative
        /// length into the rest of the array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DataBuffer(byte[] data, int index, int length, bool littleEndian)
        {
            setInnerData(data);
            setIndex(index);
            setLength(length);
            setLittleEndian(littleEndian);
        }

        public virtual int getLength()
        {
            return _length;
        }

        /// <summary>
        /// Big-endian, because it forwards false as the byte-order flag. The new array is
        /// zero-filled, as every freshly created C# array is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBuffer allocate(int count)
        {
            return allocate(count, false);
        }

        /// <summary>
        /// Reads the single byte at index plus offset. This read and every other read calls getData
        /// first, so a buffer whose inner array is null throws before Binary is reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read8(int offset)
        {
            return Binary.fromBytes8(getData(), getIndex() + offset);
        }

        /// <summary>
        /// A null inner array marks an invalidated buffer. getData is the one gate that turns that
        /// state into an exception, while getInnerData hands the null back unchanged for the
        /// setters and the JSON reader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] getData()
        {
            if (getInnerData() == null)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("This data buffer has been invalidated."));
            }
            return getInnerData();
        }

        public virtual int getIndex()
        {
            return _index;
        }

        /// <summary>
        /// Big-endian. A negative length here makes the four-argument wrap take every byte from
        /// index to the end of the array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBuffer wrap(byte[] data, int index, int length)
        {
            return wrap(data, index, length, false);
        }

        /// <summary>
        /// Each call builds a new buffer over its own zero-length array. getData therefore returns
        /// a real array, and reads fail only because no byte lies in range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBuffer getEmpty()
        {
            return allocate(0, false);
        }

        /// <summary>
        /// Returns a window of length bytes that starts offset bytes into this view. The window
        /// shares this buffer's array, so changes through either buffer show in both. An end past
        /// this view's length, or a negative length, gives null rather than an exception. Example:
        /// with index 4 and length 10, subset(3, 5) gives index 7 and length 5, while subset(8, 5)
        /// gives null because 13 &gt; 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataBuffer subset(int offset, int length)
        {
            if (offset + length > getLength() || length < 0)
            {
                return null;
            }

            // A buffer that reports itself as pooled hands out a DataBufferSubset built around
            // this buffer. getIsPooled returns false in this class, so only an override can take
            // this path.
            if (getIsPooled())
            {
                return new DataBufferSubset(this, getIndex() + offset, length);
            }
            else
            {
                // The plain view carries over this buffer's byte-order flag along with the shared
                // array.
                return new DataBuffer(getData(), getIndex() + offset, length, getLittleEndian());
            }
        }

        /// <summary>
        /// The result is a long so that four-byte values above the int range fit. read32Signed is
        /// the form that maps the upper half of the range to negatives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read32(int offset)
        {
            return Binary.fromBytes32(getData(), getIndex() + offset, getLittleEndian());
        }

        /// <summary>
        /// Copies the whole of the other view, buffer.getLength() bytes from its index, into this
        /// array at index plus offset. Callers make room first: append and prepend run resize
        /// before they call it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write(DataBuffer buffer, int offset)
        {
            BitAssistant.copy(buffer.getData(), buffer.getIndex(), getData(), getIndex() + offset, buffer.getLength());
        }

        /// <summary>
        /// Returns true when Binary.toBytes32 returns a non-null array. Every fixed-width and
        /// bit-width write below reports its result the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write32(long value, int offset)
        {
            return Binary.toBytes32(value, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        /// <summary>
        /// Copies exactly the window into a new array that starts at 0. Later writes to the buffer
        /// do not reach the result, and the result does not reach the buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] toArray()
        {
            var array = new byte[getLength()];
            BitAssistant.copy(getData(), getIndex(), array, 0, getLength());
            return array;
        }

        /// <summary>
        /// Wraps the whole array, with index 0 and length data.Length, big-endian. A null array
        /// gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBuffer wrap(byte[] data)
        {
            return wrap(data, 0, -1, false);
        }

        /// <summary>
        /// Both free and keep return this and have no other effect in this class.
        /// </summary>
        public virtual DataBuffer free()
        {
            return this;
        }

        public virtual DataBuffer keep()
        {
            return this;
        }

        /// <summary>
        /// A raw value above 32767 (top bit set) is mapped to a negative by subtracting 65536.
        /// Every other signed read repeats this threshold-and-subtract pattern at its own width.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read16Signed(int offset)
        {
            int value = read16(offset);
            // Example: a raw 65535 gives -1, a raw 32768 gives -32768, and a raw 32767 is returned
            // unchanged.
            if (value > 32767)
            {
                value -= 65536;
            }
            return value;
        }

        /// <summary>
        /// The byte-order flag goes to Binary.toBytes16 and decides which of the two bytes is
        /// written first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write16(int value, int offset)
        {
            return Binary.toBytes16(value, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        /// <summary>
        /// Allocates and wraps in one step, and the whole new array becomes the view. A negative
        /// count throws when the array is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBuffer allocate(int count, bool littleEndian)
        {
            byte[] data = new byte[count];
            return wrap(data, littleEndian);
        }

        public virtual bool getLittleEndian()
        {
            return _littleEndian;
        }

        /// <summary>
        /// The flag only affects later reads and writes. Bytes already in the array are not
        /// reordered.
        /// </summary>
        public virtual void setLittleEndian(bool value)
        {
            _littleEndian = value;
        }

        /// <summary>
        /// Fills the whole view with one value by calling the three-argument set with offset 0 and
        /// the full length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void set(byte value)
        {
            set(value, 0, getLength());
        }

        /// <summary>
        /// The serializer calls FromJsonFunction, and so fromJson, once for each array element. A
        /// null list from the serializer gives null. Otherwise the list is copied into a typed
        /// DataBuffer array in list order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBuffer[] fromJsonArray(string dataBuffersJson)
        {
            java.util.ArrayList arrayList = JsonSerializer.deserializeObjectArray(dataBuffersJson, new DataBuffer.FromJsonFunction());
            DataBuffer[] result;
            if (arrayList == null)
            {
                result = null;
            }
            else
            {
                result = (DataBuffer[])arrayList.toArray(new DataBuffer[0]);
            }
            return result;
        }

        /// <summary>
        /// Each element goes through ToJsonFunction, and so through toJson, which gives each one
        /// the same shape: base64 data with index 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string toJsonArray(DataBuffer[] dataBuffers)
        {
            return JsonSerializer.serializeObjectArray(dataBuffers, new DataBuffer.ToJsonFunction());
        }

        /// <summary>
        /// The byte-order flag decides which of the two bytes Binary treats as high.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read16(int offset)
        {
            return Binary.fromBytes16(getData(), getIndex() + offset, getLittleEndian());
        }

        /// <summary>
        /// Stores offset plus the other view's length in the holder before copying, so a caller can
        /// chain writes. The holder is updated even if the copy then throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write(DataBuffer buffer, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + buffer.getLength());
            write(buffer, offset);
        }

        /// <summary>
        /// The value comes back through the holder, and the return value says whether Binary could
        /// read it. Every try form below follows this pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead32(int offset, LongHolder value)
        {
            return Binary.tryFromBytes32(getData(), getIndex() + offset, getLittleEndian(), value);
        }

        /// <summary>
        /// A single byte has no byte order, so no flag is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write8(int value, int offset)
        {
            return Binary.toBytes8(value, getData(), getIndex() + offset) != null;
        }

        /// <summary>
        /// Covers only the window, index to index plus length, and none of the array outside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string toHexString()
        {
            return BitAssistant.getHexString(getData(), getIndex(), getLength());
        }

        /// <summary>
        /// Compares getLength() bytes from this view with the same number of bytes from the other
        /// buffer's index. areEqual is the form that compares lengths before it compares bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool sequenceEquals(DataBuffer buffer)
        {
            return BitAssistant.sequencesAreEqual(getData(), getIndex(), buffer.getData(), buffer.getIndex(), getLength());
        }

        /// <summary>
        /// The byte is cast to sbyte for BitAssistant.set without changing its bits: 200 goes in as
        /// -56 and is stored as the same byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void set(byte value, int offset, int length)
        {
            BitAssistant.set(getData(), getIndex() + offset, length, (sbyte)value);
        }

        /// <summary>
        /// Leaves every field at its initializer: index 0, no inner array, length 0 and big-endian.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataBuffer()
        {
        }

        /// <summary>
        /// DataBufferCreator calls this with null. The argument is ignored, and getData throws on
        /// this buffer until the JSON reader sets its data.
        /// </summary>
        [Modifiers(Modifiers.Synthetic)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DataBuffer(DataBuffer.DataBufferCreator creator) : this()
        {

        }

        /// <summary>
        /// Wraps from index 0 to the end of the array with the given byte order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBuffer wrap(byte[] data, bool littleEndian)
        {
            return wrap(data, 0, -1, littleEndian);
        }

        /// <summary>
        /// An offset of -1 makes resize grow or shrink at the end of the view. append relies on
        /// this form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void resize(int newLength)
        {
            resize(newLength, -1);
        }

        /// <summary>
        /// Throws a RuntimeException that wraps an exception carrying the message when the
        /// condition is false, and does nothing otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void check(bool condition, string message)
        {
            if (!condition)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception(message));
            }
        }

        /// <summary>
        /// Returns subset(0): a new view with the same index and length over the same array, not a
        /// separate copy of the bytes. copy is the form that allocates new storage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataBuffer clone(bool littleEndian)
        {
            return subset(0);
        }

        /// <summary>
        /// Runs from offset to the end of the view. An offset past the length makes the computed
        /// length negative, so the result is null. Example: with length 10, subset(12) asks for
        /// length -2 and gets null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataBuffer subset(int offset)
        {
            return subset(offset, getLength() - offset);
        }

        /// <summary>
        /// Both branches give separate storage: either a buffer taken from DataBufferPool at this
        /// length, or a new array with this buffer's byte order. write(this) then fills it from
        /// offset 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataBuffer copy(bool usePool)
        {
            DataBuffer dataBuffer;
            if (usePool)
            {
                dataBuffer = DataBufferPool.getInstance().take(getLength());
            }
            else
            {
                dataBuffer = allocate(getLength(), getLittleEndian());
            }
            dataBuffer.write(this);
            return dataBuffer;
        }

        /// <summary>
        /// Copies the other view to the start of this view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write(DataBuffer buffer)
        {
            write(buffer, 0);
        }

        /// <summary>
        /// The setters move or replace the window without touching any bytes. resize, prepend and
        /// the JSON reader use them to reposition a view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void setInnerData(byte[] value)
        {
            _innerData = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void setIndex(int value)
        {
            _index = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void setLength(int value)
        {
            _length = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual byte[] getInnerData()
        {
            return _innerData;
        }

        /// <summary>
        /// setZero is false here, so bytes that resize drops or opens keep whatever values they
        /// already had.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void resize(int newLength, int offset)
        {
            resize(newLength, offset, false);
        }

        /// <summary>
        /// The bit-width reads from 1 to 23 bits pass offset and bitOffset to Binary with no
        /// byte-order flag. The matching Signed forms below widen each one by the same threshold
        /// rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read10(int offset, int bitOffset)
        {
            return Binary.fromBytes10(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read11(int offset, int bitOffset)
        {
            return Binary.fromBytes11(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read12(int offset, int bitOffset)
        {
            return Binary.fromBytes12(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read13(int offset, int bitOffset)
        {
            return Binary.fromBytes13(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read14(int offset, int bitOffset)
        {
            return Binary.fromBytes14(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read15(int offset, int bitOffset)
        {
            return Binary.fromBytes15(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read17(int offset, int bitOffset)
        {
            return Binary.fromBytes17(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read18(int offset, int bitOffset)
        {
            return Binary.fromBytes18(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read19(int offset, int bitOffset)
        {
            return Binary.fromBytes19(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read20(int offset, int bitOffset)
        {
            return Binary.fromBytes20(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read21(int offset, int bitOffset)
        {
            return Binary.fromBytes21(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read22(int offset, int bitOffset)
        {
            return Binary.fromBytes22(getData(), getIndex() + offset, bitOffset);
        }

        /// <summary>
        /// Reads three bytes under the byte-order flag into an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read24(int offset)
        {
            return Binary.fromBytes24(getData(), getIndex() + offset, getLittleEndian());
        }

        /// <summary>
        /// Example: a raw 16777215 gives -1, and a raw 8388608 gives -8388608.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read24Signed(int offset)
        {
            int value = read24(offset);
            if (value > 8388607)
            {
                value -= 16777216;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read4(int offset, int bitOffset)
        {
            return Binary.fromBytes4(getData(), getIndex() + offset, bitOffset);
        }

        /// <summary>
        /// The test and the subtraction run in long, so 4294967296 fits. Example: a raw 4294967295
        /// gives -1, and a raw 2147483648 gives -2147483648.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read32Signed(int offset)
        {
            long value = read32(offset);
            if (value > 2147483647L)
            {
                value -= 4294967296L;
            }
            return value;
        }

        /// <summary>
        /// Reads five bytes under the byte-order flag into a long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read40(int offset)
        {
            return Binary.fromBytes40(getData(), getIndex() + offset, getLittleEndian());
        }

        /// <summary>
        /// Example: a raw 1099511627775 (all 40 bits set) gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read40Signed(int offset)
        {
            long value = read40(offset);
            if (value > 549755813887L)
            {
                value -= 1099511627776L;
            }
            return value;
        }

        /// <summary>
        /// Reads six bytes under the byte-order flag into a long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read48(int offset)
        {
            return Binary.fromBytes48(getData(), getIndex() + offset, getLittleEndian());
        }

        /// <summary>
        /// Example: a raw 281474976710655 (all 48 bits set) gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read48Signed(int offset)
        {
            long value = read48(offset);
            if (value > 140737488355327L)
            {
                value -= 281474976710656L;
            }
            return value;
        }

        /// <summary>
        /// Reads seven bytes under the byte-order flag into a long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read56(int offset)
        {
            return Binary.fromBytes56(getData(), getIndex() + offset, getLittleEndian());
        }

        /// <summary>
        /// Example: a raw 72057594037927935 (all 56 bits set) gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read56Signed(int offset)
        {
            long value = read56(offset);
            if (value > 36028797018963967L)
            {
                value -= 72057594037927936L;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read5(int offset, int bitOffset)
        {
            return Binary.fromBytes5(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read64(int offset)
        {
            return Binary.fromBytes64(getData(), getIndex() + offset, getLittleEndian());
        }

        /// <summary>
        /// Returns read64 unchanged. A long already holds all 64 bits, so no threshold step is
        /// applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read64Signed(int offset)
        {
            return read64(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read6(int offset, int bitOffset)
        {
            return Binary.fromBytes6(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read7(int offset, int bitOffset)
        {
            return Binary.fromBytes7(getData(), getIndex() + offset, bitOffset);
        }

        /// <summary>
        /// Example: a raw 200 gives -56, a raw 255 gives -1, and a raw 127 stays 127.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read8Signed(int offset)
        {
            int value = read8(offset);
            if (value > 127)
            {
                value -= 256;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read9(int offset, int bitOffset)
        {
            return Binary.fromBytes9(getData(), getIndex() + offset, bitOffset);
        }

        /// <summary>
        /// Returns false here. subset and resize branch on this value, and resize throws rather
        /// than replace the array when it is true.
        /// </summary>
        public virtual bool getIsPooled()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void resize(int newLength, int offset, bool setZero)
        {
            // delta is the size change. After the sign flip below it is the count of bytes removed.
            int delta = newLength - getLength();
            // Shrinking. Which bytes of the view are dropped depends on offset.
            if (delta < 0)
            {
                delta = -delta;
                // A negative offset trims the end: the index stays and only the length falls, so
                // the dropped bytes remain in the array unless setZero clears them. Example: with
                // index 2, length 10 and newLength 6, the 4 bytes at array positions 8..11 are
                // cleared.
                if (offset < 0)
                {
                    if (setZero)
                    {
                        BitAssistant.set(getData(), getIndex() + newLength, delta, 0);
                    }
                }
                else if (offset <= getIndex())
                {
                    // This branch trims the front: the index moves forward by delta, and the bytes
                    // before the new start stay in the array as headroom. Example: with index 2,
                    // length 10 and newLength 7, the index becomes 5, and setZero first clears
                    // array positions 2..4.
                    if (setZero)
                    {
                        BitAssistant.set(getData(), getIndex(), delta, 0);
                    }
                    setIndex(getIndex() + delta);
                }
                else if (offset >= getIndex())
                {
                    // Removes delta bytes at offset inside the view. frontLength counts the bytes before
                    // the gap and tailLength the bytes after it, and the shorter side is the one moved
                    // to close it.
                    int frontLength = offset - getIndex();
                    int tailLength = getLength() - offset - delta;
                    if (frontLength < tailLength)
                    {
                        // The front side is shorter, so it shifts forward by delta and the index
                        // advances over the vacated bytes.
                        BitAssistant.copy(getData(), getIndex(), getData(), getIndex() + delta, frontLength);
                        if (setZero)
                        {
                            BitAssistant.set(getData(), getIndex(), delta, 0);
                        }
                        setIndex(getIndex() + delta);
                    }
                    else
                    {
                        BitAssistant.copy(getData(), getLength() - tailLength, getData(), getIndex() + frontLength, tailLength);
                        if (setZero)
                        {
                            BitAssistant.set(getData(), newLength, delta, 0);
                        }
                    }
                }
            }
            else if (delta > 0)
            {
                // Inserts delta bytes at offset. Data before the gap stays in place and the tail
                // after it moves right.
                if (offset >= getIndex())
                {
                    // Grows in place only when index plus newLength is less than the array's
                    // length. Otherwise a larger array is built.
                    if (getIndex() + newLength < getData().Length)
                    {
                        int gapStart = getIndex() + offset;
                        int gapEnd = getIndex() + offset + delta;
                        int movedLength = getLength() - offset;
                        // Shifts the tail right by delta to open the gap. With setZero the gap is
                        // cleared afterwards, so the copy must come first.
                        BitAssistant.copy(getData(), gapStart, getData(), gapEnd, movedLength);
                        if (setZero)
                        {
                            BitAssistant.set(getData(), gapStart, delta, 0);
                        }
                    }
                    else
                    {
                        // A pooled buffer's array cannot be replaced, so growth past its capacity
                        // throws. The length stays as it was, because the setLength at the end is
                        // never reached.
                        if (getIsPooled())
                        {
                            throw new java.lang.RuntimeException(new java.lang.Exception("Cannot resize pooled data buffer."));
                        }
                        // The new array keeps the old headroom so the index stays valid, and it
                        // starts zero-filled, so the gap needs no clearing. Example: with index 4,
                        // length 6, newLength 10 and offset 2, a 14-byte array gets the 2 front
                        // bytes at 4..5, the gap at 6..9 and the 4 tail bytes at 10..13.
                        byte[] newData = new byte[getIndex() + newLength];
                        BitAssistant.copy(getData(), getIndex(), newData, getIndex(), offset);
                        int gapStart = getIndex() + offset;
                        int gapEnd = getIndex() + offset + delta;
                        int movedLength = getLength() - offset;
                        BitAssistant.copy(getData(), gapStart, newData, gapEnd, movedLength);
                        setInnerData(newData);
                    }
                }
                else if (offset < 0)
                {
                    // A negative offset grows at the end. When the array has room after the view,
                    // only the length changes, and setZero decides whether the new bytes are
                    // cleared.
                    if (getIndex() + newLength <= getData().Length)
                    {
                        if (setZero)
                        {
                            BitAssistant.set(getData(), getLength(), delta, 0);
                        }
                    }
                    else
                    {
                        if (getIsPooled())
                        {
                            throw new java.lang.RuntimeException(new java.lang.Exception("Cannot resize pooled data buffer."));
                        }
                        // The view is copied to the same position in a new array of index plus
                        // newLength bytes, and the bytes added at the end start as zero.
                        byte[] newData = new byte[getIndex() + newLength];
                        BitAssistant.copy(getData(), getIndex(), newData, getIndex(), getLength());
                        setInnerData(newData);
                    }
                }
                else if (getIndex() - offset + newLength < getData().Length)
                {
                    BitAssistant.copy(getData(), getIndex(), getData(), offset + delta, getLength());
                    setIndex(offset);
                }
                else
                {
                    if (getIsPooled())
                    {
                        throw new java.lang.RuntimeException(new java.lang.Exception("Cannot resize pooled data buffer."));
                    }
                    // There is no room, so exactly newLength bytes are allocated. The old view is
                    // placed after delta leading bytes and the index resets to 0, so the old
                    // headroom is dropped.
                    byte[] newData = new byte[newLength];
                    BitAssistant.copy(getData(), getIndex(), newData, delta, getLength());
                    setInnerData(newData);
                    setIndex(0);
                }
            }
            // Every path that does not throw ends here, so a shrink that moves nothing still
            // changes the reported length.
            setLength(newLength);
        }

        /// <summary>
        /// Start of the window within the inner array. Every view-relative offset passed to a read
        /// or write is added to it.
        /// </summary>
        private int _index = 0;

        /// <summary>
        /// Backing array, shared by every view made through wrap or subset. Null marks the buffer
        /// as invalidated.
        /// </summary>
        private byte[] _innerData = null;

        /// <summary>
        /// Number of bytes in the window, counted from _index.
        /// </summary>
        private int _length = 0;

        /// <summary>
        /// Byte order for the multi-byte reads and writes. False means big-endian.
        /// </summary>
        private bool _littleEndian = false;

        /// <summary>
        /// The property writer captures this buffer and writes its window, not the whole array, as
        /// the data property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string toJson(DataBuffer dataBuffer)
        {
            return JsonSerializer.serializeObject(dataBuffer, new DataBuffer.DataBufferPropertyWriter(dataBuffer));
        }

        /// <summary>
        /// A null array or a negative index gives null instead of throwing. A negative length takes
        /// the rest of the array from index: wrapping a 10-byte array at index 3 gives length 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBuffer wrap(byte[] data, int index, int length, bool littleEndian)
        {
            DataBuffer result;
            if (data == null)
            {
                result = null;
            }
            else if (index < 0)
            {
                result = null;
            }
            else
            {
                if (length < 0)
                {
                    length = data.Length - index;
                }
                result = new DataBuffer(data, index, length, littleEndian);
            }
            return result;
        }

        /// <summary>
        /// Writes three bytes under the byte-order flag. write40 through write64 below differ only
        /// in width.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write24(int value, int offset)
        {
            return Binary.toBytes24(value, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write40(long value, int offset)
        {
            return Binary.toBytes40(value, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write48(long value, int offset)
        {
            return Binary.toBytes48(value, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write56(long value, int offset)
        {
            return Binary.toBytes56(value, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write64(long value, int offset)
        {
            return Binary.toBytes64(value, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        /// <summary>
        /// The check is against the view's length: offset 8 with 3 bytes in a 10-byte view throws,
        /// because 11 &gt; 10. The source range is passed to BitAssistant.copy as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeBytes(byte[] bytes, int bytesIndex, int bytesLength, int offset)
        {
            if (offset + bytesLength > getLength())
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Would write out of the allowed bounds for this data buffer."));
            }
            BitAssistant.copy(bytes, bytesIndex, getData(), getIndex() + offset, bytesLength);
        }

        /// <summary>
        /// Returns the result of clone() typed as object. The attribute hides the method from
        /// editor browsing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual object __n5a29863c39811c002e3c2751()
        {
            return this.clone();
        }

        /// <summary>
        /// Forwards this buffer's own byte-order flag to clone(bool).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataBuffer clone()
        {
            return clone(getLittleEndian());
        }

        /// <summary>
        /// Reads the byte, masks it and writes it back at the same offset, and returns write8's
        /// result. Example: byte 0xF3 and value 0x0F store 0x03.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool and(int value, int offset)
        {
            return write8(read8(offset) & value, offset);
        }

        /// <summary>
        /// Does nothing for a null or empty buffer. Otherwise resize grows the view at its end by
        /// the other buffer's length, and the bytes are written starting at the old length.
        /// Example: a 4-byte view appending 3 bytes becomes 7 bytes, with the new bytes at view
        /// offsets 4..6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataBuffer append(DataBuffer buffer)
        {
            if (buffer != null && buffer.getLength() > 0)
            {
                int newLength = getLength() + buffer.getLength();
                // With a positive added length, this test fails only when the int sum wraps
                // negative. In that case nothing is resized or written.
                if (newLength > getLength())
                {
                    int oldLength = getLength();
                    resize(newLength);
                    write(buffer, oldLength);
                }
            }
            return this;
        }

        /// <summary>
        /// Sums every length first so that resize runs once, then writes each buffer directly after
        /// the one before it. A null element throws at its getLength call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataBuffer append(DataBuffer[] buffers)
        {
            if (buffers != null && buffers.Length > 0)
            {
                int newLength = getLength();
                foreach (DataBuffer dataBuffer in buffers)
                {
                    newLength += dataBuffer.getLength();
                }
                if (newLength > getLength())
                {
                    int writeOffset = getLength();
                    resize(newLength);
                    foreach (DataBuffer writtenBuffer in buffers)
                    {
                        write(writtenBuffer, writeOffset);
                        writeOffset += writtenBuffer.getLength();
                    }
                }
            }
            return this;
        }

        /// <summary>
        /// The buffers are equal when their lengths match and each byte matches. Bytes are read
        /// through read8, so each buffer's own index is honoured, and two empty buffers are equal.
        /// A null argument throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool areEqual(DataBuffer buffer1, DataBuffer buffer2)
        {
            if (buffer1.getLength() != buffer2.getLength())
            {
                return false;
            }
            for (int i = 0; i < buffer1.getLength(); i++)
            {
                if (buffer1.read8(i) != buffer2.read8(i))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The same check with a fixed message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void check(bool condition)
        {
            check(condition, "Condition failed.");
        }

        /// <summary>
        /// Throws when the lengths differ or at the first differing byte, and returns normally when
        /// the arrays match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void checkSequenceEqual(byte[] test, byte[] actual)
        {
            if (test.Length != actual.Length)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Sequence not equal."));
            }
            for (int i = 0; i < test.Length; i++)
            {
                if (test[i] != actual[i])
                {
                    throw new java.lang.RuntimeException(new java.lang.Exception("Seqeunce not equal."));
                }
            }
        }

        /// <summary>
        /// Always allocates a fresh array rather than taking one from the pool.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataBuffer copy()
        {
            return copy(false);
        }

        /// <summary>
        /// DataBufferCreator builds an empty buffer, and DataBufferPropertyReader sets each named
        /// property on it. A property that is absent keeps the creator's default, so JSON without
        /// data leaves getData throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBuffer fromJson(string dataBufferJson)
        {
            return (DataBuffer)JsonSerializer.deserializeObject(dataBufferJson, new DataBuffer.DataBufferCreator(), new DataBuffer.DataBufferPropertyReader());
        }

        /// <summary>
        /// Returns false in this class.
        /// </summary>
        public virtual bool getIsSubset()
        {
            return false;
        }

        /// <summary>
        /// Example: byte 0x30 or value 0x05 stores 0x35.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool or(int value, int offset)
        {
            return write8(read8(offset) | value, offset);
        }


        /// <summary>
        /// When the headroom before the index is at least the prepended length, the index moves
        /// back and the length grows with no bytes copied. Otherwise resize opens the room at
        /// offset 0. Either way the new bytes are written at view offset 0. Example: with index 5
        /// and length 10, prepending 3 bytes gives index 2 and length 13, with the bytes at array
        /// positions 2..4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataBuffer prepend(DataBuffer buffer)
        {
            int length = buffer.getLength();
            if (length <= getIndex())
            {
                setIndex(getIndex() - length);
                setLength(getLength() + length);
            }
            else
            {
                resize(getLength() + length, 0);
            }
            int offset = 0;
            write(buffer, offset);
            return this;
        }

        /// <summary>
        /// Applies the same headroom rule to the total length, then writes the pieces from offset 0
        /// in array order, so the first element ends up first. Unlike the single form, it returns
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void prepend(DataBuffer[] buffers)
        {
            if (buffers != null && buffers.Length > 0)
            {
                int totalLength = 0;
                foreach (DataBuffer dataBuffer in buffers)
                {
                    totalLength += dataBuffer.getLength();
                }
                if (totalLength <= getIndex())
                {
                    setIndex(getIndex() - totalLength);
                    setLength(getLength() + totalLength);
                }
                else
                {
                    resize(getLength() + totalLength, 0);
                }
                int writeOffset = 0;
                foreach (DataBuffer writtenBuffer in buffers)
                {
                    write(writtenBuffer, writeOffset);
                    writeOffset += writtenBuffer.getLength();
                }
            }
        }

        /// <summary>
        /// Returns one bit as a bool. tryRead1 is the form that reports through a holder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool read1(int offset, int bitOffset)
        {
            return Binary.fromBytes1(getData(), getIndex() + offset, bitOffset);
        }

        /// <summary>
        /// Example: a raw 1023 gives -1, and a raw 512 gives -512.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read10Signed(int offset, int bitOffset)
        {
            int value = read10(offset, bitOffset);
            if (value > 511)
            {
                value -= 1024;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read11Signed(int offset, int bitOffset)
        {
            int value = read11(offset, bitOffset);
            if (value > 1023)
            {
                value -= 2048;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read12Signed(int offset, int bitOffset)
        {
            int value = read12(offset, bitOffset);
            if (value > 2047)
            {
                value -= 4096;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read13Signed(int offset, int bitOffset)
        {
            int value = read13(offset, bitOffset);
            if (value > 4095)
            {
                value -= 8192;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read14Signed(int offset, int bitOffset)
        {
            int value = read14(offset, bitOffset);
            if (value > 8191)
            {
                value -= 16384;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read15Signed(int offset, int bitOffset)
        {
            int value = read15(offset, bitOffset);
            if (value > 16383)
            {
                value -= 32768;
            }
            return value;
        }

        /// <summary>
        /// The holder gets offset + 2, the start of the next field, before the read, so it is set
        /// even if the read throws. Every offsetPlus read adds its own byte width the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read16(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 2);
            return read16(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read16Signed(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 2);
            return read16Signed(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read17Signed(int offset, int bitOffset)
        {
            // Example: a raw 131071 gives -1.
            int value = read17(offset, bitOffset);
            if (value > 65535)
            {
                value -= 131072;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read18Signed(int offset, int bitOffset)
        {
            int value = read18(offset, bitOffset);
            if (value > 131071)
            {
                value -= 262144;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read19Signed(int offset, int bitOffset)
        {
            int value = read19(offset, bitOffset);
            if (value > 262143)
            {
                value -= 524288;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read2(int offset, int bitOffset)
        {
            return Binary.fromBytes2(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read20Signed(int offset, int bitOffset)
        {
            int value = read20(offset, bitOffset);
            if (value > 524287)
            {
                value -= 1048576;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read21Signed(int offset, int bitOffset)
        {
            int value = read21(offset, bitOffset);
            if (value > 1048575)
            {
                value -= 2097152;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read22Signed(int offset, int bitOffset)
        {
            // Example: a raw 4194303 gives -1, and a raw 2097152 gives -2097152.
            int value = read22(offset, bitOffset);
            if (value > 2097151)
            {
                value -= 4194304;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read23(int offset, int bitOffset)
        {
            return Binary.fromBytes23(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read23Signed(int offset, int bitOffset)
        {
            // Example: a raw 8388607 gives -1.
            int value = read23(offset, bitOffset);
            if (value > 4194303)
            {
                value -= 8388608;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read24(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 3);
            return read24(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read24Signed(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 3);
            return read24Signed(offset);
        }

        /// <summary>
        /// Two bits span -2..1: a raw 2 gives -2, and a raw 3 gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read2Signed(int offset, int bitOffset)
        {
            int value = read2(offset, bitOffset);
            if (value > 1)
            {
                value -= 4;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read3(int offset, int bitOffset)
        {
            return Binary.fromBytes3(getData(), getIndex() + offset, bitOffset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read32(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 4);
            return read32(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read32Signed(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 4);
            return read32Signed(offset);
        }

        /// <summary>
        /// Three bits span -4..3: a raw 4 gives -4, and a raw 7 gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read3Signed(int offset, int bitOffset)
        {
            int value = read3(offset, bitOffset);
            if (value > 3)
            {
                value -= 8;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read40(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 5);
            return read40(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read40Signed(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 5);
            return read40Signed(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read48(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 6);
            return read48(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read48Signed(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 6);
            return read48Signed(offset);
        }

        /// <summary>
        /// Four bits span -8..7: a raw 8 gives -8, and a raw 15 gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read4Signed(int offset, int bitOffset)
        {
            int value = read4(offset, bitOffset);
            if (value > 7)
            {
                value -= 16;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read56(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 7);
            return read56(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read56Signed(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 7);
            return read56Signed(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read5Signed(int offset, int bitOffset)
        {
            // Example: a raw 31 gives -1, and a raw 16 gives -16.
            int value = read5(offset, bitOffset);
            if (value > 15)
            {
                value -= 32;
            }
            return value;
        }

        /// <summary>
        /// The 64-bit forms add 8, one step for each byte read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read64(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 8);
            return read64(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read64Signed(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 8);
            return read64Signed(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read6Signed(int offset, int bitOffset)
        {
            // Example: a raw 63 gives -1.
            int value = read6(offset, bitOffset);
            if (value > 31)
            {
                value -= 64;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read7Signed(int offset, int bitOffset)
        {
            // Example: a raw 127 gives -1, and a raw 64 gives -64.
            int value = read7(offset, bitOffset);
            if (value > 63)
            {
                value -= 128;
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read8(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 1);
            return read8(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read8Signed(int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 1);
            return read8Signed(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read9Signed(int offset, int bitOffset)
        {
            // Example: a raw 511 gives -1, and a raw 256 gives -256.
            int value = read9(offset, bitOffset);
            if (value > 255)
            {
                value -= 512;
            }
            return value;
        }

        /// <summary>
        /// Decodes length bytes that start offset bytes into the view, using the UTF-8 instance of
        /// the Encoding class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string readUtf8String(int offset, int length)
        {
            return Encoding.getUTF8().getString(getData(), getIndex() + offset, length);
        }

        /// <summary>
        /// Decodes from offset to the end of the view: a 10-byte view with offset 4 decodes 6
        /// bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string readUtf8String(int offset)
        {
            return Encoding.getUTF8().getString(getData(), getIndex() + offset, getLength() - offset);
        }

        /// <summary>
        /// Compares the same range as sequenceEquals through
        /// BitAssistant.sequencesAreEqualConstantTime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool sequenceEqualsConstantTime(DataBuffer buffer)
        {
            return BitAssistant.sequencesAreEqualConstantTime(getData(), getIndex(), buffer.getData(), buffer.getIndex(), getLength());
        }

        /// <summary>
        /// Fills from offset to the end of the view: a 10-byte view with offset 6 gets 4 bytes set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void set(byte value, int offset)
        {
            BitAssistant.set(getData(), getIndex() + offset, getLength() - offset, (sbyte)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string toJson()
        {
            return toJson(this);
        }

        /// <summary>
        /// The bit comes back through a BooleanHolder rather than an IntegerHolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead1(int offset, int bitOffset, BooleanHolder value)
        {
            return Binary.tryFromBytes1(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead10(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes10(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead11(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes11(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead12(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes12(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead13(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes13(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead14(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes14(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead15(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes15(getData(), getIndex() + offset, bitOffset, value);
        }

        /// <summary>
        /// The byte-wide try reads pass the byte-order flag: 16, 24, 40, 48, 56 and 64 bits, plus
        /// 32 above. The bit-width try reads pass bitOffset instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead16(int offset, IntegerHolder value)
        {
            return Binary.tryFromBytes16(getData(), getIndex() + offset, getLittleEndian(), value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead17(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes17(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead18(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes18(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead19(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes19(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead2(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes2(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead20(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes20(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead21(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes21(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead22(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes22(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead23(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes23(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead24(int offset, IntegerHolder value)
        {
            return Binary.tryFromBytes24(getData(), getIndex() + offset, getLittleEndian(), value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead3(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes3(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead4(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes4(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead40(int offset, LongHolder value)
        {
            return Binary.tryFromBytes40(getData(), getIndex() + offset, getLittleEndian(), value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead48(int offset, LongHolder value)
        {
            return Binary.tryFromBytes48(getData(), getIndex() + offset, getLittleEndian(), value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead5(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes5(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead56(int offset, LongHolder value)
        {
            return Binary.tryFromBytes56(getData(), getIndex() + offset, getLittleEndian(), value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead6(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes6(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead64(int offset, LongHolder value)
        {
            return Binary.tryFromBytes64(getData(), getIndex() + offset, getLittleEndian(), value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead7(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes7(getData(), getIndex() + offset, bitOffset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead8(int offset, IntegerHolder value)
        {
            // A single byte needs neither a byte order nor a bit offset.
            return Binary.tryFromBytes8(getData(), getIndex() + offset, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool tryRead9(int offset, int bitOffset, IntegerHolder value)
        {
            return Binary.tryFromBytes9(getData(), getIndex() + offset, bitOffset, value);
        }

        /// <summary>
        /// Wraps from index to the end of the array, big-endian.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBuffer wrap(byte[] data, int index)
        {
            return wrap(data, index, -1, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataBuffer wrap(byte[] data, int index, bool littleEndian)
        {
            return wrap(data, index, -1, littleEndian);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write1(bool value, int offset, int bitOffset)
        {
            return Binary.toBytes1(value, bitOffset, getData(), getIndex() + offset) != null;
        }

        /// <summary>
        /// The bit-width writes from 9 to 23 bits pass the byte-order flag to Binary, while write1
        /// to write7 pass only bitOffset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write10(int value, int offset, int bitOffset)
        {
            return Binary.toBytes10(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write11(int value, int offset, int bitOffset)
        {
            return Binary.toBytes11(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write12(int value, int offset, int bitOffset)
        {
            return Binary.toBytes12(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write13(int value, int offset, int bitOffset)
        {
            return Binary.toBytes13(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write14(int value, int offset, int bitOffset)
        {
            return Binary.toBytes14(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write15(int value, int offset, int bitOffset)
        {
            return Binary.toBytes15(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        /// <summary>
        /// The holder gets offset + 2 before the write, so it is set even when the write fails. The
        /// other offsetPlus writes add their own byte width.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write16(int value, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 2);
            return write16(value, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write17(int value, int offset, int bitOffset)
        {
            return Binary.toBytes17(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write18(int value, int offset, int bitOffset)
        {
            return Binary.toBytes18(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write19(int value, int offset, int bitOffset)
        {
            return Binary.toBytes19(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write2(int value, int offset, int bitOffset)
        {
            return Binary.toBytes2(value, bitOffset, getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write20(int value, int offset, int bitOffset)
        {
            return Binary.toBytes20(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write21(int value, int offset, int bitOffset)
        {
            return Binary.toBytes21(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write22(int value, int offset, int bitOffset)
        {
            return Binary.toBytes22(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write23(int value, int offset, int bitOffset)
        {
            return Binary.toBytes23(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write24(int value, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 3);
            return write24(value, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write3(int value, int offset, int bitOffset)
        {
            return Binary.toBytes3(value, bitOffset, getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write32(long value, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 4);
            return write32(value, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write4(int value, int offset, int bitOffset)
        {
            return Binary.toBytes4(value, bitOffset, getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write40(long value, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 5);
            return write40(value, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write48(long value, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 6);
            return write48(value, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write5(int value, int offset, int bitOffset)
        {
            return Binary.toBytes5(value, bitOffset, getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write56(long value, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 7);
            return write56(value, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write6(int value, int offset, int bitOffset)
        {
            return Binary.toBytes6(value, bitOffset, getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write64(long value, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 8);
            return write64(value, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write7(int value, int offset, int bitOffset)
        {
            return Binary.toBytes7(value, bitOffset, getData(), getIndex() + offset) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write8(int value, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 1);
            return write8(value, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool write9(int value, int offset, int bitOffset)
        {
            return Binary.toBytes9(value, bitOffset, getLittleEndian(), getData(), getIndex() + offset) != null;
        }

        /// <summary>
        /// Writes the whole source array at offset, subject to the same length check against the
        /// view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeBytes(byte[] bytes, int offset)
        {
            writeBytes(bytes, 0, bytes.Length, offset);
        }

        /// <summary>
        /// Writes from bytesIndex to the end of the source: a 10-byte source with bytesIndex 4
        /// writes 6 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeBytes(byte[] bytes, int bytesIndex, int offset)
        {
            writeBytes(bytes, bytesIndex, bytes.Length - bytesIndex, offset);
        }

        /// <summary>
        /// The holder gets offset plus bytesLength before the checked write, so it is set even when
        /// the bounds check throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeBytes(byte[] bytes, int bytesIndex, int bytesLength, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + bytesLength);
            writeBytes(bytes, bytesIndex, bytesLength, offset);
        }

        /// <summary>
        /// Writes the whole source array at the start of the view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeBytes(byte[] bytes)
        {
            writeBytes(bytes, 0, bytes.Length, 0);
        }

        /// <summary>
        /// Example: byte 0xFF xor value 0x0F stores 0xF0. Applying the same value a second time
        /// restores the original byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool xor(int value, int offset)
        {
            return write8(read8(offset) ^ value, offset);
        }

        /// <summary>
        /// Factory that fromJson passes to the serializer. Each call returns a new buffer from the
        /// constructor that ignores its argument, with no data until the property reader sets it.
        /// </summary>
        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/DataBuffer;>;")]
        [EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.DataBuffer;")]
        internal sealed class DataBufferCreator : java.lang.Object, IFunction0
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal DataBufferCreator()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DataBuffer invoke()
            {
                return new DataBuffer(null);
            }

            /// <summary>
            /// Untyped interface form that forwards to the typed invoke.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            [Modifiers(Modifiers.Bridge | Modifiers.Synthetic)]
            object IFunction0.invoke()
            {
                return this.invoke();
            }
        }

        /// <summary>
        /// Applies one JSON property per call. data is base64-decoded into the inner array; index,
        /// length and littleEndian are parsed and set through the setters; any other name, and a
        /// null name, is ignored.
        /// </summary>
        [EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.DataBuffer;")]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/DataBuffer;Ljava/lang/String;Ljava/lang/String;>;")]
        [SpecialName]
        internal sealed class DataBufferPropertyReader : java.lang.Object, IAction3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal DataBufferPropertyReader()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void invoke(DataBuffer dataBuffer, string name, string valueJson)
            {
                if (name != null)
                {
                    if (!name.Equals("data"))
                    {
                        if (name.Equals("index"))
                        {
                            dataBuffer.setIndex(JsonSerializer.deserializeInteger(valueJson).getValue());
                        }
                        else
                        {
                            if (name.Equals("length"))
                            {
                                dataBuffer.setLength(JsonSerializer.deserializeInteger(valueJson).getValue());
                            }
                            else
                            {
                                if (name.Equals("littleEndian"))
                                {
                                    dataBuffer.setLittleEndian(JsonSerializer.deserializeBoolean(valueJson).getValue());
                                }
                            }
                        }
                    }
                    else
                    {
                        // The decoded array replaces the null array that DataBufferCreator left,
                        // which is what makes getData usable on a buffer read from JSON.
                        dataBuffer.setInnerData(Base64.decode(valueJson));
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [Modifiers(Modifiers.Bridge | Modifiers.Synthetic)]
            void IAction3.invoke(object obj1, object obj2, object obj3)
            {
                this.invoke((DataBuffer)obj1, (string)obj2, (string)obj3);
            }
        }

        /// <summary>
        /// Wraps fromJson as a one-argument function so deserializeObjectArray can call it once for
        /// each element.
        /// </summary>
        [Implements(new string[]
        {
            "fm.mitavik.IFunctionDelegate1"
        })]
        [EnclosingMethod(null, "fromJsonArray", "(Ljava.lang.String;)[Lfm.mitavik.DataBuffer;")]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Ljava/lang/String;Lfm/mitavik/DataBuffer;>;")]
        [SpecialName]
        internal sealed class FromJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal FromJsonFunction()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DataBuffer invoke(string dataBufferJson)
            {
                return DataBuffer.fromJson(dataBufferJson);
            }

            
            // Returns a fixed identifier string for this delegate.
            public string getId()
            {
                return "fm.mitavik.DataBuffer.fromJson";
            }

            // Untyped form that casts its argument to string and forwards to the typed invoke.
            [MethodImpl(MethodImplOptions.NoInlining)]
            [Modifiers(Modifiers.Bridge | Modifiers.Synthetic)]
            public object invoke(object obj)
            {
                return this.invoke((string)obj);
            }
        }

        /// <summary>
        /// Captures a buffer at construction and writes four properties from that captured buffer,
        /// not from the invoke argument.
        /// </summary>
        [EnclosingMethod(null, "toJson", "(Lfm.mitavik.DataBuffer;)Ljava.lang.String;")]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/DataBuffer;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
        [SpecialName]
        internal sealed class DataBufferPropertyWriter : java.lang.Object, IAction2
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal DataBuffer dataBuffer;
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal DataBufferPropertyWriter(DataBuffer db)
            {
                this.dataBuffer = db;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [Signature("(Lfm/mitavik/DataBuffer;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
            public void invoke(DataBuffer obj, java.util.HashMap jsonObject)
            {
                // The data comes from toArray and holds only the window, which is why index is
                // written as 0 and length as the array's length. Example: a view with index 4 and
                // length 6 serializes 6 bytes with index 0, so fromJson rebuilds a compact buffer
                // with no headroom.
                byte[] bytes = this.dataBuffer.toArray();
                HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "data", Base64.encode(bytes));
                HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "index", JsonSerializer.serializeInteger(new NullableInteger(0)));
                HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "length", JsonSerializer.serializeInteger(new NullableInteger(bytes.Length)));
                // The byte-order flag is written as well, so it survives a round trip through
                // fromJson.
                HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "littleEndian", JsonSerializer.serializeBoolean(new NullableBoolean(this.dataBuffer.getLittleEndian())));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [Modifiers(Modifiers.Bridge | Modifiers.Synthetic)]
            void IAction2.invoke(object obj1, object obj2)
            {
                this.invoke((DataBuffer)obj1, (java.util.HashMap)obj2);
            }
        }

        /// <summary>
        /// Wraps the static toJson so serializeObjectArray can call it once for each element.
        /// </summary>
        [Implements(new string[]
        {
            "fm.mitavik.IFunctionDelegate1"
        })]
        [EnclosingMethod(null, "toJsonArray", "([Lfm.mitavik.DataBuffer;)Ljava.lang.String;")]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Lfm/mitavik/DataBuffer;Ljava/lang/String;>;")]
        [SpecialName]
        internal sealed class ToJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal ToJsonFunction()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string invoke(DataBuffer dataBuffer)
            {
                return DataBuffer.toJson(dataBuffer);
            }

            
            public string getId()
            {
                return "fm.mitavik.DataBuffer.toJson";
            }

            // Untyped form that casts its argument to DataBuffer and forwards to the typed invoke.
            [MethodImpl(MethodImplOptions.NoInlining)]
            [Modifiers(Modifiers.Bridge | Modifiers.Synthetic)]
            public object invoke(object obj)
            {
                return this.invoke((DataBuffer)obj);
            }
        }
    }
}
