/*
 * Error with code StunTurnAllocationQuotaReached. getDescription returns the code's text plus the
 * trimmed message, and stores a default message first when none was set.
 */
using System;

namespace valmebex.mitavik.stun.turn
{
    public class AllocationQuotaReachedError : Error
    {
        public AllocationQuotaReachedError(String message)
            : base(ErrorCode.StunTurnAllocationQuotaReached, message)
        {
        }

        public AllocationQuotaReachedError()
            : this(null)
        {
        }

        public override String getDescription()
        {
            String str = this.getErrorCode().toString();
            // The default is saved through setMessage, so the no-argument constructor still yields
            // a readable description.
            if (this.getMessage() == null)
            {
                this.setMessage("Server responded with 486 Allocation Quota Reached.");
            }
            String message = this.getMessage();
            return str + " " + java.lang.String.instancehelper_trim(message);
        }
    }
}
