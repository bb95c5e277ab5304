namespace com.evsazo.entities.commands
{
    [System.Serializable]
    public class CommandRemoteSettings : CommandData
    {
        internal static org.slf4j.Logger log = org.slf4j.LoggerFactory.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(CommandRemoteSettings).TypeHandle));

        /// <summary>
        /// Starts with an empty list, so createDesc shows the missing-item text only after
        /// setRemoteSettingsBundles(null).
        /// </summary>
        public CommandRemoteSettings()
        {
            java.util.List remoteSettingsBundles = new java.util.ArrayList();
            this.remoteSettingsBundles = remoteSettingsBundles;
        }

        internal java.util.List remoteSettingsBundles;

        public virtual java.util.List getRemoteSettingsBundles()
        {
            return remoteSettingsBundles;
        }

        public virtual void setRemoteSettingsBundles(java.util.List remoteSettingsBundles)
        {
            this.remoteSettingsBundles = remoteSettingsBundles;
        }

        public override CommandData genMockData()
        {
            return null;
        }

        public override string createDesc()
        {
            if (remoteSettingsBundles == null)
            {
                return "( Repository item missing )";
            }
            string @string = "Device settings";
            try
            {
                string bundleNamesLines = "";
                // Only the first three bundles are read, and those with empty names are skipped.
                // Names "A", "", "C", "D" give "Device settings : A , C...".
                for (int i = 0;
                 ((i < 3) && (i < remoteSettingsBundles.size()));
                 i++)
                {
                    if (org.apache.commons.lang3.StringUtils.isEmpty(java.lang.CharSequence.Cast(((com.evsazo.entities.remotesettings.RemoteSettingsBundle)remoteSettingsBundles.get(i)).getSettingsBundleName())))
                    {
                        continue;
                    }
                    if (bundleNamesLines.Length > 0)
                    {
                        bundleNamesLines += " , ";
                    }
                    bundleNamesLines += ((com.evsazo.entities.remotesettings.RemoteSettingsBundle)remoteSettingsBundles.get(i)).getSettingsBundleName();
                }
                if (org.apache.commons.lang3.StringUtils.isNotEmpty(java.lang.CharSequence.Cast(bundleNamesLines)))
                {
                    // The ellipsis depends on the list size, not on how many names were shown, so
                    // it is added whenever three or more bundles exist.
                    if (remoteSettingsBundles.size() >= 3)
                    {
                        bundleNamesLines += "...";
                    }
                    @string += " : " + bundleNamesLines;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, such as an element that is not a RemoteSettingsBundle, is logged
                // and plain "Device settings" is returned, because names are appended only at the
                // end.
                log.error("", ex);
            }
            return @string;
        }

        public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
        {
            return global::evsazo.security.ACLConsts.PermissionsAC1.ouy;
        }

        /// <summary>
        /// Expects at least one bundle with an item list. Only the first bundle's items are merged
        /// into the result.
        /// </summary>
        public override CommandRequirements getCommandRequirements()
        {
            CommandRequirements req = new CommandRequirements();
            com.evsazo.entities.remotesettings.RemoteSettingsBundle rsb = (com.evsazo.entities.remotesettings.RemoteSettingsBundle)remoteSettingsBundles.get(0);
            java.util.List items = rsb.getRemoteSettingsItems();
            for (java.util.Iterator it = items.iterator(); it.hasNext(); )
            {
                com.evsazo.entities.remotesettings.RemoteSettingsItem item = (com.evsazo.entities.remotesettings.RemoteSettingsItem)it.next();
                CommandRequirements itemReq = item.getCommandRequirements();
                req.merge(itemReq);
            }
            return req;
        }
    }
}
