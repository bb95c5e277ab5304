/*
 * Converts whole-byte integers of 8 to 64 bits, and length-prefixed byte blocks, to and from three
 * kinds of byte holder: a growable ByteCollection, a plain byte array addressed by offset, and
 * ByteInputStream/ByteOutputStream. Readers of 16 bits and wider pass raw bytes to the matching
 * Binary.fromBytes method with false as the last argument. Array readers hand over the caller's
 * array and offset directly, while buffer and stream readers first place the bytes at the end of a
 * zeroed 4- or 8-byte scratch array. Writers get their bytes from Binary's toBytes methods with
 * false, or from a plain cast for 8 bits. Offset-based readers and writers report the position
 * just past what they touched through an IntegerHolder, so calls can be chained across a record,
 * and each has an overload without the holder. Opaque variants write or read a length prefix of
 * the given width followed by that many bytes, reusing the fixed-width methods for the prefix.
 */
using System;
using System.Runtime.CompilerServices;

namespace valmebex
{
	/// <summary>
	/// Holds only static methods and no fields, so no instance is needed and no call shares state
	/// with another.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;")]
	public class NetworkBuffer : global::java.lang.Object {
		
		/// <summary>
		/// Copies count bytes from the buffer, starting at offset, into the end of a zeroed 4-byte
		/// array; fromBuffer16 and fromBuffer24 use it. With count 2 the bytes land at positions 2
		/// and 3 while positions 0 and 1 stay zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(240)]
		private static byte[] getValue32FromBuffer(global::valmebex.ByteCollection buffer, int offset, int count)
		{
		    return global::valmebex.NetworkBuffer.getValueFromBuffer(buffer, 4, offset, count);
		}
		
		/// <summary>
		/// Same as the 4-byte variant but with an 8-byte array, for the 32- to 64-bit buffer
		/// readers. With count 5 the bytes fill positions 3 to 7 and positions 0 to 2 stay zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(252)]
		private static byte[] getValue64FromBuffer(global::valmebex.ByteCollection buffer, int offset, int count)
		{
		    return global::valmebex.NetworkBuffer.getValueFromBuffer(buffer, 8, offset, count);
		}

		/// <summary>
		/// Reads count bytes from the stream into the tail of a 4-byte array for the 16- and 24-bit
		/// stream readers, and throws java.lang.Exception if the stream supplies fewer than count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(248)]
		private static byte[] getValue32FromStream(global::valmebex.ByteInputStream stream, int count)
		{
		    return global::valmebex.NetworkBuffer.getValueFromStream(stream, 4, count);
		}

