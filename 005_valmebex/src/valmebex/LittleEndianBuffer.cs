/*
 * Encodes and decodes integers 1 to 8 bytes wide, and byte arrays that carry a length prefix, over
 * three kinds of target: a growable ByteCollection, a fixed byte array and byte streams. Each
 * multi-byte conversion goes through a Binary method called with the flag true, while the 8-bit
 * cases handle their single byte themselves. Collection readers and array readers and writers that
 * take an IntegerHolder store in it the offset just past what they handled. The opaque methods
 * chain these: the prefix step moves the holder, and the payload starts where the holder points.
 * Overloads without a holder pass a fresh one that is then dropped, and stream methods take no
 * offset because the stream keeps its own position.
 */
using java.lang;

namespace valmebex
{
    /// <summary>
    /// Has no fields and every member is static, so the empty constructor builds an object with
    /// nothing to set up.
    /// </summary>
    public class LittleEndianBuffer : Object
    {
        public LittleEndianBuffer()
        {
        }

        public static byte[] readBuffer(int length, ByteCollection buffer, int offset)
        {
            return buffer.getRange(offset, length);
        }

        /// <summary>
        /// Stores offset + length in offsetPlus before copying, so a caller reading fields one
        /// after another takes the next start from offsetPlus.getValue(); offset 4 and length 10
        /// store 14.
        /// </summary>
        public static byte[] readBuffer(int length, ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + length);
            return buffer.getRange(offset, length);
        }

        /// <summary>
        /// Passes a throwaway IntegerHolder, so the caller gets only the value; every short
        /// overload below follows this pattern.
        /// </summary>
        public static int readBuffer16(ByteCollection buffer, int offset)
        {
            return readBuffer16(buffer, offset, new IntegerHolder(0));
        }

