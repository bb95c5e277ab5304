/*
 * Detects process starts and exits by polling. StartMonitor runs a thread-pool task that takes a
 * Process.GetProcesses snapshot every CheckInterval milliseconds and compares it with the previous
 * snapshot by process id. Ids found only in the new snapshot raise ProcessStart with the main
 * module path; ids found only in the old one raise ProcessStopped with the process name. Handlers
 * run on that task's thread. The shared stop flag, set by StopMonitor or Dispose, ends the loop at
 * its next check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using log4net;

namespace valrerel.common.windows.ProcessTools
{
    public class ProcessNetMonitor
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ProcessNetMonitor));

        /// <summary>
        /// Compares processes by Id only. A null equals nothing, not even another null, and its
        /// hash is 0.
        /// </summary>
        public class IdComparer : IEqualityComparer<Process>
        {
            public int GetHashCode(Process co)
            {
                if (co == null)
                {
                    return 0;
                }
                return co.Id.GetHashCode();
            }

            public bool Equals(Process process1, Process process2)
            {
                if (process1 == null || process2 == null)
                {
                    return false;
                }
                if (process1.Id == process2.Id)
                {
                    return true;
                }
                else
                {
                    return process1.Id == process2.Id;
                }
            }
        }

        public delegate void ProcessMonitorEventHandler(object source, ProcessMonitorEventArgs processMonitorEventArgs);

        public event ProcessMonitorEventHandler ProcessStart;
        public event ProcessMonitorEventHandler ProcessStopped;

        /// <summary>
        /// This flag is never reset, so once StopMonitor has run, any later StartMonitor loop exits
        /// without making a pass.
        /// </summary>
        private bool stop;

        /// <summary>
        /// The interval is in milliseconds and is read on every pass, so a change takes effect at
        /// the next sleep. Thread.Sleep throws on negative values other than -1, and that exception
        /// ends the task.
        /// </summary>
        private int _checkInterval = 2000;
        
        public int CheckInterval
        {
            set { _checkInterval = value; }
            get { return _checkInterval; }
        }

        public ProcessNetMonitor()
        {
        }

        public ProcessNetMonitor(int checkInterval)
        {
            _checkInterval = checkInterval;
        }

        public void StartMonitor()
        {
            Task.Factory.StartNew(() =>
            {
                Process[] processBuffer = Process.GetProcesses();
                // Both buffers start out equal, so the first pass finds nothing. Processes that
                // were already running never raise ProcessStart.
                Process[] processBufferNew = processBuffer;

                while (!stop)
                {
                    try
                    {
                        // For example, old ids {4, 100, 200} and new ids {4, 200, 300} give start
                        // = [300] and stopped = [100].
                        var start = processBufferNew.Except(processBuffer, new IdComparer()).ToList();
                        var stopped = processBuffer.Except(processBufferNew, new IdComparer()).ToList();

                        if (start.Count > 0)
                        {
                            foreach (var p in start)
                            {
                                // Reading MainModule can throw, for example for a process that has
                                // already exited. Such a process is logged and skipped, and the
                                // remaining events of this pass are still raised.
                                try
                                {
                                    OnProcessStart(this, new ProcessMonitorEventArgs(p.Id, p.MainModule.FileName));
                                }
                                catch (Exception ex)
                                {
                                    log.Error("", ex);
                                }
                            }
                        }
                        if (stopped.Count > 0)
                        {
                            foreach (var p in stopped)
                            {
                                // An exception here skips the rest of this pass's stopped
                                // processes, because only the outer catch handles it.
                                OnProcessStopped(this, new ProcessMonitorEventArgs(p.Id, p.ProcessName));
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        log.Error("", ex);
                    }
                    finally
                    {
                        // The snapshots rotate even after a failed pass, so that pass's
                        // differences are not reported again.
                        processBuffer = processBufferNew;
                        Thread.Sleep(CheckInterval);
                        processBufferNew = Process.GetProcesses();
                    }
                }
            });
        }

        public void StopMonitor()
        {
            stop = true;
        }

        public void Dispose()
        {
            StopMonitor();
        }

        protected virtual void OnProcessStart(object source, ProcessMonitorEventArgs processmonitoreventargs)
        {
            ProcessStart?.Invoke(source, processmonitoreventargs);
        }

        protected virtual void OnProcessStopped(object source, ProcessMonitorEventArgs processmonitoreventargs)
        {
            ProcessStopped?.Invoke(source, processmonitoreventargs);
        }
    }
}