		/// <summary>
		/// 8-byte version for stream values of 32 to 64 bits; fromStream40 asks for 5 bytes, which
		/// fill positions 3 to 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(260)]
		private static byte[] getValue64FromStream(global::valmebex.ByteInputStream stream, int count)
		{
		    return global::valmebex.NetworkBuffer.getValueFromStream(stream, 8, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(244)]
		private static byte[] getValue32FromData(byte[] data, int offset, int count)
		{
		    return global::valmebex.NetworkBuffer.getValueFromData(data, 4, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(256)]
		private static byte[] getValue64FromData(byte[] data, int offset, int count)
		{
		    return global::valmebex.NetworkBuffer.getValueFromData(data, 8, offset, count);
		}
		
		/// <summary>
		/// Builds a length-byte array whose last count bytes are the buffer's bytes from offset to
		/// offset + count - 1 in order, with zeros in front. Callers keep count at most length; a
		/// larger count makes length - count negative, and the first write index then falls outside
		/// the array. Example: length 4, count 3, offset 10 gives { 0, b10, b11, b12 }.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 76, 98, 104, 103, 37,
				167, 103, 50, 167 })]
		private static byte[] getValueFromBuffer(global::valmebex.ByteCollection buffer, int length, int offset, int count)
		{
		    // Every position starts at zero, so the slots in front of the copied value read as
		    // zero when Binary decodes the whole array from index 0.
		    byte[] padded = new byte[length];
		    for (int i = 0; i < length; i = i + 1)
		    {
		        padded[i] = 0;
		    }
		    for (int j = 0; j < count; j = j + 1)
		    {
		        // Index length - count + j right-aligns the value: j = 0 lands on the first slot
		        // after the zero padding and j = count - 1 on the last slot of the array.
		        padded[length - count + j] = (byte)((sbyte)buffer.@get(offset + j));
		    }
		    return padded;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 73, 98, 104, 103, 37, 167,
				103, 45, 167 })]
		private static byte[] getValueFromData(byte[] data, int length, int offset, int count)
		{
		    byte[] padded = new byte[length];
		    for (int i = 0; i < length; i = i + 1)
		    {
		        padded[i] = 0;
		    }
		    for (int j = 0; j < count; j = j + 1)
		    {
		        padded[length - count + j] = (byte)((sbyte)data[offset + j]);
		    }
		    return padded;
		}
		
		/// <summary>
		/// Reads the value straight into the tail of the zeroed array with one read call, so no
		/// second copy is made. The read must return exactly count; any other result, a short read
		/// near the end of the stream included, throws java.lang.Exception instead of returning a
		/// partly filled value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 70, 66, 104, 103, 37, 167,
				111, 145 })]
		private static byte[] getValueFromStream(global::valmebex.ByteInputStream stream, int length, int count)

		{
		    byte[] padded = new byte[length];
		    for (int i = 0; i < length; i = i + 1)
		    {
		        padded[i] = 0;
		    }
		    // Example: length 8 and count 6 read into positions 2 to 7; a return of 4 leads to the
		    // exception below.
		    if (stream.read(padded, length - count, count) != count)
		    {
		        global::System.String exceptionMessage = "Cannot read value beyond end of stream.";
		        throw new global::java.lang.Exception(exceptionMessage);
		    }
		    return padded;
		}
		
		/// <summary>
		/// Stores offset + 2 in offsetPlus and then decodes the two bytes, so for offset 10 the
		/// holder becomes 12. The holder is written before the read, so it already holds the new
		/// position if the read itself fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 55, 66, 106 })]
		public static int readBuffer16(global::valmebex.ByteCollection buffer, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 2);
		    return global::valmebex.NetworkBuffer.fromBuffer16(buffer, offset);
		}
		
		/// <summary>
		/// Puts the two bytes at positions 2 and 3 of a 4-byte scratch array and decodes that array
		/// with Binary.fromBytes16 starting at index 0; how those four bytes map to the result is
		/// up to Binary.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(14)]
		public static int fromBuffer16(global::valmebex.ByteCollection buffer, int offset)
		{
		    return global::valmebex.Binary.fromBytes16(global::valmebex.NetworkBuffer.getValue32FromBuffer(buffer, offset, 2), 
				0, false);
		}

		/// <summary>
		/// Advances by three bytes, so offset 7 gives offsetPlus 10; the value comes back as an
		/// int, like the 16-bit reader's.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 49, 130, 106 })]
		public static int readBuffer24(global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 3);
		    return global::valmebex.NetworkBuffer.fromBuffer24(buffer, offset);
		}

		/// <summary>
		/// Places the three bytes at positions 1 to 3 of a 4-byte scratch array, leaving position 0
		/// zero, before Binary.fromBytes24 decodes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(24)] 
		public static int fromBuffer24(global::valmebex.ByteCollection buffer, int offset)
		{
		    return global::valmebex.Binary.fromBytes24(global::valmebex.NetworkBuffer.getValue32FromBuffer(buffer, offset, 3), 
				0, false);
		}
		
		/// <summary>
		/// Uses the 8-byte scratch array, not the 4-byte one, with the four bytes at positions 4 to
		/// 7; the long return type matches Binary.fromBytes32.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(34)] 
		public static long fromBuffer32(global::valmebex.ByteCollection buffer, int offset)
		{
		    return global::valmebex.Binary.fromBytes32(global::valmebex.NetworkBuffer.getValue64FromBuffer(
				buffer, offset, 4), 0, false);
		}
		
		/// <summary>
		/// offsetPlus becomes offset + 4, for example 0 to 4, and the 32-bit value is returned as a
		/// long.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 46, 130, 106 })]
		public static long readBuffer32(global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 4);
		    return global::valmebex.NetworkBuffer.fromBuffer32(buffer, offset);
		}
		
		/// <summary>
		/// Five bytes fill positions 3 to 7 of the 8-byte scratch array, with zeros at positions 0
		/// to 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(44)] 
		public static long fromBuffer40(global::valmebex.ByteCollection buffer, int offset)
		{
		    return global::valmebex.Binary.fromBytes40(global::valmebex.NetworkBuffer.getValue64FromBuffer(
				buffer, offset, 5), 0, false);
		}
		
		/// <summary>
		/// Advances the caller's position by five: offset 20 leaves offsetPlus at 25 before
		/// fromBuffer40 decodes bytes 20 to 24.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 39, 66, 106 })]
		public static long readBuffer40(global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 5);
		    return global::valmebex.NetworkBuffer.fromBuffer40(buffer, offset);
		}
		
		/// <summary>
		/// Six-byte step: offset 2 sets offsetPlus to 8, then fromBuffer48 decodes the six bytes at
		/// positions 2 to 7 of the buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 29, 66, 106 })]
		public static long readBuffer48(global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 6);
		    return global::valmebex.NetworkBuffer.fromBuffer48(buffer, offset);
		}
		
		/// <summary>
		/// Six bytes go to positions 2 to 7 of the scratch array, behind two leading zeros.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(54)] 
		public static long fromBuffer48(global::valmebex.ByteCollection buffer, int offset)
		{
		    return global::valmebex.Binary.fromBytes48(global::valmebex.NetworkBuffer.getValue64FromBuffer(
				buffer, offset, 6), 0, false);
		}
		
		/// <summary>
		/// Seven bytes go to positions 1 to 7, leaving one zero at position 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(64)] 
		public static long fromBuffer56(global::valmebex.ByteCollection buffer, int offset)
		{
		    return global::valmebex.Binary.fromBytes56(global::valmebex.NetworkBuffer.getValue64FromBuffer(
				buffer, offset, 7), 0, false);
		}
		
		/// <summary>
		/// Seven-byte step; reading two 56-bit values in a row from offset 0 uses offsets 0 and 7
		/// and leaves offsetPlus at 14.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 26, 66, 106 })]
		public static long readBuffer56(global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 7);
		    return global::valmebex.NetworkBuffer.fromBuffer56(buffer, offset);
		}
		
		/// <summary>
		/// All eight scratch positions are filled, so no zero padding remains, but the bytes are
		/// still copied out of the buffer before Binary sees them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(74)] 
		public static long fromBuffer64(global::valmebex.ByteCollection buffer, int offset)
		{
		    return global::valmebex.Binary.fromBytes64(global::valmebex.NetworkBuffer.getValue64FromBuffer(
				buffer, offset, 8), 0, false);
		}
		
		/// <summary>
		/// Eight-byte step; offset 16 gives offsetPlus 24.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 20, 130, 106 })]
		public static long readBuffer64(global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 8);
		    return global::valmebex.NetworkBuffer.fromBuffer64(buffer, offset);
		}
		
		/// <summary>
		/// One-byte step; fromBuffer8 reads the single byte directly, with no scratch array and no
		/// call into Binary.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 10, 130, 106 })]
		public static int readBuffer8(global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 1);
		    return global::valmebex.NetworkBuffer.fromBuffer8(buffer, offset);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(84)] 
		public static int fromBuffer8(global::valmebex.ByteCollection buffer, int offset)
		{
		    // The byte stays unsigned, so the result ranges from 0 to 255. Byte 0xFF comes back as
		    // 255 and 0x80 as 128.
		    return (int)buffer.@get(offset);
		}
		
		/// <summary>
		/// Reads a 2-byte length prefix and then that many bytes right after it. The inner
		/// readBuffer16 sets offsetPlus to offset + 2, and readBuffer then overwrites it with
		/// offset + 2 + length, so the holder ends just past the block. Example: offset 10 with a
		/// prefix decoding to 5 returns bytes 12 to 16 and leaves offsetPlus at 17.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 3, 66, 106, 107 })]
		public static byte[] readBufferOpaque16(global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    int length = global::valmebex.NetworkBuffer.readBuffer16(buffer, offset, offsetPlus);
		    // The data start is computed again as offset + 2 rather than read back from the
		    // holder; both give the same number because readBuffer16 just stored that value.
		    return global::valmebex.NetworkBuffer.readBuffer(length, buffer, offset + 2, offsetPlus);
		}

		/// <summary>
		/// Copies length bytes starting at offset through ByteCollection.getRange and moves
		/// offsetPlus to offset + length; offset 4 with length 6 yields bytes 4 to 9 and offsetPlus
		/// 10. Bounds handling is whatever getRange does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 65, 162, 106 })]
		public static byte[] readBuffer(int length, global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + length);
		    return buffer.getRange(offset, length);
		}
		
		/// <summary>
		/// Same pattern with a 3-byte prefix: the block starts at offset + 3, so offset 0 with a
		/// prefix of 4 returns bytes 3 to 6 and leaves offsetPlus at 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 253, 162, 106, 107 })]
		public static byte[] readBufferOpaque24(global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    int length = global::valmebex.NetworkBuffer.readBuffer24(buffer, offset, offsetPlus);
		    return global::valmebex.NetworkBuffer.readBuffer(length, buffer, offset + 3, offsetPlus);
		}
		
		/// <summary>
		/// The 4-byte prefix comes back as a long and is narrowed to int for readBuffer. The cast
		/// keeps only the low 32 bits, so a long of 2^31 or more becomes a negative length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 249, 66, 106, 100, 107 })]
		public static byte[] readBufferOpaque32(global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    long length = global::valmebex.NetworkBuffer.readBuffer32(buffer, offset, offsetPlus);
		    return global::valmebex.NetworkBuffer.readBuffer((int)length, buffer, offset + 4, offsetPlus);
		}
		
		/// <summary>
		/// One-byte prefix read by readBuffer8; the block starts at offset + 1 and offsetPlus ends
		/// at offset + 1 + length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 242, 66, 106, 107 })]
		public static byte[] readBufferOpaque8(global::valmebex.ByteCollection buffer, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    int length = global::valmebex.NetworkBuffer.readBuffer8(buffer, offset, offsetPlus);
		    return global::valmebex.NetworkBuffer.readBuffer(length, buffer, offset + 1, offsetPlus);
		}

		/// <summary>
		/// Plain range copy with no position tracking; length comes first in the argument list, as
		/// in the overload that takes a holder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(323)]
		public static byte[] readBuffer(int length, global::valmebex.ByteCollection buffer, int offset)
		{
		    return buffer.getRange(offset, length);
		}

		/// <summary>
		/// Convenience overload: the throwaway holder receives offset + 2 and is dropped, so the
		/// caller gets only the value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 59, 98, 99, 104, 106, 104 })]
		public static int readBuffer16(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBuffer16(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free form of readBuffer24; the holder it creates ends at offset + 3 and is
		/// discarded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 53, 162, 99, 104, 106, 104 })]
		public static int readBuffer24(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBuffer24(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 32-bit read; the caller must add 4 to offset itself to reach the next field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 43, 98, 99, 104, 106, 104 })]
		public static long readBuffer32(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBuffer32(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 40-bit read; the next field, if any, starts at offset + 5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 37, 162, 99, 104, 106, 104 })]
		public static long readBuffer40(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBuffer40(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 48-bit read; the next field, if any, starts at offset + 6.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 33, 98, 99, 104, 106, 104 })]
		public static long readBuffer48(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBuffer48(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 56-bit read; the next field, if any, starts at offset + 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 24, 162, 99, 104, 106, 104 })]
		public static long readBuffer56(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBuffer56(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 64-bit read; the next field, if any, starts at offset + 8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 17, 98, 99, 104, 106, 104 })]
		public static long readBuffer64(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBuffer64(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free single-byte read; the next field, if any, starts at offset + 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 14, 162, 99, 104, 106, 104 })]
		public static int readBuffer8(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBuffer8(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Returns only the block; a caller that needs to continue past it must add 2 plus the
		/// returned array's length to offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 7, 98, 99, 104, 106, 104 })]
		public static byte[] readBufferOpaque16(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBufferOpaque16(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free opaque read with a 3-byte prefix; the next field starts at offset + 3 + the
		/// block length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 0, 66, 99, 104, 106, 104 })]
		public static byte[] readBufferOpaque24(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBufferOpaque24(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free opaque read with a 4-byte prefix, carrying the same long-to-int narrowing of
		/// the prefix as the holder overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 246, 98, 99, 104, 106, 104 })]
		public static byte[] readBufferOpaque32(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBufferOpaque32(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free opaque read with a 1-byte prefix; the next field starts at offset + 1 + the
		/// block length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 239, 66, 99, 104, 106, 104 })]
		public static byte[] readBufferOpaque8(global::valmebex.ByteCollection buffer, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readBufferOpaque8(buffer, offset, integerHolder);
		}

		/// <summary>
		/// Decodes directly from the caller's array at offset, with no copy and no padding, unlike
		/// fromBuffer16; the caller must make sure data holds the bytes from offset onward.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(94)] 
		public static int fromData16(byte[] data, int offset)
		{
		    return global::valmebex.Binary.fromBytes16(data, offset, false);
		}
		
		/// <summary>
		/// Sets offsetPlus to offset + 2 before decoding, the array counterpart of readBuffer16.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 230, 162, 106 })]
		public static int readData16(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 2);
		    return global::valmebex.NetworkBuffer.fromData16(data, offset);
		}
		
		/// <summary>
		/// Hands Binary.fromBytes24 the array and offset directly; three bytes starting at offset
		/// are expected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(104)] 
		public static int fromData24(byte[] data, int offset)
		{
		    return global::valmebex.Binary.fromBytes24(data, offset, false);
		}
		
		/// <summary>
		/// Three-byte step over a plain array: offset 9 leaves offsetPlus at 12.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 223, 98, 106 })]
		public static int readData24(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 3);
		    return global::valmebex.NetworkBuffer.fromData24(data, offset);
		}
		
		/// <summary>
		/// Decodes four bytes at offset through Binary.fromBytes32 and returns them as a long, with
		/// no intermediate array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(114)] 
		public static long fromData32(byte[] data, int offset)
		{
		    return global::valmebex.Binary.fromBytes32(data, offset, false);
		}
		
		/// <summary>
		/// Four-byte step; offset 0 gives offsetPlus 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 217, 162, 106 })]
		public static long readData32(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 4);
		    return global::valmebex.NetworkBuffer.fromData32(data, offset);
		}
		
		/// <summary>
		/// Decodes five bytes at offset in place through Binary.fromBytes40.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(124)] 
		public static long fromData40(byte[] data, int offset)
		{
		    return global::valmebex.Binary.fromBytes40(data, offset, false);
		}
		
		/// <summary>
		/// Five-byte step; offset 3 gives offsetPlus 8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 210, 98, 106 })]
		public static long readData40(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 5);
		    return global::valmebex.NetworkBuffer.fromData40(data, offset);
		}
		
		/// <summary>
		/// Six-byte step; offset 10 gives offsetPlus 16 before fromData48 decodes bytes 10 to 15.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 200, 98, 106 })]
		public static long readData48(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 6);
		    return global::valmebex.NetworkBuffer.fromData48(data, offset);
		}
		
		/// <summary>
		/// Decodes six bytes at offset in place through Binary.fromBytes48.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(134)] 
		public static long fromData48(byte[] data, int offset)
		{
		    return global::valmebex.Binary.fromBytes48(data, offset, false);
		}
		
		/// <summary>
		/// Seven-byte step; offset 1 gives offsetPlus 8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 194, 162, 106 })]
		public static long readData56(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 7);
		    return global::valmebex.NetworkBuffer.fromData56(data, offset);
		}
		
		/// <summary>
		/// Decodes seven bytes at offset in place through Binary.fromBytes56.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(144)] 
		public static long fromData56(byte[] data, int offset)
		{
		    return global::valmebex.Binary.fromBytes56(data, offset, false);
		}
		
		/// <summary>
		/// Decodes eight bytes at offset in place through Binary.fromBytes64.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(154)] 
		public static long fromData64(byte[] data, int offset)
		{
		    return global::valmebex.Binary.fromBytes64(data, offset, false);
		}
		
		/// <summary>
		/// Eight-byte step; offset 8 gives offsetPlus 16.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 191, 162, 106 })]
		public static long readData64(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)

		{
		    offsetPlus.setValue(offset + 8);
		    return global::valmebex.NetworkBuffer.fromData64(data, offset);
		}
		
		/// <summary>
		/// One-byte step over the array; offset 5 gives offsetPlus 6.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 181, 162, 106 })]
		public static int readData8(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + 1);
		    return global::valmebex.NetworkBuffer.fromData8(data, offset);
		}
		
		/// <summary>
		/// Plain array indexing, so an offset outside data throws IndexOutOfRangeException.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(164)] 
		public static int fromData8(byte[] data, int offset)
		{
		    // Unsigned like fromBuffer8: byte 0xFE gives 254.
		    return (int)data[offset];
		}
		
		/// <summary>
		/// Copies length bytes from offset with BitAssistant.subArray and sets offsetPlus to offset
		/// + length; offset 3 with length 2 gives bytes 3 and 4 and offsetPlus 5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 233, 162, 106 })]
		public static byte[] readData(int length, byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    offsetPlus.setValue(offset + length);
		    return global::valmebex.BitAssistant.subArray(data, offset, length);
		}
		
		/// <summary>
		/// Reads a 2-byte length prefix at offset and the block after it; readData16 sets the
		/// holder to offset + 2, then readData moves it to the end of the block. A prefix of 3 at
		/// offset 0 returns bytes 2 to 4 and leaves offsetPlus at 5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 178, 162, 106, 107 })]
		public static byte[] readDataOpaque16(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    int length = global::valmebex.NetworkBuffer.readData16(data, offset, offsetPlus);
		    return global::valmebex.NetworkBuffer.readData(length, data, offset + 2, offsetPlus);
		}
		
		/// <summary>
		/// 3-byte prefix version: the block starts at offset + 3 and offsetPlus ends at offset + 3
		/// + length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 167, 66, 106, 107 })]
		public static byte[] readDataOpaque24(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    int length = global::valmebex.NetworkBuffer.readData24(data, offset, offsetPlus);
		    return global::valmebex.NetworkBuffer.readData(length, data, offset + 3, offsetPlus);
		}
		
		/// <summary>
		/// The long prefix is cast to int before copying; the cast keeps the low 32 bits, so a long
		/// of 2^31 or more turns into a negative length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 161, 162, 106, 100, 107 })]
		public static byte[] readDataOpaque32(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    long length = global::valmebex.NetworkBuffer.readData32(data, offset, offsetPlus);
		    return global::valmebex.NetworkBuffer.readData((int)length, data, offset + 4, offsetPlus);
		}
		
		/// <summary>
		/// 1-byte prefix version: the block starts at offset + 1, so a prefix of 2 at offset 4
		/// returns bytes 5 and 6 and leaves offsetPlus at 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 154, 162, 106, 107 })]
		public static byte[] readDataOpaque8(byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    int length = global::valmebex.NetworkBuffer.readData8(data, offset, offsetPlus);
		    return global::valmebex.NetworkBuffer.readData(length, data, offset + 1, offsetPlus);
		}

		/// <summary>
		/// Array copy without position tracking; length again comes first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(651)]
		public static byte[] readData(int length, byte[] data, int offset)
		{
		    return global::valmebex.BitAssistant.subArray(data, offset, length);
		}

		/// <summary>
		/// Holder-free 16-bit array read; the discarded holder would have held offset + 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 227, 130, 99, 104, 106, 104 })]
		public static int readData16(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readData16(data, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 24-bit array read; the discarded holder would have held offset + 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 220, 66, 99, 104, 106, 104 })]
		public static int readData24(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readData24(data, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 32-bit array read; the discarded holder would have held offset + 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 214, 130, 99, 104, 106, 104 })]
		public static long readData32(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readData32(data, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 40-bit array read; the discarded holder would have held offset + 5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 207, 66, 99, 104, 106, 104 })]
		public static long readData40(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readData40(data, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 48-bit array read; the discarded holder would have held offset + 6.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 204, 130, 99, 104, 106, 104 })]
		public static long readData48(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readData48(data, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 56-bit array read; the discarded holder would have held offset + 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 197, 66, 99, 104, 106, 104 })]
		public static long readData56(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readData56(data, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 64-bit array read; the discarded holder would have held offset + 8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 188, 130, 99, 104, 106, 104 })]
		public static long readData64(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readData64(data, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free single-byte array read; the discarded holder would have held offset + 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 184, 66, 99, 104, 106, 104 })]
		public static int readData8(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readData8(data, offset, integerHolder);
		}

		/// <summary>
		/// Returns just the block after a 2-byte prefix; the end position is offset + 2 + the
		/// returned length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 175, 162, 99, 104, 106, 104 })]
		public static byte[] readDataOpaque16(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readDataOpaque16(data, offset, integerHolder);
		}

		/// <summary>
		/// Returns just the block after a 3-byte prefix; the end position is offset + 3 + the
		/// returned length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 171, 98, 99, 104, 106, 104 })]
		public static byte[] readDataOpaque24(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readDataOpaque24(data, offset, integerHolder);
		}

		/// <summary>
		/// Returns just the block after a 4-byte prefix, with the same narrowing of the prefix to
		/// int.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 164, 66, 99, 104, 106, 104 })]
		public static byte[] readDataOpaque32(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readDataOpaque32(data, offset, integerHolder);
		}

		/// <summary>
		/// Returns just the block after a 1-byte prefix; the end position is offset + 1 + the
		/// returned length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 157, 66, 99, 104, 106, 104 })]
		public static byte[] readDataOpaque8(byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    return global::valmebex.NetworkBuffer.readDataOpaque8(data, offset, integerHolder);
		}

		/// <summary>
		/// Reads exactly two bytes, throwing on a short read, and decodes them from a 4-byte array
		/// where they sit at positions 2 and 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(173)] 
		public static int fromStream16(global::valmebex.ByteInputStream stream)
		
		{
		    return global::valmebex.Binary.fromBytes16(global::valmebex.NetworkBuffer.getValue32FromStream(stream, 2), 0, false);
		}
		
		/// <summary>
		/// Reads exactly three bytes into positions 1 to 3 of a 4-byte array, then decodes with
		/// Binary.fromBytes24.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(182)] 
		public static int fromStream24(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.Binary.fromBytes24(global::valmebex.NetworkBuffer.getValue32FromStream(stream, 3), 0, false);
		}
		
		/// <summary>
		/// Reads exactly four bytes into the tail of an 8-byte array and returns the decoded value
		/// as a long.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(191)] 
		public static long fromStream32(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.Binary.fromBytes32(global::valmebex.NetworkBuffer.getValue64FromStream(stream, 4), 0, false);
		}
		
		/// <summary>
		/// Reads exactly five bytes into positions 3 to 7 of an 8-byte array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(200)] 
		public static long fromStream40(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.Binary.fromBytes40(global::valmebex.NetworkBuffer.getValue64FromStream(stream, 5), 0, false);
		}
		
		/// <summary>
		/// Reads exactly six bytes into positions 2 to 7 of an 8-byte array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(209)] 
		public static long fromStream48(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.Binary.fromBytes48(global::valmebex.NetworkBuffer.getValue64FromStream(stream, 6), 0, false);
		}
		
		/// <summary>
		/// Reads exactly seven bytes into positions 1 to 7 of an 8-byte array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(218)] 
		public static long fromStream56(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.Binary.fromBytes56(global::valmebex.NetworkBuffer.getValue64FromStream(stream, 7), 0, false);
		}
		
		/// <summary>
		/// Reads exactly eight bytes, filling the whole scratch array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(227)] 
		public static long fromStream64(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.Binary.fromBytes64(global::valmebex.NetworkBuffer.getValue64FromStream(stream, 8), 0, false);
		}
		
		/// <summary>
		/// Returns the result of a single stream.read() as it is. There is no sign handling and no
		/// length check, unlike the wider stream readers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(236)] 
		public static int fromStream8(global::valmebex.ByteInputStream stream)
		{
		    return stream.read();
		}
		
		/// <summary>
		/// Passes through to fromStream16, so a short read raises the same exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(1005)]
		public static int readStream16(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.NetworkBuffer.fromStream16(stream);
		}
		
		/// <summary>
		/// Reads up to length bytes without failing on a short stream: the result is trimmed to
		/// what arrived, so it can be shorter than length and callers that need the full block must
		/// check its size. Requests of up to 65536 bytes take one read; larger ones loop in
		/// 65536-byte pieces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 151, 162, 104, 107, 101, 138 })]
		public static byte[] readStream(int length, global::valmebex.ByteInputStream stream)
		{
		    // Large lengths are read in pieces of this size, so the scratch array never exceeds
		    // 65536 bytes whatever the declared length.
		    const int chunkSize = 65536;
		    // For a small request the chunk is sized to length exactly, so it can be returned as
		    // is when the read fills it. A negative length makes this allocation throw, and the
		    // opaque readers check for negative lengths before calling.
		    byte[] chunk = new byte[Math.Min(length, chunkSize)];
		    if (length <= chunkSize)
		    {
		        int bytesRead = stream.read(chunk, 0, length);
		        // A short single read is not an error here: asking for 100 and getting 60 returns
		        // a 60-byte array.
		        if (bytesRead != length)
		        {
		            chunk = global::valmebex.BitAssistant.subArray(chunk, 0, bytesRead);
		        }
		        return chunk;
		    }
		    // Longer requests collect in a MemoryStream, and the one 65536-byte chunk is reused on
		    // each pass.
		    global::System.IO.MemoryStream memoryStream = new global::System.IO.MemoryStream();
		    int remaining = length;
		    while (remaining > 0)
		    {
		        // Example: length 150000 asks for 65536, then 65536, then 18928 bytes.
		        int count = Math.Min(remaining, chunkSize);
		        int bytesRead = stream.read(chunk, 0, count);
		        // Only positive counts are copied, so a zero or negative return adds nothing to
		        // the result.
		        if (bytesRead > 0)
		        {
		            memoryStream.Write(chunk, 0, bytesRead);
		        }
		        // Any short read ends the loop, so with 150000 requested and a second read of
		        // 40000, the result holds 105536 bytes and no exception is raised.
		        if (bytesRead != count)
		        {
		            break;
		        }
		        remaining = remaining - bytesRead;
		    }
		    return memoryStream.ToArray();
		}
		
		/// <summary>
		/// Passes through to fromStream24, so a short read raises the same exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(1014)]
		public static int readStream24(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.NetworkBuffer.fromStream24(stream);
		}
		
		/// <summary>
		/// Passes through to fromStream32; the value is returned as a long.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(1023)]
		public static long readStream32(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.NetworkBuffer.fromStream32(stream);
		}
		
		/// <summary>
		/// Passes through to fromStream40.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(1032)] 
		public static long readStream40(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.NetworkBuffer.fromStream40(stream);
		}
		
		/// <summary>
		/// Passes through to fromStream48.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(1041)]
		public static long readStream48(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.NetworkBuffer.fromStream48(stream);
		}
		
		/// <summary>
		/// Passes through to fromStream56.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(1050)]
		public static long readStream56(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.NetworkBuffer.fromStream56(stream);
		}
		
		/// <summary>
		/// Passes through to fromStream64.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(1059)]
		public static long readStream64(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.NetworkBuffer.fromStream64(stream);
		}

		/// <summary>
		/// Passes on fromStream8's raw read result unchanged, so whatever read() returns, negative
		/// values included, reaches the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(1068)]
		public static int readStream8(global::valmebex.ByteInputStream stream)
		{
		    return global::valmebex.NetworkBuffer.fromStream8(stream);
		}
		
		/// <summary>
		/// Reads a 2-byte length, then that many bytes through readStream. A negative length
		/// returns null without reading further. A body cut short does not throw but gives a
		/// shorter array, while a short prefix does throw, from fromStream16.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 129, 98, 104, 101, 131 })]
		public static byte[] readStreamOpaque16(global::valmebex.ByteInputStream stream)
		{
		    int length = global::valmebex.NetworkBuffer.readStream16(stream);
		    if (length < 0)
		    {
		        return null;
		    }
		    return global::valmebex.NetworkBuffer.readStream(length, stream);
		}
		
		/// <summary>
		/// 3-byte length prefix, with the same null result for a negative length and the same
		/// tolerance of a short body.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 126, 130, 104, 101, 131 })]
		public static byte[] readStreamOpaque24(global::valmebex.ByteInputStream stream)
		{
		    int length = global::valmebex.NetworkBuffer.readStream24(stream);
		    if (length < 0)
		    {
		        return null;
		    }
		    return global::valmebex.NetworkBuffer.readStream(length, stream);
		}
		
		/// <summary>
		/// The long from readStream32 is narrowed to int first; a value of 2^31 or more becomes
		/// negative after the cast, and the method then returns null instead of reading.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 123, 162, 105, 101, 131 })]
		public static byte[] readStreamOpaque32(global::valmebex.ByteInputStream stream)
		{
		    int length = (int)global::valmebex.NetworkBuffer.readStream32(stream);
		    if (length < 0)
		    {
		        return null;
		    }
		    return global::valmebex.NetworkBuffer.readStream(length, stream);
		}
		
		/// <summary>
		/// The prefix is a single raw read() result, so a negative return from the stream yields
		/// null; a prefix of 3 reads the next three bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 119, 66, 104, 101, 131 })]
		public static byte[] readStreamOpaque8(global::valmebex.ByteInputStream stream)
		{
		    int length = global::valmebex.NetworkBuffer.readStream8(stream);
		    if (length < 0)
		    {
		        return null;
		    }
		    return global::valmebex.NetworkBuffer.readStream(length, stream);
		}

		/// <summary>
		/// Appends the bytes to the end of the collection with addRange; nothing is written at a
		/// position, so bytes land in the order the calls are made.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 98, 98, 106 })]
		public static void writeBuffer(byte[] value, global::valmebex.ByteCollection buffer)
		{
		    buffer.addRange(value);
		}
		
		/// <summary>
		/// Converts with toBytes16 and appends the result to the buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 96, 130, 111 })]
		public static void writeBuffer16(int value, global::valmebex.ByteCollection buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer(global::valmebex.NetworkBuffer.toBytes16(value), buffer);
		}
		
		/// <summary>
		/// Converts with toBytes24 and appends the result to the buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 94, 162, 111 })]
		public static void writeBuffer24(int value, global::valmebex.ByteCollection buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer(global::valmebex.NetworkBuffer.toBytes24(value), buffer);
		}

		/// <summary>
		/// Converts with toBytes32 and appends the result to the buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 91, 66, 111 })]
		public static void writeBuffer32(long value, global::valmebex.ByteCollection buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer(global::valmebex.NetworkBuffer.toBytes32(value), buffer);
		}
		
		/// <summary>
		/// Converts with toBytes40 and appends the result to the buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 89, 98, 111 })]
		public static void writeBuffer40(long value, global::valmebex.ByteCollection buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer(global::valmebex.NetworkBuffer.toBytes40(value), buffer);
		}
		
		/// <summary>
		/// Converts with toBytes48 and appends the result to the buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 87, 130, 111 })]
		public static void writeBuffer48(long value, global::valmebex.ByteCollection buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer(global::valmebex.NetworkBuffer.toBytes48(value), buffer);
		}
		
		/// <summary>
		/// Converts with toBytes56 and appends the result to the buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 85, 162, 111 })]
		public static void writeBuffer56(long value, global::valmebex.ByteCollection buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer(global::valmebex.NetworkBuffer.toBytes56(value), buffer);
		}
		
		/// <summary>
		/// Converts with toBytes64 and appends the result to the buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 82, 66, 111 })]
		public static void writeBuffer64(long value, global::valmebex.ByteCollection buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer(global::valmebex.NetworkBuffer.toBytes64(value), buffer);
		}
		
		/// <summary>
		/// Appends a single byte; toBytes8 drops everything above the low 8 bits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 80, 98, 111 })]
		public static void writeBuffer8(int value, global::valmebex.ByteCollection buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer(global::valmebex.NetworkBuffer.toBytes8(value), buffer);
		}

		/// <summary>
		/// The (byte) cast keeps the low 8 bits, so 300 becomes 44 and -1 becomes 255; no error is
		/// raised for out-of-range values.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(1192)] 
		public static byte[] toBytes8(int value)
		{
		    return new byte[] { (byte)value };
		}
		
		/// <summary>
		/// Delegates to Binary.toBytes64 with false as the second argument, the same flag every
		/// wider writer in this class uses.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(1183)] 
		public static byte[] toBytes64(long value)
		{
		    return global::valmebex.Binary.toBytes64(value, false);
		}
		
		/// <summary>
		/// Delegates to Binary.toBytes56 with false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(1174)] 
		public static byte[] toBytes56(long value)
		{
		    return global::valmebex.Binary.toBytes56(value, false);
		}
		
		/// <summary>
		/// Delegates to Binary.toBytes48 with false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(1165)] 
		public static byte[] toBytes48(long value)
		{
		    return global::valmebex.Binary.toBytes48(value, false);
		}
		
		/// <summary>
		/// Delegates to Binary.toBytes40 with false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(1156)] 
		public static byte[] toBytes40(long value)
		{
		    return global::valmebex.Binary.toBytes40(value, false);
		}
		
		/// <summary>
		/// Delegates to Binary.toBytes32 with false; it takes a long value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(1147)] 
		public static byte[] toBytes32(long value)
		{
		    return global::valmebex.Binary.toBytes32(value, false);
		}
		
		/// <summary>
		/// Delegates to Binary.toBytes24 with false; it takes an int value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(1138)] 
		public static byte[] toBytes24(int value)
		{
		    return global::valmebex.Binary.toBytes24(value, false);
		}
		
		/// <summary>
		/// Delegates to Binary.toBytes16 with false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(1129)] 
		public static byte[] toBytes16(int value)
		{
		    return global::valmebex.Binary.toBytes16(value, false);
		}
		
		/// <summary>
		/// Writes the 64-bit encoding at offset; writeData leaves offsetPlus at offset + the
		/// encoded length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 12, 130, 113 })]
		public static void writeData64(long value, byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData(global::valmebex.NetworkBuffer.toBytes64(value), data, offset, offsetPlus);
		}
		
		/// <summary>
		/// Writes the 56-bit encoding at offset and advances offsetPlus past it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 18, 130, 113 })]
		public static void writeData56(long value, byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData(global::valmebex.NetworkBuffer.toBytes56(value), data, offset, offsetPlus);
		}

		/// <summary>
		/// Writes the 48-bit encoding at offset and advances offsetPlus past it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 24, 130, 113 })]
		public static void writeData48(long value, byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData(global::valmebex.NetworkBuffer.toBytes48(value), data, offset, offsetPlus);
		}

		/// <summary>
		/// Writes the 40-bit encoding at offset and advances offsetPlus past it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 33, 98, 113 })]
		public static void writeData40(long value, byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData(global::valmebex.NetworkBuffer.toBytes40(value), data, offset, offsetPlus);
		}

		/// <summary>
		/// Copies all of value into data at offset with BitAssistant.copy, then sets offsetPlus to
		/// offset plus value's length. The target array does not grow, so data must already have
		/// room. Example: a 3-byte value at offset 5 fills positions 5 to 7 and leaves offsetPlus
		/// at 8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 54, 98, 112, 113 })]
		public static void writeData(byte[] value, byte[] data, int offset, global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.BitAssistant.copy(value, 0, data, offset, ArrayExtensions.getLength
				(value));
		    offsetPlus.setValue(offset + ArrayExtensions.getLength(value));
		}
		
		/// <summary>
		/// Encodes with toBytes16 and writes at offset through writeData.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 51, 98, 113 })]
		public static void writeData16(int value, byte[] data, int offset, global::valmebex.IntegerHolder 
				offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData(global::valmebex.NetworkBuffer.toBytes16(value), 
				data, offset, offsetPlus);
		}
		
		/// <summary>
		/// Encodes with toBytes24 and writes at offset through writeData.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 42, 130, 113 })]
		public static void writeData24(int value, byte[] data, int offset, global::valmebex.IntegerHolder 
				offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData(global::valmebex.NetworkBuffer.toBytes24(value), 
				data, offset, offsetPlus);
		}
		
		/// <summary>
		/// Encodes with toBytes32 and writes at offset through writeData.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 39, 98, 113 })]
		public static void writeData32(long value, byte[] data, int offset, global::valmebex.IntegerHolder 
				offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData(global::valmebex.NetworkBuffer.toBytes32(value), 
				data, offset, offsetPlus);
		}
		
		/// <summary>
		/// Writes one byte at offset; offset 2 leaves offsetPlus at 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 9, 98, 113 })]
		public static void writeData8(int value, byte[] data, int offset, global::valmebex.IntegerHolder 
				offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData(global::valmebex.NetworkBuffer.toBytes8(value), 
				data, offset, offsetPlus);
		}
		
		/// <summary>
		/// Writes the length prefix at offset and the bytes right after it. The prefix call sets
		/// offsetPlus to offset + 2, and writeData then resets it to offset + 2 + length; a 4-byte
		/// value at offset 0 takes positions 0 to 5 and leaves offsetPlus at 6.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 0, 130, 111, 108 })]
		public static void writeDataOpaque16(byte[] value, byte[] data, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData16(ArrayExtensions.getLength(value), data, 
				offset, offsetPlus);
		    global::valmebex.NetworkBuffer.writeData(value, data, offset + 2, offsetPlus);
		}
		
		/// <summary>
		/// 3-byte prefix version: the block starts at offset + 3, so a 2-byte value at offset 1
		/// takes positions 1 to 5 and leaves offsetPlus at 6.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 250, 162, 111, 108 })]
		public static void writeDataOpaque24(byte[] value, byte[] data, int offset, 
				global::valmebex.IntegerHolder offsetPlus)

		{
		    global::valmebex.NetworkBuffer.writeData24(ArrayExtensions.getLength(value), data, 
				offset, offsetPlus);
		    global::valmebex.NetworkBuffer.writeData(value, data, offset + 3, offsetPlus);
		}
		
		/// <summary>
		/// 4-byte prefix version; the int array length widens to long for writeData32 and the block
		/// starts at offset + 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 247, 162, 112, 108 })]
		public static void writeDataOpaque32(byte[] value, byte[] data, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData32(ArrayExtensions.getLength(value), data, 
				offset, offsetPlus);
		    global::valmebex.NetworkBuffer.writeData(value, data, offset + 4, offsetPlus);
		}
		
		/// <summary>
		/// 5-byte prefix version; the block starts at offset + 5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 240, 66, 112, 108 })]
		public static void writeDataOpaque40(byte[] value, byte[] data, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData40(ArrayExtensions.getLength(value), data, 
				offset, offsetPlus);
		    global::valmebex.NetworkBuffer.writeData(value, data, offset + 5, offsetPlus);
		}
		
		/// <summary>
		/// 6-byte prefix version; the block starts at offset + 6.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 234, 98, 112, 108 })]
		public static void writeDataOpaque48(byte[] value, byte[] data, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData48(ArrayExtensions.getLength(value), data, 
				offset, offsetPlus);
		    global::valmebex.NetworkBuffer.writeData(value, data, offset + 6, offsetPlus);
		}
		
		/// <summary>
		/// 7-byte prefix version; the block starts at offset + 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 228, 130, 112, 108 })]
		public static void writeDataOpaque56(byte[] value, byte[] data, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData56(ArrayExtensions.getLength(value), data, 
				offset, offsetPlus);
		    global::valmebex.NetworkBuffer.writeData(value, data, offset + 7, offsetPlus);
		}
		
		/// <summary>
		/// 8-byte prefix version; the block starts at offset + 8, so an empty value still uses
		/// eight bytes and leaves offsetPlus at offset + 8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 222, 162, 112, 108 })]
		public static void writeDataOpaque64(byte[] value, byte[] data, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData64((long)ArrayExtensions.getLength(value), 
				data, offset, offsetPlus);
		    global::valmebex.NetworkBuffer.writeData(value, data, offset + 8, offsetPlus);
		}
		
		/// <summary>
		/// 1-byte prefix: toBytes8 keeps only the low 8 bits of the length, so a 300-byte value
		/// gets a prefix of 44 while all 300 bytes are still copied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 215, 66, 111, 108 })]
		public static void writeDataOpaque8(byte[] value, byte[] data, int offset, 
				global::valmebex.IntegerHolder offsetPlus)
		{
		    global::valmebex.NetworkBuffer.writeData8(ArrayExtensions.getLength(value), data, 
				offset, offsetPlus);
		    global::valmebex.NetworkBuffer.writeData(value, data, offset + 1, offsetPlus);
		}
		
		/// <summary>
		/// Hands the whole array to the stream's writeBuffer in one call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 210, 162, 106 })]
		public static void writeStream(byte[] value, global::valmebex.ByteOutputStream stream)
		{
		    stream.writeBuffer(value);
		}
		
		/// <summary>
		/// Encodes with toBytes16 and writes the bytes to the stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 207, 66, 111 })]
		public static void writeStream16(int value, global::valmebex.ByteOutputStream stream)
		{
		    global::valmebex.NetworkBuffer.writeStream(global::valmebex.NetworkBuffer.toBytes16(value), 
				stream);
		}
		
		/// <summary>
		/// Encodes with toBytes24 and writes the bytes to the stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 205, 98, 111 })]
		public static void writeStream24(int value, global::valmebex.ByteOutputStream stream)
		{
		    global::valmebex.NetworkBuffer.writeStream(global::valmebex.NetworkBuffer.toBytes24(value), 
				stream);
		}
		
		/// <summary>
		/// Encodes with toBytes32 and writes the bytes to the stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 203, 130, 111 })]
		public static void writeStream32(long value, global::valmebex.ByteOutputStream stream)
		{
		    global::valmebex.NetworkBuffer.writeStream(global::valmebex.NetworkBuffer.toBytes32(value), 
				stream);
		}
		
		/// <summary>
		/// Encodes with toBytes40 and writes the bytes to the stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 201, 162, 111 })]
		public static void writeStream40(long value, global::valmebex.ByteOutputStream stream)
		{
		    global::valmebex.NetworkBuffer.writeStream(global::valmebex.NetworkBuffer.toBytes40(value), 
				stream);
		}
		
		/// <summary>
		/// Encodes with toBytes48 and writes the bytes to the stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 198, 66, 111 })]
		public static void writeStream48(long value, global::valmebex.ByteOutputStream stream)
		{
		    global::valmebex.NetworkBuffer.writeStream(global::valmebex.NetworkBuffer.toBytes48(value), 
				stream);
		}
		
		/// <summary>
		/// Encodes with toBytes56 and writes the bytes to the stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 196, 98, 111 })]
		public static void writeStream56(long value, global::valmebex.ByteOutputStream stream)
		{
		    global::valmebex.NetworkBuffer.writeStream(global::valmebex.NetworkBuffer.toBytes56(value), 
				stream);
		}
		
		/// <summary>
		/// Encodes with toBytes64 and writes the bytes to the stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 194, 130, 111 })]
		public static void writeStream64(long value, global::valmebex.ByteOutputStream stream)

		{

		    global::valmebex.NetworkBuffer.writeStream(global::valmebex.NetworkBuffer.toBytes64(value), 
				stream);
		}
		
		/// <summary>
		/// Writes one byte holding the low 8 bits of value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 192, 162, 111 })]
		public static void writeStream8(int value, global::valmebex.ByteOutputStream stream)
		{
		    global::valmebex.NetworkBuffer.writeStream(global::valmebex.NetworkBuffer.toBytes8(value), 
				stream);
		}
		
		/// <summary>
		/// Appends a 2-byte length prefix and then the bytes; both steps append, so the prefix
		/// always comes first in the collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 78, 130, 109, 106 })]
		public static void writeBufferOpaque16(byte[] value, global::valmebex.ByteCollection buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer16(ArrayExtensions.getLength(value), 
				buffer);
		    global::valmebex.NetworkBuffer.writeBuffer(value, buffer);
		}
		
		/// <summary>
		/// Appends a 3-byte length prefix followed by the bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 75, 66, 109, 106 })]
		public static void writeBufferOpaque24(byte[] value, global::valmebex.ByteCollection buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer24(ArrayExtensions.getLength(value), 
				buffer);
		    global::valmebex.NetworkBuffer.writeBuffer(value, buffer);
		}
		
		/// <summary>
		/// Appends a 4-byte length prefix, the int length widened to long, followed by the bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 73, 130, 110, 106 })]
		public static void writeBufferOpaque32(byte[] value, global::valmebex.ByteCollection 
				buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer32(ArrayExtensions.getLength(value), 
				buffer);
		    global::valmebex.NetworkBuffer.writeBuffer(value, buffer);
		}
		
		/// <summary>
		/// Appends a 5-byte length prefix followed by the bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 70, 66, 110, 106 })]
		public static void writeBufferOpaque40(byte[] value, global::valmebex.ByteCollection 
				buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer40(ArrayExtensions.getLength(value), 
				buffer);
		    global::valmebex.NetworkBuffer.writeBuffer(value, buffer);
		}
		
		/// <summary>
		/// Appends a 6-byte length prefix followed by the bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 68, 130, 110, 106 })]
		public static void writeBufferOpaque48(byte[] value, global::valmebex.ByteCollection 
				buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer48(ArrayExtensions.getLength(value), 
				buffer);
		    global::valmebex.NetworkBuffer.writeBuffer(value, buffer);
		}
		
		/// <summary>
		/// Appends a 7-byte length prefix followed by the bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 65, 66, 110, 106 })]
		public static void writeBufferOpaque56(byte[] value, global::valmebex.ByteCollection 
				buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer56(ArrayExtensions.getLength(value), 
				buffer);
		    global::valmebex.NetworkBuffer.writeBuffer(value, buffer);
		}
		
		/// <summary>
		/// Appends an 8-byte length prefix followed by the bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 63, 130, 110, 106 })]
		public static void writeBufferOpaque64(byte[] value, global::valmebex.ByteCollection 
				buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer64(ArrayExtensions.getLength(value), 
				buffer);
		    global::valmebex.NetworkBuffer.writeBuffer(value, buffer);
		}
		
		/// <summary>
		/// Appends a 1-byte length prefix followed by the bytes; as with writeDataOpaque8, lengths
		/// above 255 keep only their low 8 bits in the prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 60, 66, 109, 106 })]
		public static void writeBufferOpaque8(byte[] value, global::valmebex.ByteCollection 
				buffer)
		{
		    global::valmebex.NetworkBuffer.writeBuffer8(ArrayExtensions.getLength(value), buffer);
		    global::valmebex.NetworkBuffer.writeBuffer(value, buffer);
		}

		/// <summary>
		/// Holder-free copy of value into data at offset; the end position is offset + the value's
		/// length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 58, 162, 99, 104, 106, 104 })]
		public static void writeData(byte[] value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeData(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free 16-bit write at offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 49, 162, 99, 104, 106, 104 })]
		public static void writeData16(int value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeData16(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free 24-bit write at offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 45, 66, 99, 104, 106, 104 })]
		public static void writeData24(int value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeData24(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free 32-bit write at offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 37, 162, 99, 104, 106, 104 })]
		public static void writeData32(long value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeData32(value, data, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 40-bit write at offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 31, 162, 99, 104, 106, 104 })]
		public static void writeData40(long value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeData40(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free 48-bit write at offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 27, 66, 99, 104, 106, 104 })]
		public static void writeData48(long value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeData48(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free 56-bit write at offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 21, 66, 99, 104, 106, 104 })]
		public static void writeData56(long value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeData56(value, data, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free 64-bit write at offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 15, 66, 99, 104, 106, 104 })]
		public static void writeData64(long value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeData64(value, data, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free single-byte write at offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 7, 162, 99, 104, 106, 104 })]
		public static void writeData8(int value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeData8(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free opaque write with a 2-byte prefix; the block ends at offset + 2 + the
		/// value's length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 3, 66, 99, 104, 106, 104 })]
		public static void writeDataOpaque16(byte[] value, byte[] data, int offset)
		
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeDataOpaque16(value, data, offset, integerHolder);
		}

		/// <summary>
		/// Holder-free opaque write with a 3-byte prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 253, 98, 99, 104, 106, 104 })]
		public static void writeDataOpaque24(byte[] value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeDataOpaque24(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free opaque write with a 4-byte prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 244, 130, 99, 104, 106, 104 })]
		public static void writeDataOpaque32(byte[] value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeDataOpaque32(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free opaque write with a 5-byte prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 238, 162, 99, 104, 106, 104 })]
		public static void writeDataOpaque40(byte[] value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeDataOpaque40(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free opaque write with a 6-byte prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 231, 66, 99, 104, 106, 104 })]
		public static void writeDataOpaque48(byte[] value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeDataOpaque48(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free opaque write with a 7-byte prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 225, 98, 99, 104, 106, 104 })]
		public static void writeDataOpaque56(byte[] value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeDataOpaque56(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free opaque write with an 8-byte prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 219, 130, 99, 104, 106, 104 })]
		public static void writeDataOpaque64(byte[] value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeDataOpaque64(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Holder-free opaque write with a 1-byte prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 213, 162, 99, 104, 106, 104 })]
		public static void writeDataOpaque8(byte[] value, byte[] data, int offset)
		{
		    global::valmebex.IntegerHolder integerHolder = new global::valmebex.IntegerHolder(0);
		    global::valmebex.NetworkBuffer.writeDataOpaque8(value, data, offset, integerHolder);
		}
		
		/// <summary>
		/// Writes a 2-byte length prefix and then the bytes to the stream, in that order;
		/// readStreamOpaque16 reads the same layout back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 189, 66, 109, 106 })]
		public static void writeStreamOpaque16(byte[] value, global::valmebex.ByteOutputStream stream)
		{
		    global::valmebex.NetworkBuffer.writeStream16(ArrayExtensions.getLength(value), stream);
		    global::valmebex.NetworkBuffer.writeStream(value, stream);
		}
		
		/// <summary>
		/// Writes a 3-byte length prefix and then the bytes; readStreamOpaque24 reads this layout
		/// back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 187, 130, 109, 106 })]
		public static void writeStreamOpaque24(byte[] value, global::valmebex.ByteOutputStream stream)
		{
		    global::valmebex.NetworkBuffer.writeStream24(ArrayExtensions.getLength(value), stream);
		    global::valmebex.NetworkBuffer.writeStream(value, stream);
		}
		
		/// <summary>
		/// Writes a 4-byte length prefix and then the bytes; readStreamOpaque32 reads this layout
		/// back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 184, 66, 110, 106 })]
		public static void writeStreamOpaque32(byte[] value, global::valmebex.ByteOutputStream 
				stream)
		{
		    global::valmebex.NetworkBuffer.writeStream32(ArrayExtensions.getLength(value), stream);
		    global::valmebex.NetworkBuffer.writeStream(value, stream);
		}
		
		/// <summary>
		/// Writes a 5-byte length prefix and then the bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 182, 130, 110, 106 })]
		public static void writeStreamOpaque40(byte[] value, global::valmebex.ByteOutputStream 
				stream)
		{
		    global::valmebex.NetworkBuffer.writeStream40(ArrayExtensions.getLength(value), stream);
		    global::valmebex.NetworkBuffer.writeStream(value, stream);
		}
		
		/// <summary>
		/// Writes a 6-byte length prefix and then the bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 179, 66, 110, 106 })]
		public static void writeStreamOpaque48(byte[] value, global::valmebex.ByteOutputStream 
				stream)
		{
		    global::valmebex.NetworkBuffer.writeStream48(ArrayExtensions.getLength(value), stream);
		    global::valmebex.NetworkBuffer.writeStream(value, stream);
		}
		
		/// <summary>
		/// Writes a 7-byte length prefix and then the bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 177, 130, 110, 106 })]
		public static void writeStreamOpaque56(byte[] value, global::valmebex.ByteOutputStream 
				stream)
		{
		    global::valmebex.NetworkBuffer.writeStream56(ArrayExtensions.getLength(value), stream);
		    global::valmebex.NetworkBuffer.writeStream(value, stream);
		}
		
		/// <summary>
		/// Writes an 8-byte length prefix and then the bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 174, 66, 110, 106 })]
		public static void writeStreamOpaque64(byte[] value, global::valmebex.ByteOutputStream 
				stream)
		{
		    global::valmebex.NetworkBuffer.writeStream64(ArrayExtensions.getLength(value), stream);
		    global::valmebex.NetworkBuffer.writeStream(value, stream);
		}
		
		/// <summary>
		/// Writes a 1-byte length prefix and then the bytes; the prefix keeps only the low 8 bits
		/// of the length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 172, 130, 109, 106 })]
		public static void writeStreamOpaque8(byte[] value, global::valmebex.ByteOutputStream stream)
		{
		    global::valmebex.NetworkBuffer.writeStream8(ArrayExtensions.getLength(value), stream);
		    global::valmebex.NetworkBuffer.writeStream(value, stream);
		}
	}
}
