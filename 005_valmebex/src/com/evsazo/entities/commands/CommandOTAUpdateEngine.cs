namespace com.evsazo.entities.commands
{
    [System.Serializable]
    public class CommandOTAUpdateEngine : CommandData
    {
        internal com.evsazo.entities.ota.OTAUpdateEngineItem otaUpdateEngineItem;
        internal java.util.HashMap props;

        public CommandOTAUpdateEngine()
        {
        }

        public virtual java.util.HashMap getProps()
        {
            return props;
        }

        public virtual void setProps(java.util.HashMap props)
        {
            this.props = props;
        }

        public virtual com.evsazo.entities.ota.OTAUpdateEngineItem getOtaUpdateEngineItem()
        {
            return otaUpdateEngineItem;
        }

        public virtual void setOtaUpdateEngineItem(com.evsazo.entities.ota.OTAUpdateEngineItem otaUpdateEngineItem)
        {
            this.otaUpdateEngineItem = otaUpdateEngineItem;
        }

        /// <summary>
        /// Yields "OTA: " plus the repository item name, or "OTA: (Repository item missing)" when
        /// no item is set.
        /// </summary>
        public override string createDesc()
        {
            string name = "";
            if (otaUpdateEngineItem != null)
            {
                name = otaUpdateEngineItem.getRepositoryItemName();
            }
            else
            {
                name = "(Repository item missing)";
            }
            return "OTA: " + name;
        }

        public override CommandData genMockData()
        {
            return null;
        }

        public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
        {
            return global::evsazo.security.ACLConsts.PermissionsAC1.ovs;
        }

        /// <summary>
        /// Each call builds a new object limited to ANDROID with minVersion 250902999, so changing
        /// or merging the result does not affect later calls.
        /// </summary>
        public override CommandRequirements getCommandRequirements()
        {
            CommandRequirements commandRequirements = new CommandRequirements();
            commandRequirements.setSupportedOS(new string[] { "ANDROID" });
            commandRequirements.minVersion = 250902999;
            return commandRequirements;
        }
    }
}
