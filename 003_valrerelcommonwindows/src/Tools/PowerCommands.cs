/*
 * Turns a fixed set of command strings into power actions: forced log-off through WMI, shutdown or
 * restart through InitiateSystemShutdownEx, hibernate or sleep through SetSuspendState, and
 * workstation lock; any other string does nothing.
 */
using System;

using System.Runtime.InteropServices;



using log4net;

namespace valrerel.common.windows.Tools
{
    public class PowerCommands
    {
        private static readonly ILog log = LogManager.GetLogger
               (typeof(PowerCommands));
        private static void Lock()
        {
            var isSucceed = SystemCommand.LockWorkStation();
            // LockWorkStation reports failure only by returning false, and its error code can be
            // read here because the import sets SetLastError.
            if (!isSucceed)
            {
                var error = Marshal.GetLastWin32Error();
                throw new Exception(String.Format("Lock station failed: {0}", error));
            }

        }


        public static void DoPowerCommands(string command)
        {
            if (command == "POWER_COMMAND_LOGOFF")
                SystemCommand.DoSystemCommand(SystemCommand.SysCommandType.ForcedLogOff);

            if (command == "POWER_COMMAND_SHUTDOWN")
                SystemCommand.DoWinShutdown(false, "Evsazo Agent activated shutdown");

            // The first DoSuspend argument picks hibernate (true) or sleep (false).
            if (command == "POWER_COMMAND_HIBERNATE")
                SystemCommand.DoSuspend(true, true, false);

            if (command == "POWER_COMMAND_SUSPEND")
                SystemCommand.DoSuspend(false, true, false);

            if (command == "POWER_COMMAND_RESTART")
                SystemCommand.DoWinShutdown(true,"Evsazo Agent activated reboot");

            if (command == "POWER_COMMAND_LOCK")
                Lock();

        }




    }
}
