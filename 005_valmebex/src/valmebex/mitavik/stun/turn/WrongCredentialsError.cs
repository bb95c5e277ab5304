/*
 * Represents a TURN 441 Wrong Credentials failure as an Error with the StunTurnWrongCredentials
 * code. getDescription joins the code text and the trimmed message.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik.stun.turn
{
    public class WrongCredentialsError : valmebex.mitavik.stun.Error
    {

		
		public WrongCredentialsError(string message) : base(valmebex.mitavik.ErrorCode.StunTurnWrongCredentials, message)
		{
		}

		
		public override string getDescription()
		{
			string errorCode = base.getErrorCode().toString();
			// A null message is replaced in the base by a default that stays after this call.
			if (base.getMessage() == null)
			{
				base.setMessage("Server responded with 441 Wrong Credentials.");
			}
			string message = base.getMessage();
			return StringExtensions.concat(errorCode, " ", java.lang.String.instancehelper_trim(message));
		}

		public WrongCredentialsError() : this((string)null)
		{
		}
	}
}
