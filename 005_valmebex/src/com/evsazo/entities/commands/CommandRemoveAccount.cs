namespace com.evsazo.entities.commands
{
    [System.Serializable]
    public class CommandRemoveAccount : CommandData
    {
        /// <summary>
        /// These are the intended values for removeType. setRemoveType stores any string without
        /// checking it against them.
        /// </summary>
        public const string REMOVE_TYPE_ALL = "REMOVE_TYPE_ALL";
        public const string REMOVE_TYPE_WHITELIST = "REMOVE_TYPE_WHITELIST";
        public const string REMOVE_TYPE_BLACKLIST = "REMOVE_TYPE_BLACKLIST";

        public override CommandData genMockData()
        {
            return null;
        }

        internal string removeType;

        public CommandRemoveAccount()
        {
        }

        public virtual string getRemoveType()
        {
            return removeType;
        }

        public virtual void setRemoveType(string removeType)
        {
            this.removeType = removeType;
        }

        internal string accountType;
        internal java.util.List accounts;

        public virtual java.util.List getAccounts()
        {
            return accounts;
        }

        public virtual void setAccounts(java.util.List accounts)
        {
            this.accounts = accounts;
        }

        public virtual string getAccountType()
        {
            return accountType;
        }

        public virtual void setAccountType(string accountType)
        {
            this.accountType = accountType;
        }

        /// <summary>
        /// Returns fixed text whatever removeType, accountType or accounts hold.
        /// </summary>
        public override string createDesc()
        {
            return "Remove accounts from device";
        }

        /// <summary>
        /// Uses the same ouy permission as CommandRemoteSettings.
        /// </summary>
        public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
        {
            return global::evsazo.security.ACLConsts.PermissionsAC1.ouy;
        }
    }
}
