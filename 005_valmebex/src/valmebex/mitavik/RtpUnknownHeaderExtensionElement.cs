/*
 * Reads and writes an RTP header extension element whose type has no registered handler, keeping
 * its id, form and raw payload so the element can be written back out unchanged. parseBytes
 * decodes the header and creates the element through the constructor, and fillBytes writes the
 * same header layout followed by the payload. Both methods report a size of payload plus a 1-byte
 * or 2-byte header, as getLength also computes.
 */
using java.lang;

namespace valmebex.mitavik
{
	internal class RtpUnknownHeaderExtensionElement : RtpHeaderExtensionElement
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 135, 66, 115, 127, 1, 127, 3, 120, 123, 
			115
		})]
		public static RtpUnknownHeaderExtensionElement parseBytes(DataBuffer buf, int offset, RtpHeaderExtensionForm form, IntegerHolder bytesRead)
		{
			// The header takes one byte in the one-byte form and two bytes in any other form, and
			// the payload starts right after it.
			int bytesReadDelta = (!global::valmebex.mitavik.Global.equals(form, RtpHeaderExtensionForm.OneByte) ? 2 : 1);
			// In the one-byte form the id and length both come from the single byte at offset,
			// read at positions 0 and 4; otherwise each has its own whole byte.
			int id = (!global::valmebex.mitavik.Global.equals(form, RtpHeaderExtensionForm.OneByte) ? buf.read8(offset) : buf.read4(offset, 0));
			int length8 = (!global::valmebex.mitavik.Global.equals(form, RtpHeaderExtensionForm.OneByte) ? buf.read8(offset + 1) : buf.read4(offset, 4));
			// The stored length is one less than the payload size, so a stored 0 means a 1-byte
			// payload and a stored 3 means 4 bytes.
			int length = length8 + 1;
			DataBuffer payload = buf.subset(offset + bytesReadDelta, length);
			RtpUnknownHeaderExtensionElement unknownHeaderExtensionElement = new RtpUnknownHeaderExtensionElement(form, id, length, payload);
			Log.debug(StringExtensions.format("RTP Header Extension processing: encountered not registered RTP extension header type {0}.", IntegerExtensions.toString(java.lang.Integer.valueOf(id))));
			// The reported count is the payload size plus one for the one-byte form and the payload
			// plus two for the two-byte form. A 4-byte payload gives 5 or 6.
			bytesRead.setValue(length + bytesReadDelta);
			return unknownHeaderExtensionElement;
		}

		[IKVM.Attributes.LineNumberTable(24)]
		public virtual DataBuffer getPayload()
		{
			return _payload;
		}

		private int __length;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(20)]
		public override int getLength()
		{
			// The result adds the header size to the payload size: a 4-byte payload gives 5 in the
			// one-byte form and 6 in the two-byte form.
			return __length + (global::valmebex.mitavik.Global.equals(getForm(), RtpHeaderExtensionForm.OneByte) ? 1 : 2);
		}

		private DataBuffer _payload;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 133, 130, 105, 108, 104, 104, 104
		})]
		public RtpUnknownHeaderExtensionElement(RtpHeaderExtensionForm form, int idValue, int length, DataBuffer payload)
		{
			setType(RtpHeaderExtensionType.Unknown);
			setId(idValue);
			setForm(form);
			setPayload(payload);
			// This field holds the real payload size, not the stored value, which is one less.
			__length = length;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] {
			159, 140, 66, 115, 112, 148, 111, 147, 110, 111
		})]
		internal override void fillBytes(DataBuffer buffer, int offset, IntegerHolder bytesWritten)
		{
			if (global::valmebex.mitavik.Global.equals(getForm(), RtpHeaderExtensionForm.OneByte))
			{
				buffer.write4(getId(), offset, 0);
				// Subtracting one undoes the +1 applied in parseBytes, so a parsed element writes
				// back the length byte it was read from.
				buffer.write4(__length - 1, offset, 4);
			}
			else
			{
				buffer.write8(getId(), offset);
				buffer.write8(__length - 1, offset + 1);
			}
			buffer.append(getPayload());
			// This count matches the bytesRead that parseBytes reports for the same element.
			bytesWritten.setValue(getLength());
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 131, 130, 104 })]
		private void setPayload(DataBuffer value)
		{
			_payload = value;
		}
	}
}
