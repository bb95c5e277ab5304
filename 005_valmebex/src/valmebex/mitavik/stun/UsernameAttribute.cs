/*
 * Holds the USERNAME attribute as a string capped at 512 bytes of UTF-8, a limit checked in
 * setValue. readValueFrom decodes received bytes into an instance. getValueLength and writeValueTo
 * both work from the same UTF-8 encoding, so the declared length equals the number of bytes
 * written.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik.stun
{
    public class UsernameAttribute : valmebex.mitavik.stun.Attribute
    {

        private string __value;

		public UsernameAttribute(string value)
		{
			setValue(value);
			return;
		}

		public virtual string getValue()
		{
			return __value;
		}

		
		public static valmebex.mitavik.stun.UsernameAttribute readValueFrom(valmebex.mitavik.DataBuffer buffer, int offset, int length)
		{
			// getData returns the raw array, so the buffer's own index is added to the offset. The
			// decoded text then loses trailing whitespace and NUL characters, so 'alice\0\0'
			// becomes 'alice'.
			string value = java.lang.String.instancehelper_trim(Utf8.decode(buffer.getData(), buffer.getIndex() + offset, length));
			while (java.lang.String.instancehelper_endsWith(value, "\0"))
			{
				value = StringExtensions.substring(value, 0, StringExtensions.getLength(value) - 1);
			}
			// This goes through setValue, so a received username over 512 bytes throws here too.
			valmebex.mitavik.stun.UsernameAttribute attribute = new valmebex.mitavik.stun.UsernameAttribute();
			attribute.setValue(value);
			return attribute;
		}

		
		/// <summary>
		/// Used by readValueFrom, which sets the value after construction.
		/// </summary>
		private UsernameAttribute()
		{
			return;
		}

		public virtual void setValue(string value)
		{
			// The limit counts encoded bytes, not characters. For example, 200 three-byte
			// characters make 600 bytes and are rejected with a RuntimeException, and the previous
			// value is kept.
			if (Utf8.getByteCount(value) > 512)
			{
				java.lang.Exception exception = new java.lang.Exception("value may not exceed 512 bytes in UTF-8 encoding.");
				throw new java.lang.RuntimeException(exception);
			}
			__value = value;
		}

		
		public override int getTypeValue()
		{
			return valmebex.mitavik.stun.Attribute.getUsernameType();
		}

		
		protected internal override int getValueLength()
		{
			return Utf8.getByteCount(getValue());
		}

		
		public override string toString()
		{
			return StringExtensions.format("USERNAME {0}", getValue());
		}

		
		protected internal override void writeValueTo(valmebex.mitavik.DataBuffer buffer, int offset)
		{
			buffer.writeBytes(Utf8.encode(getValue()), offset);
			return;
		}

	}
}
