/*
 * An immutable event payload: a process id, plus the main module path on start events or the
 * process name on stop events.
 */
using System;

namespace valrerel.common.windows.ProcessTools
{
    public class ProcessMonitorEventArgs : EventArgs
    {
        public int Pid { get; }
        public string ProcessName { get; }

        public ProcessMonitorEventArgs(int pid, string processName)
        {
            Pid = pid;
            ProcessName = processName;
        }
    }
}
