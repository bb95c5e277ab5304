/*
 * An Error carrying ErrorCode.StunTurnForbidden. Its description joins the error code's text, the
 * trimmed message and a fixed sentence about administrative restrictions. When no message was
 * given, getDescription first stores a default one, so getMessage returns that default afterwards
 * too.
 */
using System;

using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class ForbiddenError : Error
	{
		[LineNumberTable(new byte[] { 159, 138, 162, 111 })]
		public ForbiddenError(string message)
			: base(ErrorCode.StunTurnForbidden, message)
		{
		}

		[LineNumberTable(new byte[] { 159, 135, 66, 106 })]
		public ForbiddenError()
			: this((string)null)
		{
		}

		[LineNumberTable(new byte[] { 159, 133, 98, 109, 105, 140, 104 })]
		public override string getDescription()
		{
			var toString = getErrorCode().toString();
			if (null == getMessage())
				setMessage("Server responded with 403 Forbidden.");
			var str1 = getMessage();
			return toString + " " + java.lang.String.instancehelper_trim(str1) + " The request was valid but cannot be performed due to administrative or similar restrictions.";
		}
	}
}
