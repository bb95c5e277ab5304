using com.evsazo.agent.commons;
using com.evsazo.agent.commons.tools;
using java.util;
using log4net;
using System;

namespace Evsazo.Agent.BL.Services
{
    /// <summary>
    /// Windows auto-emit manager for admin monitoring events. POSTs event-shaped
    /// telemetry to the cloud via the
    /// {@code /device2/updatedata/updatetelemtrydata} path, stamped with
    /// type="monitor_event".
    ///
    /// Events emitted:
    ///   • agent_start     — fired once when the deviceId is available
    ///   • network         — on a connectivity up-edge
    ///   • offline_recovery — paired with the up-edge, carrying the offline duration
    /// </summary>
    public class EventReporterWindows
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(EventReporterWindows));
        private static EventReporterWindows instance;

        private const string EMIT_PATH = "/device2/updatedata/updatetelemtrydata";
        private const string EVENT_TYPE_TELEMETRY = "monitor_event";

        private ManagerBase managerBase;
        /// <summary>
        /// Starts true, so a first call with up=true is ignored; events need a real down edge
        /// followed by an up edge.
        /// </summary>
        private volatile bool lastConnUp = true;
        /// <summary>
        /// 0 means no down edge has been seen yet, and offlineMs is then reported as 0.
        /// </summary>
        private long lastDownAtMs;
        private int lastMonitorConfigHash;
        private volatile bool liveIncidentFlow;
        private volatile bool agentStartEmitted;

        public static EventReporterWindows Instance
        {
            get
            {
                return instance != null ? instance : (instance = new EventReporterWindows());
            }
        }

        public void init(ManagerBase managerBase)
        {
            this.managerBase = managerBase;
            log.Info("EventReporterWindows initialized");
        }

        /// <summary>
        /// Emit the agent_start event once the deviceId is available. Subsequent
        /// calls are no-ops; calls made before the deviceId exists are deferred.
        /// </summary>
        public void EmitAgentStart()
        {
            try
            {
                // The flag is set only after ReportEvent, which catches its own send errors, so a
                // failed send is not retried.
                if (agentStartEmitted) return;
                string deviceId = ConfigManagerWindows.Instance.getID();
                if (string.IsNullOrEmpty(deviceId))
                {
                    log.Debug("EmitAgentStart deferred: deviceId not yet available");
                    return;
                }
                HashMap data = new HashMap();
                data.put("eventType", "agent_start");
                data.put("deviceId", deviceId);
                data.put("startTime", new java.lang.Long(Now()));
                ReportEvent("agent_start", data);
                agentStartEmitted = true;
            }
            catch (Exception e)
            {
                log.Error("EmitAgentStart failed", e);
            }
        }

        /// <summary>
        /// Connectivity edge. On the up-edge, emits a network event and a paired
        /// offline_recovery event with the time spent offline.
        /// </summary>
        public void OnConnectivityChanged(bool up)
        {
            try
            {
                // Only edges act; a repeat of the current state is ignored.
                if (up == lastConnUp) return;
                lastConnUp = up;
                if (!up)
                {
                    lastDownAtMs = Now();
                    log.Debug("connectivity down edge recorded");
                    return;
                }
                // Down at 1,000,000 ms and up at 1,045,000 ms gives offlineMs = 45,000.
                long offlineMs = lastDownAtMs > 0 ? (Now() - lastDownAtMs) : 0;
                HashMap data = new HashMap();
                data.put("eventType", "network");
                data.put("networkStatus", "Connected");
                data.put("deviceId", ConfigManagerWindows.Instance.getID());
                data.put("endTime", new java.lang.Long(Now()));
                ReportEvent("network", data);
                // offline_recovery always follows the network event, even when offlineMs is 0.
                EnrichOffline(offlineMs);
            }
            catch (Exception e)
            {
                log.Error("OnConnectivityChanged failed", e);
            }
        }

        /// <summary>
        /// MonitorConfig arrived from the cloud. Stash the liveIncidentFlow flag
        /// when the config changed; agent_start fires here if EmitAgentStart()
        /// was deferred earlier.
        /// </summary>
        public void OnSyncMonitorConfig(com.evsazo.entities.monitor.MonitorConfig cfg)
        {
            try
            {
                if (cfg == null) return;
                int hash = cfg.hashCode();
                // An unchanged config still gives a deferred agent_start another chance.
                if (hash == lastMonitorConfigHash)
                {
                    if (!agentStartEmitted) EmitAgentStart();
                    return;
                }
                lastMonitorConfigHash = hash;
                liveIncidentFlow = cfg.isLiveIncidentFlow();
                log.DebugFormat("MonitorConfig changed (hash={0}); liveIncidentFlow={1}", hash, liveIncidentFlow);
                if (!agentStartEmitted) EmitAgentStart();
            }
            catch (Exception e)
            {
                log.Error("OnSyncMonitorConfig failed", e);
            }
        }

        // ─── Internal helpers ────────────────────────────────────────────────

        private void ReportEvent(string eventType, HashMap data)
        {
            try
            {
                // Stamp the top-level "type" as "monitor_event"; the inner
                // "eventType" discriminates the individual events.
                data.put("type", EVENT_TYPE_TELEMETRY);
                string json = JsonTools.get().ObjToString(data);
                RestClientWindows.Instance.sendData(json, EMIT_PATH);
                log.InfoFormat("reported event {0} -> {1}", eventType, EMIT_PATH);
            }
            catch (Exception e)
            {
                log.Error("ReportEvent failed: " + eventType, e);
            }
        }

        private void EnrichOffline(long offlineMs)
        {
            try
            {
                HashMap data = new HashMap();
                data.put("eventType", "offline_recovery");
                data.put("deviceId", ConfigManagerWindows.Instance.getID());
                data.put("offlineMs", new java.lang.Long(offlineMs));
                // Always TRUE: this event is only sent after a recovery from offline.
                data.put("lastNetcheckFailed", java.lang.Boolean.TRUE);
                ReportEvent("offline_recovery", data);
            }
            catch (Exception e)
            {
                log.Error("EnrichOffline failed", e);
            }
        }

        private static long Now()
        {
            // Unix epoch milliseconds in UTC; 1970-01-01 00:00:01 UTC gives 1000.
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }
    }
}
