/*
 * Error with code StunAddressFamilyNotSupported. getDescription joins the code's text and the
 * trimmed message, and first stores a fixed default when no message was given.
 */
using System;

namespace valmebex.mitavik.stun.turn
{
    public class AddressFamilyNotSupportedError : Error
    {
        public AddressFamilyNotSupportedError()
            : this(null)
        {
        }
        
        public AddressFamilyNotSupportedError(String message)
            : base(ErrorCode.StunAddressFamilyNotSupported, message)
        {
        }

        public override String getDescription()
        {
            String str = this.getErrorCode().toString();
            // The default is saved through setMessage, so this getter has a side effect the first
            // time the message is null.
            if (this.getMessage() == null)
            {
                this.setMessage("Server responded with 440 Address Family Not Supported.");
            }
            String message = this.getMessage();
            return str + " " + java.lang.String.instancehelper_trim(message);
        }
    }
}
