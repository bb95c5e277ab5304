/*
 * Kinds of update history entries, numbered from one.
 */
namespace Evsazo.Agent.BL.Services.WindowsUpdate.Models
{
    public enum UpdateHistoryOperation
    {
        Installation = 1,
        Uninstallation = 2,
        Other = 3
    }
}
