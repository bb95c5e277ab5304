/*
 * Error with code StunTurnAllocationMismatch. getDescription returns the code's text plus the
 * trimmed message, and stores a default message first when none was set.
 */
using System;

namespace valmebex.mitavik.stun.turn
{
    public class AllocationMismatchError : Error
    {
        public AllocationMismatchError(String message)
            : base(ErrorCode.StunTurnAllocationMismatch, message)
        {
        }

        public AllocationMismatchError()
            : this(null)
        {
        }

        public override String getDescription()
        {
            String str = this.getErrorCode().toString();
            // A null message becomes the fixed default for good, so later getMessage calls return
            // it as well.
            if (this.getMessage() == null)
            {
                this.setMessage("Server responded with 437 Allocation Mismatch.");
            }
            String message = this.getMessage();
            return str + " " + java.lang.String.instancehelper_trim(message);
        }
    }
}
