namespace Evsazo.Agent.BL
{
    /// <summary>
    /// The agent's lock commands go to LockManager; at start the persisted lock state is replayed.
    /// </summary>
    public partial class ManagerWindows
    {
        partial void DoLock(bool isLock)
        {
            LockManager.Instance.doLock(isLock);
        }

        partial void InitLockManager()
        {
            LockManager.Instance.init();
        }
    }
}
