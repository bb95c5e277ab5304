/*
 * Computes and checks a CRC-32 based fingerprint over the bytes a STUN message buffer spans. Both
 * directions temporarily overwrite the message's 16-bit length field at byte offset 2, so that the
 * checksum sees a length that already counts this attribute. They then restore the old value in a
 * finally block, even when the check throws. writeValueTo therefore needs setMessageBuffer to have
 * been called first.
 */
using java.lang;

namespace valmebex.mitavik.stun
{
	public class FingerprintAttribute : Attribute
	{
		private valmebex.mitavik.DataBuffer _messageBuffer;
		private static Crc32 __crc32;
		private static long _xorValue;
		#region Attributes

		public FingerprintAttribute()
		{

		}

		public static valmebex.mitavik.stun.FingerprintAttribute readValueFrom(valmebex.mitavik.DataBuffer buffer, int offset, valmebex.mitavik.DataBuffer messageBuffer)
		{
			var attribute = new valmebex.mitavik.stun.FingerprintAttribute();

			var lengthOffset = sizeof(short);
			var messageLength = messageBuffer.read16(lengthOffset);

			try
			{
				// A 52-byte buffer gets length 32 plus this attribute's total length. The stored
				// value XORed with _xorValue must equal the CRC of the buffer with that length in
				// place.
				messageBuffer.write16((messageBuffer.getLength() - 20) + attribute.getLength(), lengthOffset);
				if ((buffer.read32(offset) ^ valmebex.mitavik.stun.FingerprintAttribute._xorValue) != valmebex.mitavik.stun.FingerprintAttribute.getCheckSum(messageBuffer))
				{
					var ex = new java.lang.Exception("Supplied checksum does not match calculated checksum.");
					throw new java.lang.RuntimeException(ex);
				}
			}
			finally
			{
				// Runs both on success and on the mismatch exception, so the caller's buffer keeps
				// its original length field.
				messageBuffer.write16(messageLength, lengthOffset);
			}

			return attribute;
		}

		private static long getCheckSum(valmebex.mitavik.DataBuffer messageBuffer)
		{
			// Covers getLength bytes starting at the buffer's index, so the caller decides which
			// bytes are included.
			return valmebex.mitavik.stun.FingerprintAttribute.__crc32.compute(messageBuffer.getData(), messageBuffer.getIndex(), messageBuffer.getLength());
		}
		#endregion
		#region Operations

		public virtual void setMessageBuffer(valmebex.mitavik.DataBuffer value)
		{
			this._messageBuffer = value;
		}

		public virtual valmebex.mitavik.DataBuffer getMessageBuffer()
		{
			return this._messageBuffer;
		}
		#endregion

		public override int getTypeValue()
		{
			return getFingerprintType();
		}

		protected internal override int getValueLength()
		{
			return 4;
		}

		public override string toString()
		{
			return "FINGERPRINT";
		}

		protected internal override void writeValueTo(valmebex.mitavik.DataBuffer buffer, int offset)
		{
			if (getMessageBuffer() == null)
			{
				var ex = new java.lang.Exception("Message buffer must be set before writing fingerprint attribute.");
				throw new java.lang.RuntimeException(ex);
			}

			// Store off the original message length then write the
			// new message length that factors in this message attribute.
			int lengthOffset = sizeof(short);
			var messageLength = getMessageBuffer().read16(lengthOffset);
			try
			{
				getMessageBuffer().write16((getMessageBuffer().getLength() - 20) + this.getLength(), lengthOffset);
				// The written value is the CRC XORed with _xorValue, the same transform that
				// readValueFrom applies before comparing.
				buffer.write32(valmebex.mitavik.stun.FingerprintAttribute.getCheckSum(getMessageBuffer()) ^ valmebex.mitavik.stun.FingerprintAttribute._xorValue, offset);
			}
			finally
			{
				getMessageBuffer().write16(messageLength, lengthOffset);
			}
		}
		#region Constructors

		static FingerprintAttribute()
		{
			// Set once for the type and shared by every instance and both static paths.
			_xorValue = 0x5354554E;
			__crc32 = new Crc32(Crc32.getCrc32Polynomial());
		}

		#endregion
	}
}
