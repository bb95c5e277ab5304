/*
 * Represents an error cause reporting that a DATA chunk carried no user data, and converts it to
 * and from an 8-byte wire form that holds the cause code, the length and a 32-bit TSN. parseBytes
 * reads the TSN and reports how many bytes it consumed through offsetPlus, and getBytes writes the
 * same layout back.
 */
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using java.util;
using Math = System.Math;
using StringBuilder = System.Text.StringBuilder;

namespace valmebex.mitavik
{
	internal class SctpNoUserData : SctpErrorCause
	{
		/// <summary>
		/// Stored as a long although the wire field is 32 bits, so the field's full 32-bit value
		/// fits without sign trouble.
		/// </summary>
		private long _tsn;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 136, 66, 104, 118, 159, 10, 98,
			104
		})]
		public static SctpNoUserData parseBytes(byte[] bytes, IntegerHolder offsetPlus)
		{
			try
			{
				// The consumed count is set before reading. If the read below throws, the catch
				// path resets it to 0.
				offsetPlus.setValue(8);
				Log.debug(StringExtensions.format("SCTP Error: no user data transmitted in DATA chunk.", new object[0]));
				// The TSN sits at byte 4, after the 2-byte cause code and the 2-byte length that
				// this parser does not check.
				return new SctpNoUserData(Binary.fromBytes32(bytes, 4, false));
			}
			catch (System.Exception)
			{
			}
			offsetPlus.setValue(0);
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 140, 162, 103, 115, 110, 115
		})]
		public static byte[] getBytes(SctpNoUserData cause)
		{
			ByteCollection byteCollection = new ByteCollection();
			byteCollection.addRange(Binary.toBytes16(cause.getCauseCode(), false));
			// The length is fixed at 8: two bytes of code, two of length and four of TSN, matching
			// the 8 that parseBytes reports as consumed.
			byteCollection.addRange(Binary.toBytes16(8, false));
			byteCollection.addRange(Binary.toBytes32(cause.getTsn(), false));
			return byteCollection.toArray();
		}

		[LineNumberTable(19)]
		public virtual long getTsn()
		{
			return _tsn;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 134, 162, 105, 105, 106
		})]
		public SctpNoUserData(long tsn)
		{
			// The constructor always fixes the cause code at 9, so every instance built here
			// serializes with that code.
			setCauseCode(9);
			setTsn(tsn);
		}

		[LineNumberTable(new byte[]
		{
			159, 132, 98, 104
		})]
		public virtual void setTsn(long value)
		{
			_tsn = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(7)]
		public override byte[] getBytes()
		{
			return getBytes(this);
		}
	}
}
