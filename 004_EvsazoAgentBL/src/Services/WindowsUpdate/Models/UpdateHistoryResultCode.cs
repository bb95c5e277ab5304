/*
 * Result states for an update history entry, with fixed numeric values from zero to five.
 */
namespace Evsazo.Agent.BL.Services.WindowsUpdate.Models
{
    public enum UpdateHistoryResultCode
    {
        NotStarted = 0,
        InProgress = 1,
        Succeeded = 2,
        SucceededWithErrors = 3,
        Failed = 4,
        Aborted = 5
    }
}
