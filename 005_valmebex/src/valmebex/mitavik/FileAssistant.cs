/*
 * Reads and writes fixed-width integers from 8 to 64 bits, and length-prefixed byte blocks, on a
 * wrapped FileStream in either byte order. Each multi-byte read goes through getValue, which fills
 * a zero-padded buffer and fails on a short read, then hands the buffer to Binary for decoding.
 * Each write encodes with Binary and goes either to the stream's current position or, through the
 * To variants, to a given location. Byte order is shared state that every call reads, so it must
 * be set before the values it affects are read or written. The static readAllBytes stands apart
 * and loads a whole file by its path.
 */
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    public class FileAssistant : java.lang.Object
    {
        
        /// <summary>
        /// The stream that all reads and writes go to, set once in the constructor.
        /// </summary>
        private FileStream __file;
        
        /// <summary>
        /// Byte order used by every multi-byte encode and decode. It starts false, which selects
        /// the big-endian placement in getValue.
        /// </summary>
        private bool _littleEndian;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileAssistant(FileStream @file) : base()
        {
            this.__file = @file;
        }
        
        /// <summary>
        /// Takes effect from the next read or write. Bytes already in the file keep the order they
        /// were written in.
        /// </summary>
        public virtual void setLittleEndian(bool value)
        {
            this._littleEndian = value;
        }
        
        public virtual bool getLittleEndian()
        {
            return this._littleEndian;
        }

        public virtual FileStream getFile()
        {
            return this.__file;
        }
        
        /// <summary>
        /// Returns a buffer of length bytes in which count bytes come from the file and the rest
        /// are zero. A value narrower than the buffer is zero-extended in the current byte order,
        /// and the position of the read bytes depends on that order. Every fixed-width read here
        /// passes equal length and count, so no padding occurs for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] getValue(int length, int count)
        {
            byte[] bytes = new byte[length];
            int index = 0;
            while (true)
            {
                if (index >= length)
                {
                    break;
                }
                bytes[index] = 0;
                index++;
            }
            int bytesRead;
            // Little-endian puts the low byte first, so the read bytes land at the start and the
            // padding at the end. Big-endian places them at the end behind leading zeros: with
            // length 4 and count 3, the bytes fill slots 1 to 3 and slot 0 stays 0.
            if (this.getLittleEndian())
            {
                bytesRead = this.getFile().read(bytes, 0, count);
            }
            else
            {
                bytesRead = this.getFile().read(bytes, length - count, count);
            }
            // A short read means the end of the file was reached. The checked Exception is
            // wrapped, so callers receive an unchecked RuntimeException.
            if (bytesRead != count)
            {
                java.lang.Exception ex = new java.lang.Exception("Cannot read value beyond end of File.");
                throw new java.lang.RuntimeException(ex);
            }
            return bytes;
        }
        
        /// <summary>
        /// Reads count bytes into a four-byte buffer, so a narrower value comes back zero-extended
        /// to 32 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] getValue32(int count)
        {
            return this.getValue(4, count);
        }
        
        /// <summary>
        /// Reads count bytes into an eight-byte buffer, zero-extended in the current order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] getValue64(int count)
        {
            return this.getValue(8, count);
        }
        
        /// <summary>
        /// Reads exactly two bytes, throwing at end of file, and decodes them in the current byte
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read16()
        {
            return Binary.fromBytes16(this.getValue(2, 2), 0, this.getLittleEndian());
        }
        
        /// <summary>
        /// Unlike the fixed-width reads, a short read does not throw here. The result is trimmed to
        /// the bytes actually read, so at end of file it may be shorter than length, or empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] read(int length)
        {
            byte[] bytes = new byte[length];
            int bytesRead = this.getFile().read(bytes, 0, length);
            if (bytesRead != length)
            {
                bytes = BitAssistant.subArray(bytes, 0, bytesRead);
            }
            return bytes;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read24()
        {
            return Binary.fromBytes24(this.getValue(3, 3), 0, this.getLittleEndian());
        }
        
        /// <summary>
        /// Reads four bytes and decodes them into a long. readOpaque32 later narrows this value to
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read32()
        {
            return Binary.fromBytes32(this.getValue(4, 4), 0, this.getLittleEndian());
        }
        
        /// <summary>
        /// Unlike the wider reads, the count returned by read is not checked. At end of file, the
        /// freshly allocated array's 0 is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int read8()
        {
            byte[] array = new byte[1];
            this.getFile().read(array, 0, 1);
            // Unsigned, as the wider reads are, so 0xFF comes back as 255.
            return array[0];
        }
        
        /// <summary>
        /// Writes at the stream's current position. Every non-To write in this class ends up here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write(byte[] value, int offset, int length)
        {
            this.getFile().write(value, offset, length);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write(byte[] value)
        {
            this.write(value, 0, ArrayExtensions.getLength(value));
        }
        
        /// <summary>
        /// Writes the whole array at the given location through the stream's writeTo, instead of at
        /// the current position that write uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeTo(int location, byte[] value)
        {
            this.getFile().writeTo(location, value, 0, ArrayExtensions.getLength(value));
        }
        
        /// <summary>
        /// Encodes the value with Binary in the current byte order and writes it at the current
        /// position. The matching To method writes the same bytes at a given location.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write16(int value)
        {
            this.write(Binary.toBytes16(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write16To(int location, int value)
        {
            this.writeTo(location, Binary.toBytes16(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write24(int value)
        {
            this.write(Binary.toBytes24(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write24To(int location, int value)
        {
            this.writeTo(location, Binary.toBytes24(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write32(long value)
        {
            this.write(Binary.toBytes32(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write32To(int location, long value)
        {
            this.writeTo(location, Binary.toBytes32(value, this.getLittleEndian()));
        }
        
        /// <summary>
        /// The 40- to 56-bit writes take a long. Their output width is set by the Binary encoder
        /// they call and is not checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write40(long value)
        {
            this.write(Binary.toBytes40(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write40To(int location, long value)
        {
            this.writeTo(location, Binary.toBytes40(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write48(long value)
        {
            this.write(Binary.toBytes48(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write48To(int location, long value)
        {
            this.writeTo(location, Binary.toBytes48(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write56(long value)
        {
            this.write(Binary.toBytes56(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write56To(int location, long value)
        {
            this.writeTo(location, Binary.toBytes56(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write64(long value)
        {
            this.write(Binary.toBytes64(value, this.getLittleEndian()));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write64To(int location, long value)
        {
            this.writeTo(location, Binary.toBytes64(value, this.getLittleEndian()));
        }
        
        /// <summary>
        /// The cast keeps only the low eight bits, so 300 is written as 44. Byte order plays no
        /// part for a single byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write8(int value)
        {
            this.write(new byte[]{(byte)value});
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void write8To(int location, int value)
        {
            this.writeTo(location, new byte[]{(byte)value});
        }
        
        /// <summary>
        /// Reads five bytes and decodes them into a long. Like the other fixed-width reads, it
        /// throws at end of file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read40()
        {
            return Binary.fromBytes40(this.getValue(5, 5), 0, this.getLittleEndian());
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read48()
        {
            return Binary.fromBytes48(this.getValue(6, 6), 0, this.getLittleEndian());
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read56()
        {
            return Binary.fromBytes56(this.getValue(7, 7), 0, this.getLittleEndian());
        }
        
        /// <summary>
        /// Goes through getValue64 with a count of 8, so the buffer is filled completely and no
        /// padding applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read64()
        {
            return Binary.fromBytes64(this.getValue64(8), 0, this.getLittleEndian());
        }
        
        /// <summary>
        /// Opens the file read-only, sizes a buffer from the stream length and fills it with a
        /// single read call. Errors are logged, not thrown. If opening fails, the result is null.
        /// If the read fails after allocation, the buffer is returned as it was allocated. The
        /// stream is closed in every case, and a failed close is logged as well.
        /// </summary>
        public static byte[] readAllBytes(string path)
        {
            byte[] bytes = null;
            FileStream fileStream = new FileStream(path);
            try
            {
                fileStream.open(FileStreamAccess.Read);
                // The stream length is narrowed to int so it can size the array.
                bytes = new byte[(int)fileStream.getLength()];
                fileStream.read(bytes, 0, ArrayExtensions.getLength(bytes));
            }
            catch (java.lang.Exception ex)
            {
                Log.error("Could not read file: " + path, ex);
            }
            finally
            {
                try
                {
                    fileStream.close();
                }
                catch (java.lang.Exception ex)
                {
                    Log.error("Could not close file: " + path, ex);
                }
            }
            return bytes;
        }
        
        /// <summary>
        /// Reads a 16-bit length prefix, then that many bytes through read. A truncated payload
        /// therefore comes back shorter instead of throwing, while a truncated prefix throws. A
        /// negative length yields null. This is the reverse of writeOpaque16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] readOpaque16()
        {
            int length = this.read16();
            if (length < 0)
            {
                return null;
            }
            return this.read(length);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] readOpaque24()
        {
            // Same layout as readOpaque16, but with a three-byte length prefix.
            int length = this.read24();
            if (length < 0)
            {
                return null;
            }
            return this.read(length);
        }
        
        /// <summary>
        /// The decoded length is cast to int. A value above int's range wraps on the cast, and if
        /// it turns negative, null is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] readOpaque32()
        {
            int length = (int)this.read32();
            if (length < 0)
            {
                return null;
            }
            return this.read(length);
        }
        
        /// <summary>
        /// A one-byte prefix limits the block to at most 255 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] readOpaque8()
        {
            int length = this.read8();
            if (length < 0)
            {
                return null;
            }
            return this.read(length);
        }
        
        /// <summary>
        /// Writes the array length as a 16-bit prefix and then the bytes, both at the current
        /// position, in the layout that readOpaque16 reads back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque16(byte[] value)
        {
            this.write16(ArrayExtensions.getLength(value));
            this.write(value);
        }
        
        /// <summary>
        /// The prefix goes at location and the payload directly after it, at location plus the
        /// prefix width of 2. For a five-byte array at location 10, the prefix fills bytes 10 to 11
        /// and the payload fills bytes 12 to 16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque16To(int location, byte[] value)
        {
            this.write16To(location, ArrayExtensions.getLength(value));
            this.writeTo(location + 2, value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque24(byte[] value)
        {
            this.write24(ArrayExtensions.getLength(value));
            this.write(value);
        }
        
        /// <summary>
        /// The payload starts at location + 3, just past the three-byte prefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque24To(int location, byte[] value)
        {
            this.write24To(location, ArrayExtensions.getLength(value));
            this.writeTo(location + 3, value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque32(byte[] value)
        {
            this.write32(ArrayExtensions.getLength(value));
            this.write(value);
        }
        
        /// <summary>
        /// The payload starts at location + 4, just past the four-byte prefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque32To(int location, byte[] value)
        {
            this.write32To(location, ArrayExtensions.getLength(value));
            this.writeTo(location + 4, value);
        }
        
        /// <summary>
        /// Widths of 40 bits and above have no matching readOpaque method in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque40(byte[] value)
        {
            this.write40(ArrayExtensions.getLength(value));
            this.write(value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque40To(int location, byte[] value)
        {
            this.write40To(location, ArrayExtensions.getLength(value));
            this.writeTo(location + 5, value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque48(byte[] value)
        {
            this.write48(ArrayExtensions.getLength(value));
            this.write(value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque48To(int location, byte[] value)
        {
            this.write48To(location, ArrayExtensions.getLength(value));
            this.writeTo(location + 6, value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque56(byte[] value)
        {
            this.write56(ArrayExtensions.getLength(value));
            this.write(value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque56To(int location, byte[] value)
        {
            this.write56To(location, ArrayExtensions.getLength(value));
            this.writeTo(location + 7, value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque64(byte[] value)
        {
            this.write64(ArrayExtensions.getLength(value));
            this.write(value);
        }
        
        /// <summary>
        /// The payload starts at location + 8, just past the eight-byte prefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque64To(int location, byte[] value)
        {
            this.write64To(location, ArrayExtensions.getLength(value));
            this.writeTo(location + 8, value);
        }
        
        /// <summary>
        /// The length passes through write8's cast. A 256-byte array therefore gets a prefix of 0,
        /// and only arrays of up to 255 bytes get a prefix equal to their length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque8(byte[] value)
        {
            this.write8(ArrayExtensions.getLength(value));
            this.write(value);
        }
        
        /// <summary>
        /// The payload follows the one-byte prefix, at location + 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeOpaque8To(int location, byte[] value)
        {
            this.write8To(location, ArrayExtensions.getLength(value));
            this.writeTo(location + 1, value);
        }
    }
}
