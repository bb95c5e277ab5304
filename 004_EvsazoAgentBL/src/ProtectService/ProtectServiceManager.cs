using System;
using System.ServiceProcess;
using System.Threading;
using log4net;

namespace Evsazo.Agent.BL.ProtectService
{
    /// <summary>
    /// Keeps the agent's Windows service running while the machine is locked: once started, a timer
    /// checks the service every 10 s and starts it again when it was stopped. start is idempotent.
    /// </summary>
    public class ProtectServiceManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ProtectServiceManager));
        private static ProtectServiceManager instance;
        private static readonly object instanceLock = new object();

        public const string SERVICE_NAME = "EvsazoService";

        private Timer timer;

        public static ProtectServiceManager Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new ProtectServiceManager();
                    }
                    return instance;
                }
            }
        }

        private ProtectServiceManager()
        {
        }

        public void start(object state)
        {
            lock (instanceLock)
            {
                if (timer != null) return;
                timer = new Timer(Check, state, 0, 10 * 1000);
            }
        }

        public void stop()
        {
            lock (instanceLock)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        private void Check(object state)
        {
            try
            {
                using (var service = new ServiceController(SERVICE_NAME))
                {
                    if (service.Status == ServiceControllerStatus.Stopped)
                    {
                        log.Warn("service " + SERVICE_NAME + " was stopped; starting it");
                        service.Start();
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("checking service " + SERVICE_NAME, e);
                // Without a service manager there is nothing to watch.
                stop();
            }
        }
    }
}
