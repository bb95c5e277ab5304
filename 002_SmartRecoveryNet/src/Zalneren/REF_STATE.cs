/*
 * Two enumerations for install state and trial status, valued from zero in declaration order.
 */
namespace Zalneren
{
    public enum REF_STATE
    {
        REF_STATE_INSTALLED,
        REF_STATE_UNINSTALLED,
        REF_STATE_INSTALLMODE,
        REF_STATE_OTHER
    }

    public enum REF_TRIAL
    {
        REF_TRIAL_FORMAL,
        REF_TRIAL_AVAILABLE,
        REF_TRIAL_EXPIRED
    }
}
