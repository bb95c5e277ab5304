/*
 * Watches process start and stop events on the machine through WMI event queries on
 * Win32_ProcessStartTrace and Win32_ProcessStopTrace. A single lazily created instance owns both
 * watchers, and its private constructor only builds them and attaches the handlers. Events flow
 * only after StartMonitor, or after the separate start method for each watcher, is called.
 * StopMonitor stops both watchers.
 */
using System.Management;

namespace valrerel.common.windows.ProcessMonitor
{
    public class ProcessMonitorWmi
    {
        ManagementEventWatcher startWatch;
        ManagementEventWatcher stopWatch;

        /// <summary>
        /// Lock object for the double-checked creation in Instance.
        /// </summary>
        static readonly object ProcessMonitorWmiSingletonLocker = new object();

        internal static ProcessMonitorWmi SingletonContext { get; set; }

        /// <summary>
        /// The second null check inside the lock keeps two threads that pass the first check from
        /// each creating an instance.
        /// </summary>
        public static ProcessMonitorWmi Instance
        {
            get
            {
                if (SingletonContext == null)
                {
                    lock (ProcessMonitorWmiSingletonLocker)
                    {
                        if (SingletonContext == null)
                        {
                            SingletonContext = new ProcessMonitorWmi();
                        }
                    }
                }
                return SingletonContext;
            }
        }

        /// <summary>
        /// Creating the watchers does not start them, so no events arrive until one of the start
        /// methods runs.
        /// </summary>
        private ProcessMonitorWmi()
        {
            this.startWatch = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM Win32_ProcessStartTrace"));
            this.startWatch.EventArrived += new EventArrivedEventHandler(startWatch_EventArrived);

            this.stopWatch = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM Win32_ProcessStopTrace"));
            this.stopWatch.EventArrived += new EventArrivedEventHandler(stopWatch_EventArrived);
        }


        public void StartMonitor()
        {
            this.StartStartWatch();
            this.StartStopWatch();
        }

        public void StopMonitor()
        {
            this.StopStartWatch();
            this.StopStopWatch();
        }

        public void StartStartWatch()
        {
            this.startWatch.Start();
        }

        public void StopStartWatch()
        {
            this.startWatch.Stop();
        }

        public void StartStopWatch()
        {
            this.stopWatch.Start();
        }

        public void StopStopWatch()
        {
            this.stopWatch.Stop();
        }


        private void stopWatch_EventArrived(object sender, EventArrivedEventArgs e)
        {
        }

        private void startWatch_EventArrived(object sender, EventArrivedEventArgs e)
        {
        }
    }
}