        /// <summary>
        /// Sets offsetPlus to offset + 2, so offset 6 yields 8, and then decodes the two bytes
        /// through fromBuffer16.
        /// </summary>
        public static int readBuffer16(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 2);
            return fromBuffer16(buffer, offset);
        }

        /// <summary>
        /// Binary here reads from a byte array at index 0, so the two bytes at offset and offset +
        /// 1 are first copied from the collection into slots 0 and 1 of a zero-filled 4-byte
        /// scratch array.
        /// </summary>
        public static int fromBuffer16(ByteCollection buffer, int offset)
        {
            return Binary.fromBytes16(getValue32FromBuffer(buffer, offset, 2), 0, true);
        }

        public static int readBuffer24(ByteCollection buffer, int offset)
        {
            return readBuffer24(buffer, offset, new IntegerHolder(0));
        }

        public static int readBuffer24(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 3);
            return fromBuffer24(buffer, offset);
        }

        /// <summary>
        /// Same as fromBuffer16 but copies three bytes, so the scratch array is {b0, b1, b2, 0}
        /// when Binary.fromBytes24 reads it.
        /// </summary>
        public static int fromBuffer24(ByteCollection buffer, int offset)
        {
            return Binary.fromBytes24(getValue32FromBuffer(buffer, offset, 3), 0, true);
        }

        public static long readBuffer32(ByteCollection buffer, int offset)
        {
            return readBuffer32(buffer, offset, new IntegerHolder(0));
        }

        public static long readBuffer32(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 4);
            return fromBuffer32(buffer, offset);
        }

        /// <summary>
        /// From 32 bits up the scratch array is 8 bytes long; four bytes are copied here and slots
        /// 4 to 7 stay zero.
        /// </summary>
        public static long fromBuffer32(ByteCollection buffer, int offset)
        {
            return Binary.fromBytes32(getValue64FromBuffer(buffer, offset, 4), 0, true);
        }

        public static long readBuffer40(ByteCollection buffer, int offset)
        {
            return readBuffer40(buffer, offset, new IntegerHolder(0));
        }

        public static long readBuffer40(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 5);
            return fromBuffer40(buffer, offset);
        }

        public static long fromBuffer40(ByteCollection buffer, int offset)
        {
            // Copies five bytes into the 8-byte scratch array; the 48- and 56-bit readers do the
            // same with six and seven bytes.
            return Binary.fromBytes40(getValue64FromBuffer(buffer, offset, 5), 0, true);
        }

        public static long readBuffer48(ByteCollection buffer, int offset)
        {
            return readBuffer48(buffer, offset, new IntegerHolder(0));
        }

        public static long readBuffer48(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 6);
            return fromBuffer48(buffer, offset);
        }

        public static long fromBuffer48(ByteCollection buffer, int offset)
        {
            return Binary.fromBytes48(getValue64FromBuffer(buffer, offset, 6), 0, true);
        }

        public static long readBuffer56(ByteCollection buffer, int offset)
        {
            return readBuffer56(buffer, offset, new IntegerHolder(0));
        }

        public static long readBuffer56(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 7);
            return fromBuffer56(buffer, offset);
        }

        public static long fromBuffer56(ByteCollection buffer, int offset)
        {
            return Binary.fromBytes56(getValue64FromBuffer(buffer, offset, 7), 0, true);
        }

        public static long readBuffer64(ByteCollection buffer, int offset)
        {
            return readBuffer64(buffer, offset, new IntegerHolder(0));
        }

        public static long readBuffer64(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 8);
            return fromBuffer64(buffer, offset);
        }

        public static long fromBuffer64(ByteCollection buffer, int offset)
        {
            // All eight scratch slots are filled here, so no zero padding is left.
            return Binary.fromBytes64(getValue64FromBuffer(buffer, offset, 8), 0, true);
        }

        public static int readBuffer8(ByteCollection buffer, int offset)
        {
            return readBuffer8(buffer, offset, new IntegerHolder(0));
        }

        public static int readBuffer8(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            // Moves the holder on by exactly one; the value itself comes from fromBuffer8.
            offsetPlus.setValue(offset + 1);
            return fromBuffer8(buffer, offset);
        }

        /// <summary>
        /// The byte cast keeps the value unsigned, so the result lies in 0..255. For example, byte
        /// 0xFF yields 255, not -1.
        /// </summary>
        public static int fromBuffer8(ByteCollection buffer, int offset)
        {
            return (byte)buffer.get(offset);
        }

        public static byte[] readBufferOpaque16(ByteCollection buffer, int offset)
        {
            return readBufferOpaque16(buffer, offset, new IntegerHolder(0));
        }

        /// <summary>
        /// Reads a 16-bit length prefix and then that many bytes right after it. With offset 10 and
        /// a prefix value of 5, readBuffer16 leaves offsetPlus at 12, the payload is bytes 12 to
        /// 16, and offsetPlus ends at 17.
        /// </summary>
        public static byte[] readBufferOpaque16(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            int length = readBuffer16(buffer, offset, offsetPlus);
            // Starts from the holder's value, not from offset, and passes the same holder so it is
            // overwritten with the end of the payload.
            return readBuffer(length, buffer, offsetPlus.getValue(), offsetPlus);
        }

        public static byte[] readBufferOpaque24(ByteCollection buffer, int offset)
        {
            return readBufferOpaque24(buffer, offset, new IntegerHolder(0));
        }

        /// <summary>
        /// Same chain as readBufferOpaque16 with a 3-byte prefix, so for offset 0 the payload
        /// starts at 3.
        /// </summary>
        public static byte[] readBufferOpaque24(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            int length = readBuffer24(buffer, offset, offsetPlus);
            return readBuffer(length, buffer, offsetPlus.getValue(), offsetPlus);
        }

        public static byte[] readBufferOpaque32(ByteCollection buffer, int offset)
        {
            return readBufferOpaque32(buffer, offset, new IntegerHolder(0));
        }

        public static byte[] readBufferOpaque32(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            long length = readBuffer32(buffer, offset, offsetPlus);
            // The prefix comes back as a long and is cast to int; a prefix above int.MaxValue
            // becomes negative in the cast and is handed to getRange as it is.
            return readBuffer((int)length, buffer, offsetPlus.getValue(), offsetPlus);
        }

        public static byte[] readBufferOpaque8(ByteCollection buffer, int offset)
        {
            return readBufferOpaque8(buffer, offset, new IntegerHolder(0));
        }

        /// <summary>
        /// With a 1-byte prefix the payload starts at offset + 1 and its length is the prefix byte,
        /// 0 to 255 after fromBuffer8's cast.
        /// </summary>
        public static byte[] readBufferOpaque8(ByteCollection buffer, int offset, IntegerHolder offsetPlus)
        {
            int length = readBuffer8(buffer, offset, offsetPlus);
            return readBuffer(length, buffer, offsetPlus.getValue(), offsetPlus);
        }

        /// <summary>
        /// BitAssistant.subArray takes offset before length, the reverse of this method's parameter
        /// order.
        /// </summary>
        public static byte[] readData(int length, byte[] data, int offset)
        {
            return BitAssistant.subArray(data, offset, length);
        }

        public static byte[] readData(int length, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            // offsetPlus becomes offset + length, so offset 0 and length 4 give 4.
            offsetPlus.setValue(offset + length);
            return BitAssistant.subArray(data, offset, length);
        }

        public static int readData16(byte[] data, int offset)
        {
            return readData16(data, offset, new IntegerHolder(0));
        }

        public static int readData16(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 2);
            return fromData16(data, offset);
        }

        /// <summary>
        /// Reads straight from the caller's array at offset with no scratch copy, unlike
        /// fromBuffer16; the fromData methods of every width do the same.
        /// </summary>
        public static int fromData16(byte[] data, int offset)
        {
            return Binary.fromBytes16(data, offset, true);
        }

        public static int readData24(byte[] data, int offset)
        {
            return readData24(data, offset, new IntegerHolder(0));
        }

        public static int readData24(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 3);
            return fromData24(data, offset);
        }

        public static int fromData24(byte[] data, int offset)
        {
            return Binary.fromBytes24(data, offset, true);
        }

        public static long readData32(byte[] data, int offset)
        {
            return readData32(data, offset, new IntegerHolder(0));
        }

        public static long readData32(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 4);
            return fromData32(data, offset);
        }

        public static long fromData32(byte[] data, int offset)
        {
            return Binary.fromBytes32(data, offset, true);
        }

        public static long readData40(byte[] data, int offset)
        {
            return readData40(data, offset, new IntegerHolder(0));
        }

        public static long readData40(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 5);
            return fromData40(data, offset);
        }

        public static long fromData40(byte[] data, int offset)
        {
            return Binary.fromBytes40(data, offset, true);
        }

        public static long readData48(byte[] data, int offset)
        {
            return readData48(data, offset, new IntegerHolder(0));
        }

        public static long readData48(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 6);
            return fromData48(data, offset);
        }

        public static long fromData48(byte[] data, int offset)
        {
            return Binary.fromBytes48(data, offset, true);
        }

        public static long readData56(byte[] data, int offset)
        {
            return readData56(data, offset, new IntegerHolder(0));
        }

        public static long readData56(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 7);
            return fromData56(data, offset);
        }

        public static long fromData56(byte[] data, int offset)
        {
            return Binary.fromBytes56(data, offset, true);
        }

        public static long readData64(byte[] data, int offset)
        {
            return readData64(data, offset, new IntegerHolder(0));
        }

        public static long readData64(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 8);
            return fromData64(data, offset);
        }

        public static long fromData64(byte[] data, int offset)
        {
            return Binary.fromBytes64(data, offset, true);
        }

        public static int readData8(byte[] data, int offset)
        {
            return readData8(data, offset, new IntegerHolder(0));
        }

        public static int readData8(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            offsetPlus.setValue(offset + 1);
            return fromData8(data, offset);
        }

        /// <summary>
        /// Unsigned like fromBuffer8, so byte 0x80 gives 128.
        /// </summary>
        public static int fromData8(byte[] data, int offset)
        {
            return data[offset];
        }

        public static byte[] readDataOpaque16(byte[] data, int offset)
        {
            return readDataOpaque16(data, offset, new IntegerHolder(0));
        }

        /// <summary>
        /// Same chain as readBufferOpaque16 on an array: readData16 leaves offsetPlus at offset +
        /// 2, where the payload begins, and readData then moves it to the end of the payload.
        /// </summary>
        public static byte[] readDataOpaque16(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            int length = readData16(data, offset, offsetPlus);
            return readData(length, data, offsetPlus.getValue(), offsetPlus);
        }

        public static byte[] readDataOpaque24(byte[] data, int offset)
        {
            return readDataOpaque24(data, offset, new IntegerHolder(0));
        }

        public static byte[] readDataOpaque24(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            int length = readData24(data, offset, offsetPlus);
            return readData(length, data, offsetPlus.getValue(), offsetPlus);
        }

        public static byte[] readDataOpaque32(byte[] data, int offset)
        {
            return readDataOpaque32(data, offset, new IntegerHolder(0));
        }

        public static byte[] readDataOpaque32(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            // Cast as in readBufferOpaque32: a prefix above int.MaxValue turns negative before it
            // reaches subArray.
            long length = readData32(data, offset, offsetPlus);
            return readData((int)length, data, offsetPlus.getValue(), offsetPlus);
        }

        public static byte[] readDataOpaque8(byte[] data, int offset)
        {
            return readDataOpaque8(data, offset, new IntegerHolder(0));
        }

        public static byte[] readDataOpaque8(byte[] data, int offset, IntegerHolder offsetPlus)
        {
            int length = readData8(data, offset, offsetPlus);
            return readData(length, data, offsetPlus.getValue(), offsetPlus);
        }

        /// <summary>
        /// Asks for length bytes in a single read call. If fewer come back, the array is cut to the
        /// count returned, so its length, not the length argument, tells how many bytes arrived;
        /// asking for 10 and getting 6 returns a 6-byte array.
        /// </summary>
        public static byte[] readStream(int length, ByteInputStream stream)
        {
            byte[] result = new byte[length];
            int read = stream.read(result, 0, length);
            if (read != length)
            {
                // Drops the zero-filled tail that the short read left unwritten.
                result = BitAssistant.subArray(result, 0, read);
            }
            return result;
        }

        /// <summary>
        /// A negative prefix value makes this return null without reading the payload; otherwise
        /// the payload comes from readStream, which may return fewer bytes than the prefix named.
        /// </summary>
        public static byte[] readStreamOpaque16(ByteInputStream stream)
        {
            int length = readStream16(stream);
            if (length < 0)
            {
                return null;
            }
            return readStream(length, stream);
        }

        public static byte[] readStreamOpaque24(ByteInputStream stream)
        {
            int length = readStream24(stream);
            if (length < 0)
            {
                return null;
            }
            return readStream(length, stream);
        }

        public static byte[] readStreamOpaque32(ByteInputStream stream)
        {
            // The prefix is read as a long and cast to int before the sign test, so a prefix
            // larger than int.MaxValue comes out negative and the method returns null.
            int length = (int)readStream32(stream);
            if (length < 0)
            {
                return null;
            }
            return readStream(length, stream);
        }

        public static byte[] readStreamOpaque8(ByteInputStream stream)
        {
            int length = readStream8(stream);
            if (length < 0)
            {
                return null;
            }
            return readStream(length, stream);
        }

        /// <summary>
        /// Reads two bytes into a zero-filled 4-byte array and decodes from index 0; a short read
        /// throws in getValueFromStream instead of returning a partial value.
        /// </summary>
        public static int fromStream16(ByteInputStream stream)
        {
            return Binary.fromBytes16(getValue32FromStream(stream, 2), 0, true);
        }

        public static int fromStream24(ByteInputStream stream)
        {
            return Binary.fromBytes24(getValue32FromStream(stream, 3), 0, true);
        }

        /// <summary>
        /// From 32 bits up the stream readers use an 8-byte scratch array, as the buffer readers
        /// do.
        /// </summary>
        public static long fromStream32(ByteInputStream stream)
        {
            return Binary.fromBytes32(getValue64FromStream(stream, 4), 0, true);
        }

        public static long fromStream40(ByteInputStream stream)
        {
            return Binary.fromBytes40(getValue64FromStream(stream, 5), 0, true);
        }

        public static long fromStream48(ByteInputStream stream)
        {
            return Binary.fromBytes48(getValue64FromStream(stream, 6), 0, true);
        }

        public static long fromStream56(ByteInputStream stream)
        {
            return Binary.fromBytes56(getValue64FromStream(stream, 7), 0, true);
        }

        public static long fromStream64(ByteInputStream stream)
        {
            return Binary.fromBytes64(getValue64FromStream(stream, 8), 0, true);
        }

        /// <summary>
        /// Returns stream.read() as it is, so its range follows ByteInputStream. readStreamOpaque8
        /// returns null when this value is negative.
        /// </summary>
        public static int fromStream8(ByteInputStream stream)
        {
            return stream.read();
        }

        /// <summary>
        /// With no offset to advance, each readStream method calls its fromStream method and adds
        /// nothing.
        /// </summary>
        public static int readStream16(ByteInputStream stream)
        {
            return fromStream16(stream);
        }

        public static int readStream24(ByteInputStream stream)
        {
            return fromStream24(stream);
        }

        public static long readStream32(ByteInputStream stream)
        {
            return fromStream32(stream);
        }

        public static long readStream40(ByteInputStream stream)
        {
            return fromStream40(stream);
        }

        public static long readStream48(ByteInputStream stream)
        {
            return fromStream48(stream);
        }

        public static long readStream56(ByteInputStream stream)
        {
            return fromStream56(stream);
        }

        public static long readStream64(ByteInputStream stream)
        {
            return fromStream64(stream);
        }

        public static int readStream8(ByteInputStream stream)
        {
            return fromStream8(stream);
        }

        /// <summary>
        /// Each toBytes method of 16 bits or more returns the array from Binary with the same flag
        /// true that the readers pass.
        /// </summary>
        public static byte[] toBytes16(int value)
        {
            return Binary.toBytes16(value, true);
        }

        /// <summary>
        /// Appends at the end of the collection through addRange; buffer writes take no offset
        /// because every one of them comes through here.
        /// </summary>
        public static void writeBuffer(byte[] value, ByteCollection buffer)
        {
            buffer.addRange(value);
        }

        public static byte[] toBytes24(int value)
        {
            return Binary.toBytes24(value, true);
        }

        public static byte[] toBytes32(long value)
        {
            return Binary.toBytes32(value, true);
        }

        public static byte[] toBytes40(long value)
        {
            return Binary.toBytes40(value, true);
        }

        public static byte[] toBytes48(long value)
        {
            return Binary.toBytes48(value, true);
        }

        public static byte[] toBytes56(long value)
        {
            return Binary.toBytes56(value, true);
        }

        public static byte[] toBytes64(long value)
        {
            return Binary.toBytes64(value, true);
        }

        /// <summary>
        /// Keeps only the low 8 bits of value in the default unchecked context, so 300 becomes 44
        /// and -1 becomes 255.
        /// </summary>
        public static byte[] toBytes8(int value)
        {
            return new byte[] { (byte)value };
        }

        public static void writeBuffer16(int value, ByteCollection buffer)
        {
            writeBuffer(toBytes16(value), buffer);
        }

        public static void writeBuffer24(int value, ByteCollection buffer)
        {
            writeBuffer(toBytes24(value), buffer);
        }

        public static void writeBuffer32(long value, ByteCollection buffer)
        {
            writeBuffer(toBytes32(value), buffer);
        }

        public static void writeBuffer40(long value, ByteCollection buffer)
        {
            writeBuffer(toBytes40(value), buffer);
        }

        public static void writeBuffer48(long value, ByteCollection buffer)
        {
            writeBuffer(toBytes48(value), buffer);
        }

        public static void writeBuffer56(long value, ByteCollection buffer)
        {
            writeBuffer(toBytes56(value), buffer);
        }

        public static void writeBuffer64(long value, ByteCollection buffer)
        {
            writeBuffer(toBytes64(value), buffer);
        }

        public static void writeBuffer8(int value, ByteCollection buffer)
        {
            writeBuffer(toBytes8(value), buffer);
        }

        /// <summary>
        /// Appends the array's length as a 16-bit prefix and then the bytes, the order
        /// readBufferOpaque16 reads them in.
        /// </summary>
        public static void writeBufferOpaque16(byte[] value, ByteCollection buffer)
        {
            writeBuffer16(ArrayExtensions.getLength(value), buffer);
            writeBuffer(value, buffer);
        }

        public static void writeBufferOpaque24(byte[] value, ByteCollection buffer)
        {
            writeBuffer24(ArrayExtensions.getLength(value), buffer);
            writeBuffer(value, buffer);
        }

        public static void writeBufferOpaque32(byte[] value, ByteCollection buffer)
        {
            // getLength returns an int, which widens to the long parameter of writeBuffer32; the
            // 40- to 64-bit writers widen the same way.
            writeBuffer32(ArrayExtensions.getLength(value), buffer);
            writeBuffer(value, buffer);
        }

        public static void writeBufferOpaque40(byte[] value, ByteCollection buffer)
        {
            writeBuffer40(ArrayExtensions.getLength(value), buffer);
            writeBuffer(value, buffer);
        }

        public static void writeBufferOpaque48(byte[] value, ByteCollection buffer)
        {
            writeBuffer48(ArrayExtensions.getLength(value), buffer);
            writeBuffer(value, buffer);
        }

        public static void writeBufferOpaque56(byte[] value, ByteCollection buffer)
        {
            writeBuffer56(ArrayExtensions.getLength(value), buffer);
            writeBuffer(value, buffer);
        }

        public static void writeBufferOpaque64(byte[] value, ByteCollection buffer)
        {
            writeBuffer64(ArrayExtensions.getLength(value), buffer);
            writeBuffer(value, buffer);
        }

        public static void writeBufferOpaque8(byte[] value, ByteCollection buffer)
        {
            // The 1-byte prefix goes through toBytes8, so only the low 8 bits of the length are
            // stored.
            writeBuffer8(ArrayExtensions.getLength(value), buffer);
            writeBuffer(value, buffer);
        }

        public static void writeData(byte[] value, byte[] data, int offset)
        {
            writeData(value, data, offset, new IntegerHolder(0));
        }

        public static void writeData(byte[] value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            // Copies the whole of value, from index 0 for its full length.
            writeData(value, 0, ArrayExtensions.getLength(value), data, offset, offsetPlus);
        }

        public static void writeData(byte[] value, int valueIndex, int valueLength, byte[] data, int offset)
        {
            writeData(value, valueIndex, valueLength, data, offset, new IntegerHolder(0));
        }

        /// <summary>
        /// Writes into data in place instead of appending, so data must already have room for
        /// valueLength bytes from offset. offsetPlus counts only the written length: copying 4
        /// bytes from valueIndex 2 to offset 10 leaves it at 14, not 16.
        /// </summary>
        public static void writeData(byte[] value, int valueIndex, int valueLength, byte[] data, int offset,
            IntegerHolder offsetPlus)
        {
            BitAssistant.copy(value, valueIndex, data, offset, valueLength);
            offsetPlus.setValue(offset + valueLength);
        }

        public static void writeData16(int value, byte[] data, int offset)
        {
            writeData16(value, data, offset, new IntegerHolder(0));
        }

        public static void writeData16(int value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            // Encodes first and then copies, so offsetPlus ends past however many bytes toBytes16
            // returned.
            writeData(toBytes16(value), data, offset, offsetPlus);
        }

        public static void writeData24(int value, byte[] data, int offset)
        {
            writeData24(value, data, offset, new IntegerHolder(0));
        }

        public static void writeData24(int value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData(toBytes24(value), data, offset, offsetPlus);
        }

        public static void writeData32(long value, byte[] data, int offset)
        {
            writeData32(value, data, offset, new IntegerHolder(0));
        }

        public static void writeData32(long value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData(toBytes32(value), data, offset, offsetPlus);
        }

        public static void writeData40(long value, byte[] data, int offset)
        {
            writeData40(value, data, offset, new IntegerHolder(0));
        }

        public static void writeData40(long value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData(toBytes40(value), data, offset, offsetPlus);
        }

        public static void writeData48(long value, byte[] data, int offset)
        {
            writeData48(value, data, offset, new IntegerHolder(0));
        }

        public static void writeData48(long value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData(toBytes48(value), data, offset, offsetPlus);
        }

        public static void writeData56(long value, byte[] data, int offset)
        {
            writeData56(value, data, offset, new IntegerHolder(0));
        }

        public static void writeData56(long value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData(toBytes56(value), data, offset, offsetPlus);
        }

        public static void writeData64(long value, byte[] data, int offset)
        {
            writeData64(value, data, offset, new IntegerHolder(0));
        }

        public static void writeData64(long value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData(toBytes64(value), data, offset, offsetPlus);
        }

        public static void writeData8(int value, byte[] data, int offset)
        {
            writeData8(value, data, offset, new IntegerHolder(0));
        }

        public static void writeData8(int value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            // toBytes8 always yields one byte, so offsetPlus becomes offset + 1.
            writeData(toBytes8(value), data, offset, offsetPlus);
        }

        public static void writeDataOpaque16(byte[] value, byte[] data, int offset)
        {
            writeDataOpaque16(value, data, offset, new IntegerHolder(0));
        }

        /// <summary>
        /// Writes the prefix at offset and the payload where the prefix left offsetPlus. For a
        /// 3-byte value at offset 0 with a two-byte prefix, the prefix takes bytes 0 and 1, the
        /// payload takes bytes 2 to 4, and offsetPlus ends at 5.
        /// </summary>
        public static void writeDataOpaque16(byte[] value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData16(ArrayExtensions.getLength(value), data, offset, offsetPlus);
            writeData(value, data, offsetPlus.getValue(), offsetPlus);
        }

        public static void writeDataOpaque24(byte[] value, byte[] data, int offset)
        {
            writeDataOpaque24(value, data, offset, new IntegerHolder(0));
        }

        public static void writeDataOpaque24(byte[] value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData24(ArrayExtensions.getLength(value), data, offset, offsetPlus);
            writeData(value, data, offsetPlus.getValue(), offsetPlus);
        }

        public static void writeDataOpaque32(byte[] value, byte[] data, int offset)
        {
            writeDataOpaque32(value, data, offset, new IntegerHolder(0));
        }

        public static void writeDataOpaque32(byte[] value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            // The int length widens to long for writeData32, and the payload follows the prefix as
            // in writeDataOpaque16.
            writeData32(ArrayExtensions.getLength(value), data, offset, offsetPlus);
            writeData(value, data, offsetPlus.getValue(), offsetPlus);
        }

        public static void writeDataOpaque40(byte[] value, byte[] data, int offset)
        {
            writeDataOpaque40(value, data, offset, new IntegerHolder(0));
        }

        public static void writeDataOpaque40(byte[] value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData40(ArrayExtensions.getLength(value), data, offset, offsetPlus);
            writeData(value, data, offsetPlus.getValue(), offsetPlus);
        }

        public static void writeDataOpaque48(byte[] value, byte[] data, int offset)
        {
            writeDataOpaque48(value, data, offset, new IntegerHolder(0));
        }

        public static void writeDataOpaque48(byte[] value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData48(ArrayExtensions.getLength(value), data, offset, offsetPlus);
            writeData(value, data, offsetPlus.getValue(), offsetPlus);
        }

        public static void writeDataOpaque56(byte[] value, byte[] data, int offset)
        {
            writeDataOpaque56(value, data, offset, new IntegerHolder(0));
        }

        public static void writeDataOpaque56(byte[] value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData56(ArrayExtensions.getLength(value), data, offset, offsetPlus);
            writeData(value, data, offsetPlus.getValue(), offsetPlus);
        }

        public static void writeDataOpaque64(byte[] value, byte[] data, int offset)
        {
            writeDataOpaque64(value, data, offset, new IntegerHolder(0));
        }

        public static void writeDataOpaque64(byte[] value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData64(ArrayExtensions.getLength(value), data, offset, offsetPlus);
            writeData(value, data, offsetPlus.getValue(), offsetPlus);
        }

        public static void writeDataOpaque8(byte[] value, byte[] data, int offset)
        {
            writeDataOpaque8(value, data, offset, new IntegerHolder(0));
        }

        /// <summary>
        /// Same chain with a one-byte prefix that toBytes8 cuts to the low 8 bits of the length.
        /// </summary>
        public static void writeDataOpaque8(byte[] value, byte[] data, int offset, IntegerHolder offsetPlus)
        {
            writeData8(ArrayExtensions.getLength(value), data, offset, offsetPlus);
            writeData(value, data, offsetPlus.getValue(), offsetPlus);
        }

        /// <summary>
        /// Hands the whole array to the stream's writeBuffer; the stream tracks its own position,
        /// so no holder is involved.
        /// </summary>
        public static void writeStream(byte[] value, ByteOutputStream stream)
        {
            stream.writeBuffer(value);
        }

        public static void writeStream16(int value, ByteOutputStream stream)
        {
            writeStream(toBytes16(value), stream);
        }

        public static void writeStream24(int value, ByteOutputStream stream)
        {
            writeStream(toBytes24(value), stream);
        }

        public static void writeStream32(long value, ByteOutputStream stream)
        {
            writeStream(toBytes32(value), stream);
        }

        public static void writeStream40(long value, ByteOutputStream stream)
        {
            writeStream(toBytes40(value), stream);
        }

        public static void writeStream48(long value, ByteOutputStream stream)
        {
            writeStream(toBytes48(value), stream);
        }

        public static void writeStream56(long value, ByteOutputStream stream)
        {
            writeStream(toBytes56(value), stream);
        }

        public static void writeStream64(long value, ByteOutputStream stream)
        {
            writeStream(toBytes64(value), stream);
        }

        public static void writeStream8(int value, ByteOutputStream stream)
        {
            writeStream(toBytes8(value), stream);
        }

        /// <summary>
        /// Writes the prefix and the bytes as two separate stream writes, in the order
        /// readStreamOpaque16 reads them.
        /// </summary>
        public static void writeStreamOpaque16(byte[] value, ByteOutputStream stream)
        {
            writeStream16(ArrayExtensions.getLength(value), stream);
            writeStream(value, stream);
        }

        public static void writeStreamOpaque24(byte[] value, ByteOutputStream stream)
        {
            writeStream24(ArrayExtensions.getLength(value), stream);
            writeStream(value, stream);
        }

        public static void writeStreamOpaque32(byte[] value, ByteOutputStream stream)
        {
            writeStream32(ArrayExtensions.getLength(value), stream);
            writeStream(value, stream);
        }

        public static void writeStreamOpaque40(byte[] value, ByteOutputStream stream)
        {
            writeStream40(ArrayExtensions.getLength(value), stream);
            writeStream(value, stream);
        }

        public static void writeStreamOpaque48(byte[] value, ByteOutputStream stream)
        {
            writeStream48(ArrayExtensions.getLength(value), stream);
            writeStream(value, stream);
        }

        public static void writeStreamOpaque56(byte[] value, ByteOutputStream stream)
        {
            writeStream56(ArrayExtensions.getLength(value), stream);
            writeStream(value, stream);
        }

        public static void writeStreamOpaque64(byte[] value, ByteOutputStream stream)
        {
            writeStream64(ArrayExtensions.getLength(value), stream);
            writeStream(value, stream);
        }

        public static void writeStreamOpaque8(byte[] value, ByteOutputStream stream)
        {
            writeStream8(ArrayExtensions.getLength(value), stream);
            writeStream(value, stream);
        }

        /// <summary>
        /// Scratch for values up to 32 bits: a 4-byte array holding count bytes copied from the
        /// collection.
        /// </summary>
        private static byte[] getValue32FromBuffer(ByteCollection buffer, int offset, int count)
        {
            return getValueFromBuffer(buffer, 4, offset, count);
        }

        /// <summary>
        /// Scratch for 32- to 64-bit values: an 8-byte array holding count bytes copied from the
        /// collection.
        /// </summary>
        private static byte[] getValue64FromBuffer(ByteCollection buffer, int offset, int count)
        {
            return getValueFromBuffer(buffer, 8, offset, count);
        }

        /// <summary>
        /// Array form of the 4-byte scratch copy, through getValueFromData.
        /// </summary>
        private static byte[] getValue32FromData(byte[] data, int offset, int count)
        {
            return getValueFromData(data, 4, offset, count);
        }

        private static byte[] getValue64FromData(byte[] data, int offset, int count)
        {
            return getValueFromData(data, 8, offset, count);
        }

        private static byte[] getValue32FromStream(ByteInputStream stream, int count)
        {
            return getValueFromStream(stream, 4, count);
        }

        private static byte[] getValue64FromStream(ByteInputStream stream, int count)
        {
            return getValueFromStream(stream, 8, count);
        }

        /// <summary>
        /// Allocates length zero-filled bytes and copies count of them from offset, so slots count
        /// to length - 1 stay zero; count 3 and length 4 give {b0, b1, b2, 0}. count must not
        /// exceed length, or the loop indexes past the array.
        /// </summary>
        private static byte[] getValueFromBuffer(ByteCollection buffer, int length, int offset, int count)
        {
            byte[] value = new byte[length];
            for (int i = 0; i < count; i++)
            {
                value[i] = (byte)buffer.get(offset + i);
            }
            return value;
        }

        /// <summary>
        /// Same copy as getValueFromBuffer, indexing the array directly.
        /// </summary>
        private static byte[] getValueFromData(byte[] data, int length, int offset, int count)
        {
            byte[] value = new byte[length];
            for (int i = 0; i < count; i++)
            {
                value[i] = data[offset + i];
            }
            return value;
        }

        /// <summary>
        /// Fills the first count slots of a zero-filled array of the given length with one read
        /// call. Any return other than count, whether the stream ended or delivered only part,
        /// throws, so callers never get a partly filled value.
        /// </summary>
        private static byte[] getValueFromStream(ByteInputStream stream, int length, int count)
        {
            byte[] value = new byte[length];
            if (stream.read(value, 0, count) != count)
            {
                throw new Exception("Cannot read value beyond end of stream.");
            }
            return value;
        }
    }
}
