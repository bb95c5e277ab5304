/*
 * Error with code StunTurnConnectionAlreadyExists. getDescription returns the code's text plus the
 * trimmed message, and stores a fixed default message first when none was given.
 */
using System;

namespace valmebex.mitavik.stun.turn
{
    public class ConnectionAlreadyExistsError : Error
    {
        public ConnectionAlreadyExistsError(String message)
            : base(ErrorCode.StunTurnConnectionAlreadyExists, message)
        {
        }

        public ConnectionAlreadyExistsError()
            : this(null)
        {
        }

        public override String getDescription()
        {
            String str = this.getErrorCode().toString();
            // setMessage makes the default permanent, so later getMessage calls see it rather than
            // null.
            if (this.getMessage() == null)
            {
                this.setMessage("Server responded with 446 Connection Already Exists.");
            }
            String message = this.getMessage();
            return str + " " + java.lang.String.instancehelper_trim(message);
        }
    }
}
