namespace com.evsazo.entities.commands
{
    [System.Serializable]
    public class CommandRemoteExec : CommandData
    {
        public CommandRemoteExec()
        {
        }

        internal RemoteExecItem remoteExecItem;

        public virtual RemoteExecItem getRemoteExecItem()
        {
            return remoteExecItem;
        }

        public virtual void setRemoteExecItem(RemoteExecItem remoteExecItem)
        {
            this.remoteExecItem = remoteExecItem;
        }

        public override CommandData genMockData()
        {
            return null;
        }

        /// <summary>
        /// Falls back to "Remote execute : ( Repository item missing )" when no item is set. This
        /// placeholder is spaced differently from the one in CommandOTAUpdateEngine.
        /// </summary>
        public override string createDesc()
        {
            string ret = "";
            if (remoteExecItem != null)
            {
                ret = remoteExecItem.getRepositoryItemName();
            }
            else
            {
                ret = "( Repository item missing )";
            }
            return "Remote execute : " + ret;
        }

        public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
        {
            return global::evsazo.security.ACLConsts.PermissionsAC1.ovk;
        }
    }
}
