using System;
using System.Diagnostics;
using System.Management;
using valrerel.common.windows.Extensions;

namespace valrerel.common.windows.ProcessTools
{
    public class ProcessWatcher
    {
        public delegate void ProcessEndAction(int processId, string processName, int parentProcessID, int exitStatus);

        /// <summary>
        /// Watch the process start  by a specific process name (including .exe)
        /// After the process has started, OnProcessStarted function will be called.
        /// </summary>
        /// <param name="processName">process name e.g. windows.exe</param>
        /// <param name="OnProcessStarted">the call back function if the process has started</param>
        public static void WatchProcessStartByName(string processName, Action<Process> OnProcessStarted)
        {
            // Backslashes and single quotes are escaped so the name fits inside the quoted WQL
            // string. A null name gives ProcessName=''.
            WatchProcessStart($"ProcessName='{processName?.Replace("\\", "\\\\").Replace("'", "\\'")}'", OnProcessStarted);
        }
        
        public static void WatchProcessStartByParentId(int parentId, Action<Process> OnProcessStarted)
        {
            WatchProcessStart($"ParentProcessID='{parentId}'", OnProcessStarted);
        }
        
        public static void WatchProcessStartBySessionID(int sessionId, Action<Process> OnProcessStarted)
        {
            WatchProcessStart($"SessionID='{sessionId}'", OnProcessStarted);
        }
        
        public static void WatchProcessByParentIdRecu(int parentId,Action<Process> OnProcessStarted)
        {
	        // Filtering happens in the handler, not in WQL, so every start on the machine runs the
	        // ancestry check.
	        var processWatcher = new ManagementEventWatcher( new WqlEventQuery("SELECT * FROM Win32_ProcessStartTrace"));
	        processWatcher.EventArrived += (sender, e) =>
	        {
		        // GetProcessById throws if the process has exited before the event is handled.
		        // Such a process is skipped.
		        Process process;
		        try { process  = Process.GetProcessById(int.Parse(e.NewEvent.Properties["ProcessID"].Value.ToString())); }
		        catch (ArgumentException) { return; }
		        if (process.IsProcessParentRecursively(parentId))
		        {
			        OnProcessStarted.Invoke(process);
		        }
	        };
	        processWatcher.Start();
        }

        /// <summary>
        /// Watch the any process start.
        /// After the process has started, OnProcessStarted function will be called.
        /// </summary>
        /// <param name="OnProcessStarted">the call back function if the process has started</param>
        public static void WatchProcessStart(Action<Process> OnProcessStarted)
        {
            // An empty condition leaves out the Where clause, so every process start is reported.
            WatchProcessStart(string.Empty, OnProcessStarted);
        }

        private static void WatchProcessStart(string where, Action<Process> OnProcessStarted)
        {
            where = !string.IsNullOrEmpty(where) ? $"Where {where}" : "";

            // The condition is inserted verbatim, so callers must quote the values themselves.
            var processWatcher =
                new ManagementEventWatcher(new WqlEventQuery($"SELECT * FROM Win32_ProcessStartTrace {@where}"));
            processWatcher.EventArrived += (sender, e) =>
            {
                // The Process is looked up after the event arrives, so a short-lived process may
                // already be gone.
                Process process;
                try { process  = Process.GetProcessById(int.Parse(e.NewEvent.Properties["ProcessID"].Value.ToString())); }
                catch (ArgumentException) { return; }

                OnProcessStarted.Invoke(process);
            };
            processWatcher.Start();
        }

        /// <summary>
        /// Watch a specific process end by id
        /// </summary>
        /// <param name="pid">process id</param>
        /// <param name="OnProcessStop">the call back function if the process ends</param>
        public static void WatchProcessStopById(int pid, ProcessEndAction OnProcessStop)
        {
            // The id is compared as a quoted number, for example ProcessID ='42'.
            WatchProcessStop($"ProcessID ='{pid}'", OnProcessStop);
        }

        /// <summary>
        /// Watch any process end
        /// </summary>
        /// <param name="OnProcessStop">the call back function if the process ends</param>
        public static void WatchProcessStop(ProcessEndAction OnProcessStop)
        {
            WatchProcessStop(string.Empty, OnProcessStop);
        }

        /// <summary>
        /// Watch any process end which matches the given criteria
        /// </summary>
        /// <param name="where">Criteria</param>
        /// <param name="OnProcessStop">the call back function if the process ends</param>
        public static void WatchProcessStop(string where, ProcessEndAction OnProcessStop)
        {
            where = !string.IsNullOrEmpty(where) ? $"Where {where}" : "";

            // The where text goes into the query unchanged, so any quoting is the caller's job.
            var processWatcher =
                new ManagementEventWatcher(new WqlEventQuery($"SELECT * FROM Win32_ProcessStopTrace {@where}"));
            processWatcher.EventArrived += (sender, e) =>
            {
                // All four values come straight from the stop event, so the ended process never
                // has to be looked up.
                int processId = int.Parse(e.NewEvent.Properties["ProcessID"].Value.ToString());
                string processName = e.NewEvent.Properties["ProcessName"].Value.ToString();
                int parentID = int.Parse(e.NewEvent.Properties["ParentProcessID"].Value.ToString());
                int exitStatus = unchecked((int)uint.Parse(e.NewEvent.Properties["ExitStatus"].Value.ToString()));

                OnProcessStop.Invoke(processId, processName, parentID, exitStatus);
            };
            processWatcher.Start();
        }
    }
}
