/*
 * Two message values for a lock window, with ordinals zero and one.
 */
namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc
{
    public enum LockWindowMessages
    {
        CLOSE_WINDOW,
        SHOW_PASS
    }
}
