/*
 * Represents a STUN 420 Unknown Attribute failure and holds the optional UNKNOWN-ATTRIBUTES
 * attribute, which lists the rejected attribute type numbers. Both constructors end in the one
 * that hands StunUnknownAttribute and the message to the base. getDescription turns the code, the
 * message and the listed types into one line of text.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik.stun
{
    public class UnknownAttributeError : Error
    {

		private UnknownAttributesAttribute _unknownAttributes;

		
		public UnknownAttributeError(string message, UnknownAttributesAttribute unknownAttributes) : base(ErrorCode.StunUnknownAttribute, message)
		{
			setUnknownAttributes(unknownAttributes);
			return;
		}

		public virtual UnknownAttributesAttribute getUnknownAttributes()
		{
			return _unknownAttributes;
		}

		private void setUnknownAttributes(UnknownAttributesAttribute value)
		{
			_unknownAttributes = value;
		}

		
		public override string getDescription()
		{
			string description = base.getErrorCode().toString();
			// The default message is written into the base, so it stays after this call.
			if (base.getMessage() == null)
			{
				base.setMessage("Server responded with 420 Unknown Attribute.");
			}
			description = StringExtensions.concat(description, " ", java.lang.String.instancehelper_trim(base.getMessage()));
			// Without the attribute, the text ends after the trimmed message. With it, each type
			// is appended as a space-separated decimal, and an empty array adds None. For types
			// {3, 42} the tail reads ' . Unknow types: 3 42'.
			if (getUnknownAttributes() != null)
			{
				description = StringExtensions.concat(description, " . Unknow types:");
				if (ArrayExtensions.getLength(getUnknownAttributes().getTypes()) == 0)
				{
					description = StringExtensions.concat(description, " None.");
				}
				int[] types = getUnknownAttributes().getTypes();
				int count = types.Length;
				for (int i = 0; i < count; i++)
				{
					int type = types[i];
					description = StringExtensions.concat(description, " ", IntegerExtensions.toString(java.lang.Integer.valueOf(type)));
				}
			}
			return description;
		}

		public UnknownAttributeError(UnknownAttributesAttribute unknownAttributes) : this((string)null, unknownAttributes)
		{
		}
	}
}
