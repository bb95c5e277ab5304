namespace com.evsazo.entities.commands
{
    [System.Serializable]
    public class CommandOTAFirmwareUpdate : CommandData
    {
        public CommandOTAFirmwareUpdate()
        {
        }

        public override CommandData genMockData()
        {
            return null;
        }

        public override string createDesc()
        {
            return "Update firmware";
        }

        /// <summary>
        /// The step count must match the length of getStepsDesc, which holds two entries. Neither
        /// value is written to JSON.
        /// </summary>
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public override int getTotalSteps()
        {
            return 2;
        }

        [com.fasterxml.jackson.annotation.JsonIgnore]
        public override string[] getStepsDesc()
        {
            return new string[] { "Starting firmware update", "Done firmware update" };
        }

        /// <summary>
        /// Uses the same ovs permission as CommandOTAUpdateEngine.
        /// </summary>
        public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
        {
            return global::evsazo.security.ACLConsts.PermissionsAC1.ovs;
        }
    }
}
