namespace com.evsazo.entities.commands
{
    [System.Serializable]
    public class CommandPopupMessage : CommandData
    {
        internal string title;
        internal string message;

        public virtual string getTitle()
        {
            return title;
        }

        public virtual void setTitle(string title)
        {
            this.title = title;
        }

        public virtual string getMessage()
        {
            return message;
        }

        public virtual void setMessage(string message)
        {
            this.message = message;
        }

        public CommandPopupMessage()
        {
        }

        public CommandPopupMessage(string title, string message)
        {
            this.title = title;
            this.message = message;
        }

        public override CommandData genMockData()
        {
            return null;
        }

        /// <summary>
        /// The message part is added only when message is neither null nor empty. Title "Hi" with
        /// message "Bye" gives "Popup message: Hi ; Bye", while a null or empty message gives
        /// "Popup message: Hi".
        /// </summary>
        public override string createDesc()
        {
            if (org.apache.commons.lang3.StringUtils.isNotEmpty(java.lang.CharSequence.Cast(message)))
            {
                return java.lang.String.format(java.util.Locale.US, "Popup message: %1s ; %2s", new object[] { title, message });
            }
            return java.lang.String.format(java.util.Locale.US, "Popup message: %1s", new object[] { title });
        }

        public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
        {
            return global::evsazo.security.ACLConsts.PermissionsAC1.ovi;
        }
    }
}
