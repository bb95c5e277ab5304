/*
 * Provides the agent's CommandsManagerBase subclass. Its only added behavior is to pass the
 * pre-reboot notification for a command straight to WorkflowCommandHandler, which keeps the same
 * command and device-command identifiers.
 */
using com.evsazo.agent.commons.commands;
using log4net;


namespace Evsazo.Agent.BL.Services
{
    internal class CommandsManager : CommandsManagerBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CommandsManager));
        private static CommandsManager instance = null;
        /// <summary>
        /// The instance is created on the first read. The setter replaces it, and every later read
        /// returns the replacement.
        /// </summary>
        public static CommandsManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CommandsManager();
                }
                return instance;
            }
            set
            {
                instance = value;
            }

        }

        private CommandsManager()
        {
        }

        public override void onPreReboot(CommandAndDeviceCommandId commandAndDeviceCommandId)
        {
            WorkflowCommandHandler.Instance.onPreReboot(commandAndDeviceCommandId);
            return;
        }
    }
}
