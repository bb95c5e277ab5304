using System;
using System.Collections.Generic;
using com.evsazo.agent.commons.commands;
using com.evsazo.agent.commons.tools;
using log4net;

namespace Evsazo.Agent.BL.Services
{
    /// <summary>
    /// Keeps the workflow commands that were running when the machine was about to reboot, in the settings,
    /// so they are known after the restart.
    /// </summary>
    public class WorkflowCommandHandler
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(WorkflowCommandHandler));
        private const string PENDING_KEY = "workflow_pending_commands";

        private static WorkflowCommandHandler instance;
        private static readonly object instanceLock = new object();

        public static WorkflowCommandHandler Instance
        {
            get
            {
                lock (instanceLock)
                {
                    return instance ?? (instance = new WorkflowCommandHandler());
                }
            }
        }

        public void onPreReboot(CommandAndDeviceCommandId commandAndDeviceCommandId)
        {
            lock (instanceLock)
            {
                var pending = GetPending();
                pending.Add(JsonTools.get().ObjToString(commandAndDeviceCommandId));
                ConfigManagerWindows.Instance.putStrings(PENDING_KEY, pending);
            }
            log.Info("Workflow command kept over the reboot: " + commandAndDeviceCommandId);
        }

        public List<string> GetPending()
        {
            return ConfigManagerWindows.Instance.getStrings(PENDING_KEY) ?? new List<string>();
        }

        public void printPending()
        {
            try
            {
                var pending = GetPending();
                log.Info($"{pending.Count} pending workflow command(s)");
                foreach (var command in pending)
                    log.Info(command);
            }
            catch (Exception e)
            {
                log.Error("printPending failed", e);
            }
        }
    }
}
