/*
 * Represents a TURN 442 Unsupported Transport Protocol failure as an Error with the
 * StunTurnUnsupportedTransportProtocol code. getDescription joins the code text and the trimmed
 * message.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik.stun.turn
{
    public class UnsupportedTransportProtocolError : valmebex.mitavik.stun.Error
    {

		
		public UnsupportedTransportProtocolError(string message) : base(valmebex.mitavik.ErrorCode.StunTurnUnsupportedTransportProtocol, message)
		{
		}

		
		public override string getDescription()
		{
			string errorCode = base.getErrorCode().toString();
			// A default message is stored in the base when none was given, so it stays after this
			// call.
			if (base.getMessage() == null)
			{
				base.setMessage("Server responded with 442 Unsupported Transport Protocol.");
			}
			string message = base.getMessage();
			return StringExtensions.concat(errorCode, " ", java.lang.String.instancehelper_trim(message));
		}

		public UnsupportedTransportProtocolError() : this((string)null)
		{
		}
	}
}
