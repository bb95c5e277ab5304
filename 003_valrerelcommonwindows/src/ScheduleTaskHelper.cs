using System;
using Microsoft.Win32.TaskScheduler;

namespace valrerel.common.windows
{
    /// <summary>
    /// Runs a program in the interactive user's desktop from a process running as SYSTEM, through
    /// a one-shot Task Scheduler task registered with the user's interactive token.
    /// </summary>
    public static class ScheduleTaskHelper
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ScheduleTaskHelper));

        public static void RunProcessAsCurrentUser(string fileName, string arguments)
        {
            // The Task Scheduler exists on Windows only; creating a TaskService elsewhere kills the
            // process from its finalizer.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                throw new PlatformNotSupportedException("Task Scheduler is available on Windows only.");
            }

            var user = WindowsUsers.WindowsUsers.GetActiveUser();
            var taskName = "RunAsCurrentUser_" + Guid.NewGuid().ToString("N");
            using (var taskService = new TaskService())
            {
                var definition = taskService.NewTask();
                definition.RegistrationInfo.Description = "Run " + fileName + " as " + user;
                definition.Principal.LogonType = TaskLogonType.InteractiveToken;
                definition.Settings.DisallowStartIfOnBatteries = false;
                definition.Settings.StopIfGoingOnBatteries = false;
                // "start" opens documents and URLs with their handler as well as programs.
                definition.Actions.Add(new ExecAction("cmd.exe", $"/c start \"\" \"{fileName}\" {arguments}"));

                var task = taskService.RootFolder.RegisterTaskDefinition(taskName, definition,
                    TaskCreation.CreateOrUpdate, user, null, TaskLogonType.InteractiveToken);
                try
                {
                    log.DebugFormat("Running \"{0}\" {1} as {2}", fileName, arguments, user);
                    task.Run();
                }
                finally
                {
                    taskService.RootFolder.DeleteTask(taskName, false);
                }
            }
        }
    }
}
