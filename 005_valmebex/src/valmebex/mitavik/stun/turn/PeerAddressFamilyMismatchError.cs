/*
 * An Error with ErrorCode.StunTurnPeerAddressFamilyMismatch, described as the code's text, a space
 * and the trimmed message. If the message is null, getDescription first saves a default message on
 * the instance and builds the description from that.
 */
using System;

using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class PeerAddressFamilyMismatchError : Error
	{
		[LineNumberTable(new byte[] { 159, 135, 130, 111 })]
		public PeerAddressFamilyMismatchError(string message)
			: base(ErrorCode.StunTurnPeerAddressFamilyMismatch, message)
		{
		}

		[LineNumberTable(new byte[] { 159, 139, 162, 109, 105, 140, 104 })]
		public override string getDescription()
		{
			var toString = getErrorCode().toString();
			if (null == getMessage())
				setMessage("Server responded with 443 Peer Address Family Mismatch.");
			var str1 = getMessage();
			return toString + " " + java.lang.String.instancehelper_trim(str1);
		}

		[LineNumberTable(new byte[] { 159, 133, 162, 106 })]
		public PeerAddressFamilyMismatchError()
			: this((string)null)
		{
		}
	}
}
