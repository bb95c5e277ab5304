/*
 * Holds, reads and writes an ERROR-CODE attribute value: a numeric code split into a hundreds byte
 * and a remainder byte, followed by a UTF-8 reason phrase. readValueFrom and writeValueTo share
 * the layout of two zero bytes, two code bytes and the reason. readValueFrom and the constructors
 * both go through setCode and setReason, so parsed and built values get the same range checks.
 */
using java.lang;

namespace valmebex.mitavik.stun
{
	public class ErrorCodeAttribute : Attribute
	{
		private int __code;
		private string __reason;
		
		#region Attributes

		public static valmebex.mitavik.stun.ErrorCodeAttribute readValueFrom(valmebex.mitavik.DataBuffer buffer, int offset, int length)
		{
			// Skips the two bytes that writeValueTo fills with zero; after each read, the holder's
			// value is taken as the next offset.
			offset += 2;
			var hundredsOffset = new IntegerHolder(offset);
			var codeHundreds = buffer.read8(offset, hundredsOffset);
			offset = hundredsOffset.getValue();
			var tensOffset = new IntegerHolder(offset);
			var codeTens = buffer.read8(offset, tensOffset);
			offset = tensOffset.getValue();
			// The reason is the value length minus the four fixed bytes, with surrounding
			// whitespace trimmed.
			var reason = java.lang.String.instancehelper_trim(buffer.readUtf8String(offset, length - 4));

			var attribute = new valmebex.mitavik.stun.ErrorCodeAttribute();

			// Bytes 4 and 1 give 401; a sum below 300 or above 699, e.g. 2 and 0 giving 200, makes
			// setCode throw.
			attribute.setCode((codeHundreds * 100) + codeTens);
			attribute.setReason(reason);

			return attribute;
		}
		#endregion
		#region Operations

		public virtual int getCode()
		{
			return this.__code;
		}

		public virtual void setCode(int value)
		{
			if (value < 300 || value > 699)
			{
				var ex = new java.lang.Exception("code must be in the range of 300 to 699.");
				throw new java.lang.RuntimeException(ex);
			}

			this.__code = value;
		}

		public virtual string getReason()
		{
			return this.__reason;
		}

		public virtual void setReason(string value)
		{
			// The limit counts string characters, not the UTF-8 bytes that getValueLength adds.
			if (value.Length > 127)
			{
				var ex = new java.lang.Exception("reason must have fewer than 128 characters.");
				throw new java.lang.RuntimeException(ex);
			}

			this.__reason = value;
		}
		#endregion
		#region Constructors

		private ErrorCodeAttribute()
		{

		}

		public ErrorCodeAttribute(int code)
			: this(code, null)
		{

		}

		public ErrorCodeAttribute(int code, string reason)
		{
			this.setCode(code);
			// setReason reads value.Length, so a null reason is turned into an empty string first.
			this.setReason(reason == null ? "" : reason);
		}

		public override int getTypeValue()
		{
			return getErrorCodeType();
		}

		protected internal override int getValueLength()
		{
			// Code 401 with reason "Unauthorized" (12 UTF-8 bytes) gives 16.
			return 4 + valmebex.mitavik.Utf8.getByteCount(getReason());
		}

		public override string toString()
		{
			return StringExtensions.format("ERROR-CODE {0} {1}", java.lang.Integer.toString(getCode()), getReason());
		}

		protected internal override void writeValueTo(valmebex.mitavik.DataBuffer buffer, int offset)
		{
			var paddingOffset = new IntegerHolder(offset);
			buffer.write16(0, offset, paddingOffset);
			offset = paddingOffset.getValue();
			var hundredsOffset = new IntegerHolder(offset);
			// 438 is written as 4 then 38, the inverse of the sum in readValueFrom.
			buffer.write8(getCode() / 100, offset, hundredsOffset);
			offset = hundredsOffset.getValue();
			var tensOffset = new IntegerHolder(offset);
			buffer.write8(getCode() % 100, offset, tensOffset);
			offset = tensOffset.getValue();
			buffer.writeBytes(valmebex.mitavik.Utf8.encode(getReason()), offset);
		}
		#endregion
	}
}
