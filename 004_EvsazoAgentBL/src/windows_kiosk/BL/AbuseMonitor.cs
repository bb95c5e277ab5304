using System;
using System.Collections.Generic;
using System.Linq;
using Evsazo.Agent.BL;
using log4net;

namespace windows_kiosk.BL
{
    /// <summary>
    /// Watches for the agent being restarted over and over (killed and started again): each check
    /// stores the start time; more than MaxStarts starts within Window are reported to the server.
    /// </summary>
    public class AbuseMonitor
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(AbuseMonitor));

        public const string STARTS_KEY = "abuse_agent_starts";
        public const int MaxStarts = 5;
        public static readonly TimeSpan Window = TimeSpan.FromMinutes(10);

        private static AbuseMonitor instance;
        private static readonly object instanceLock = new object();

        public static AbuseMonitor Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            instance = new AbuseMonitor();
                        }
                    }
                }
                return instance;
            }
        }

        private AbuseMonitor()
        {
        }

        /// <summary>
        /// Returns true when the starts within the window exceed MaxStarts (and reports it).
        /// </summary>
        public bool CheckAbuse()
        {
            var config = ConfigManagerWindows.Instance;
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            long from = now - (long)Window.TotalMilliseconds;

            List<long> starts = (config.getStrings(STARTS_KEY) ?? new List<string>())
                .Select(s => long.TryParse(s, out long t) ? t : 0)
                .Where(t => t >= from)
                .ToList();
            starts.Add(now);
            config.putStrings(STARTS_KEY, starts.Select(t => t.ToString()).ToList());

            if (starts.Count <= MaxStarts)
            {
                return false;
            }

            string message = $"agent started {starts.Count} times in {Window.TotalMinutes} minutes";
            log.Warn(message);
            try
            {
                ManagerWindows.Instance.restClientBase?.sendResult("abuse", "restart_loop", message);
            }
            catch (Exception e)
            {
                log.Error("", e);
            }
            return true;
        }
    }
}
