namespace com.evsazo.entities.commands
{
    /// <summary>
    /// Pairs one command with the device data it targets and a byFilter flag. All three are stored
    /// exactly as passed, and the list is kept by reference.
    /// </summary>
    public class CommandMetaData : java.lang.Object
    {
        internal Command command;
        internal java.util.List devicesData;
        internal bool byFilter;

        public CommandMetaData(bool byFilter, java.util.List devicesData, Command command)
        {
            this.byFilter = byFilter;
            this.devicesData = devicesData;
            this.command = command;
        }

        /// <summary>
        /// Leaves command and devicesData null and byFilter false until the setters run.
        /// </summary>
        public CommandMetaData()
        {
        }

        public virtual Command getCommand()
        {
            return command;
        }

        public virtual void setCommand(Command command)
        {
            this.command = command;
        }

        public virtual java.util.List getDevicesData()
        {
            return devicesData;
        }

        public virtual void setDevicesData(java.util.List devicesData)
        {
            this.devicesData = devicesData;
        }

        public virtual bool isByFilter()
        {
            return byFilter;
        }

        public virtual void setByFilter(bool byFilter)
        {
            this.byFilter = byFilter;
        }
    }
}
