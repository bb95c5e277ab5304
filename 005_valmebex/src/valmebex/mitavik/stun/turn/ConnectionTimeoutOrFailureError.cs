/*
 * Error with code StunTurnConnectionTimeoutOrFailure. getDescription returns the code's text plus
 * the trimmed message, and stores a default message first when none was set.
 */
using System;

namespace valmebex.mitavik.stun.turn
{
    public class ConnectionTimeoutOrFailureError : Error
    {
        public ConnectionTimeoutOrFailureError(String message)
            : base(ErrorCode.StunTurnConnectionTimeoutOrFailure, message)
        {
        }

        public ConnectionTimeoutOrFailureError()
            : this(null)
        {
        }

        public override String getDescription()
        {
            String str = this.getErrorCode().toString();
            // The default stays stored after this call, so getMessage no longer returns null.
            if (this.getMessage() == null)
            {
                this.setMessage("Server responded with 447 Connection Timeout or Failure.");
            }
            String message = this.getMessage();
            return str + " " + java.lang.String.instancehelper_trim(message);
        }
    }
}
