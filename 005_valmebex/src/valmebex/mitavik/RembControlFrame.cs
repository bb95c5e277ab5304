/*
 * Reads and writes a feedback frame that carries a bitrate and a list of SSRC entries, all stored
 * in the frame's DataBuffer relative to getFeedbackControlInformationOffset(). Relative to that
 * offset, bytes 0 to 3 hold four identifier bytes and byte 4 holds the entry count. Bytes 5 to 7
 * hold a 6-bit exponent followed by an 18-bit mantissa, and each 4 bytes from byte 8 on hold one
 * SSRC entry. The building constructor sizes the buffer and writes every field; the getters and
 * setters then read or rewrite those fields in place.
 */
#pragma warning disable 109


using System.Runtime.CompilerServices;

namespace valmebex.mitavik {
	public class RembControlFrame: global::valmebex.mitavik.PayloadSpecificControlFrame {
		[global::IKVM.Attributes.LineNumberTable(37)]
		public static int getRegisteredFeedbackMessageType() {
			// Passed to the base constructor as this frame's feedback message type.
			return 15;
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 126, 162, 111 })]
		public RembControlFrame(global::valmebex.mitavik.DataBuffer buffer) : base(global::valmebex.mitavik.RembControlFrame.getRegisteredFeedbackMessageType(), buffer) {
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(28)]
		public virtual int getBitrateMantissa() {
			// Takes the 18 bits that follow the 6 exponent bits in the three bytes starting at
			// getFeedbackControlInformationOffset() + 5.
			return getDataBuffer().read18(getFeedbackControlInformationOffset() + 5, 6);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(19)]
		public virtual int getBitrateExponent() {
			return getDataBuffer().read6(getFeedbackControlInformationOffset() + 5, 0);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(41)]
		private static int getRequiredBufferSize(int entryCount) {
			// Fixed header plus fixed payload header, plus 8 bytes for identifier, count and
			// bitrate, plus 4 bytes per SSRC; for 2 entries that is both headers plus 16.
			return global::valmebex.mitavik.MediaControlFrame.getFixedHeaderLength() + global::valmebex.mitavik.FeedbackControlFrame.getFixedPayloadHeaderLength() + 8 + entryCount * 4;
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 130, 117, 104, 106, 103, 112, 5, 199 })]
		public virtual long[] getSsrcEntries() {
			// The count byte decides how many 4-byte entries are read; a count of 0 yields an
			// empty array.
			int numSsrcs = getDataBuffer().read8(getFeedbackControlInformationOffset() + 4);
			long[] ssrcEntries = new long[numSsrcs];
			int x = getFeedbackControlInformationOffset() + 8;
			int i = 0;
			while (i < numSsrcs) {
				ssrcEntries[i] = getDataBuffer().read32(x);
				x += 4;
				i++;
			}
			return ssrcEntries;
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(10)]
		internal virtual long getBitrate() {
			// Widens the mantissa to long before shifting, so large exponents do not overflow int;
			// mantissa 250000 with exponent 2 gives 1000000.
			return (long) getBitrateMantissa() << getBitrateExponent();
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 123, 130, 121, 124, 115, 123, 99, 104, 111, 99, 227, 61, 231, 70, 106, 
			119, 120, 110, 60, 169 })]
		public RembControlFrame(long bitrate, long[] ssrcEntries) : this(global::valmebex.mitavik.DataBuffer.allocate(global::valmebex.mitavik.RembControlFrame.getRequiredBufferSize(global::valmebex.mitavik.ArrayExtensions.getLength(ssrcEntries)))) {
			byte[] id = new byte[] {82, 69, 77, 66};
			getDataBuffer().writeBytes(id, getFeedbackControlInformationOffset());
			// Number of SSRCs is 8 bits
			getDataBuffer().write8(global::valmebex.mitavik.ArrayExtensions.getLength(ssrcEntries), getFeedbackControlInformationOffset() + 4);
			int exponent = 0;
			// Finds the smallest exponent whose shifted 18-bit maximum (262143) still covers the
			// bitrate; for 1000000, t = 0 gives 262143 and t = 1 gives 524286, both too small, so
			// t = 2 with 1048572 is chosen.
			for (int t = 0; t < 64; t++) {
				if (bitrate <= (262143L << t)) {
					exponent = t;
					break;
				}
			}
			// Shifting right drops the low bits, so 1000003 becomes mantissa 250000 and reads back
			// as 1000000; the encoded bitrate can come out below the requested one but not above
			// it.
			int mantissa = (int) (bitrate >> exponent);
			// Exponent is 6 bits
			getDataBuffer().write6(exponent, getFeedbackControlInformationOffset() + 5, 0);
			// Mantissa is 18 bits
			getDataBuffer().write18(mantissa, getFeedbackControlInformationOffset() + 5, 6);
			// Entries follow the 8-byte block in input order, 4 bytes apiece.
			for (int i = 0; i < global::valmebex.mitavik.ArrayExtensions.getLength(ssrcEntries); i++) {
				getDataBuffer().write32(ssrcEntries[i], getFeedbackControlInformationOffset() + 8 + i * 4);
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 117, 162, 119 })]
		public virtual void setBitrateExponent(int value) {
			getDataBuffer().write6(value, getFeedbackControlInformationOffset() + 5, 0);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 114, 66, 119 })]
		public virtual void setBitrateMantissa(int value) {
			getDataBuffer().write18(value, getFeedbackControlInformationOffset() + 5, 6);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 112, 98, 99, 100, 136, 124, 119, 155, 106, 108, 113, 5, 199 })]
		public virtual void setSsrcEntries(long[] value) {
			long[] x = value;
			// A null list is written as zero entries.
			if (value == null) {
				x = new long[0];
			}
			// Resizes the buffer and rewrites the count only when the number of entries changes;
			// otherwise the existing buffer is reused and only the entries are overwritten.
			if (getDataBuffer().read8(getFeedbackControlInformationOffset() + 4) != x.Length) {
				getDataBuffer().resize(global::valmebex.mitavik.RembControlFrame.getRequiredBufferSize(x.Length));
				// Number of SSRCs is 8 bits
				getDataBuffer().write8(x.Length, getFeedbackControlInformationOffset() + 4);
			}
			int curIndex = getFeedbackControlInformationOffset() + 8;
			{
				int i = 0;
				while (i < x.Length) {
					getDataBuffer().write32(x[i], curIndex);
					curIndex += 4;
					i++;
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 107, 130, 103, 109, 103, 114, 121, 57, 169, 147, 135, 115, 105, 103, 159, 
			1, 141 })]
		public override string toString() {
			var sb = new global::java.lang.StringBuilder();
			sb.append("REMB Frame. SSRC(s): ");
			string ssrcEntries = "";
			// Joins the entries with ", " and then cuts the trailing two characters; with no
			// entries the text reads "N/A".
			if (getSsrcEntries().Length > 0) {
				foreach (long i in getSsrcEntries()) {
					ssrcEntries = StringExtensions.concat(ssrcEntries, LongExtensions.toString(global::java.lang.Long.valueOf(i)), ", ");
				}
				ssrcEntries = StringExtensions.substring(ssrcEntries, 0, StringExtensions.getLength(ssrcEntries) - 2);
			}
			else {
				ssrcEntries = "N/A";
			}
			sb.append(StringExtensions.concat(ssrcEntries, ". Bitrate: "));
			long theBitrate = getBitrate();
			// Values of -1 and above are printed followed by " bps."; anything lower prints
			// "N/A.".
			if (theBitrate >= -1L) {
				sb.append(StringExtensions.concat(LongExtensions.toString(global::java.lang.Long.valueOf(theBitrate)), " bps."));
			}
			else {
				sb.append("N/A.");
			}
			return sb.toString();
		}
	}
}
