/*
 * Two states that report whether a remote session started or stopped.
 */
namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc
{
    public enum RemoteStatus
    {
        REMOTE_STARTED,
        REMOTE_STOPPED
    }
}
