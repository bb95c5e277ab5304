using System;
using System.Diagnostics;
using java.util;
using log4net;
using valrerel.common.windows.ProcessTools;

namespace Evsazo.Agent.BL.Policies
{
    /// <summary>
    /// Watches process starts and closes the apps the applied policy blacklists (app list with
    /// BLOCK_TYPE_BLACK).
    /// </summary>
    public class ProcessPolicyManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ProcessPolicyManager));

        private static ProcessPolicyManager instance;
        private static readonly object instanceLock = new object();

        public static ProcessPolicyManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            instance = new ProcessPolicyManager();
                        }
                    }
                }
                return instance;
            }
        }

        private bool watcherRunning;

        private ProcessPolicyManager()
        {
        }

        /// <summary>
        /// Starts the process-start watch once; a failed start (no WMI events) is retried on the next call.
        /// </summary>
        public void EnsureProcessWatcherRunning()
        {
            lock (this)
            {
                if (watcherRunning)
                {
                    return;
                }
                try
                {
                    ProcessWatcher.WatchProcessStart(OnProcessStarted);
                    watcherRunning = true;
                }
                catch (Exception e)
                {
                    log.Error("process watcher not started", e);
                }
            }
        }

        internal void OnProcessStarted(Process process)
        {
            try
            {
                if (IsBlocked(process.ProcessName))
                {
                    log.InfoFormat("closing blocked app {0}", process.ProcessName);
                    process.Kill();
                }
            }
            catch (Exception e)
            {
                log.Error("", e);
            }
        }

        /// <summary>
        /// True when a policy is applied, its app list blacklists, and the list names the process
        /// (with or without ".exe", any case).
        /// </summary>
        internal bool IsBlocked(string processName)
        {
            if (!PolicyManager.Instance.IsKioskOn)
            {
                return false;
            }
            var appWhiteList = PolicyManager.Instance.CurrPolicyData.getAppWhiteList();
            if (appWhiteList == null || !"BLOCK_TYPE_BLACK".Equals(appWhiteList.getBlockingType(), StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            List apps = appWhiteList.getAppList();
            if (apps == null)
            {
                return false;
            }
            foreach (var app in (object[])apps.toArray())
            {
                string name = app?.ToString() ?? "";
                if (name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                {
                    name = name.Substring(0, name.Length - 4);
                }
                if (name.Equals(processName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
