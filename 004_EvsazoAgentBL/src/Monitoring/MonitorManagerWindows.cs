using System;
using System.Collections.Generic;
using System.Threading;
using com.evsazo.entities.monitor;
using log4net;

namespace Evsazo.Agent.BL.Monitoring
{
    /// <summary>
    /// Runs the monitor event handlers on the monitor config the server syncs: each enabled handler is
    /// captured at its interval, and every incident config of its type scores the sample; a bad score
    /// raises the incident.
    /// </summary>
    public class MonitorManagerWindows
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MonitorManagerWindows));

        private static MonitorManagerWindows _instance;
        private static readonly object _instanceLock = new object();

        public static MonitorManagerWindows Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new MonitorManagerWindows();
                        }
                    }
                }
                return _instance;
            }
        }

        private readonly List<IMonitorEventHandler> handlers = new List<IMonitorEventHandler>
        {
            new RssiEventHandler(),
            new PlayerProcessEventHandler()
        };
        private readonly Dictionary<string, long> nextRunMs = new Dictionary<string, long>();
        private volatile MonitorConfig monitorConfig;
        private Timer timer;

        /// <summary>
        /// A captured sample (before scoring).
        /// </summary>
        public event Action<MonitorEvent> EventCaptured;

        /// <summary>
        /// An incident config whose scorer rated a sample bad.
        /// </summary>
        public event Action<IncidentConfig, MonitorEvent> IncidentRaised;

        public IList<IMonitorEventHandler> Handlers => handlers;

        public void OnSyncMonitorConfig(MonitorConfig cfg)
        {
            monitorConfig = cfg;
        }

        public void Start()
        {
            lock (nextRunMs)
            {
                if (timer == null)
                {
                    timer = new Timer(_ => Tick(), null, 1000, 1000);
                }
            }
        }

        public void Stop()
        {
            lock (nextRunMs)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// The enabled incident configs whose event type is the handler's.
        /// </summary>
        public List<IncidentConfig> IncidentConfigsForHandler(string type)
        {
            var ret = new List<IncidentConfig>();
            var cfg = monitorConfig;
            if (cfg == null || cfg.getIncidentsConfigs() == null)
            {
                return ret;
            }
            java.util.Iterator it = cfg.getIncidentsConfigs().iterator();
            while (it.hasNext())
            {
                var incident = it.next() as IncidentConfig;
                if (incident == null || !string.Equals(incident.getEventType(), type, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (incident.getIsEnabled() != null && !incident.getIsEnabled().booleanValue())
                {
                    continue;
                }
                ret.Add(incident);
            }
            return ret;
        }

        /// <summary>
        /// The event config of the handler's type; null when the config has none.
        /// </summary>
        public EventConfig EventConfigForHandler(string type)
        {
            var cfg = monitorConfig;
            if (cfg == null || cfg.getEventsConfigs() == null)
            {
                return null;
            }
            java.util.Iterator it = cfg.getEventsConfigs().iterator();
            while (it.hasNext())
            {
                var eventConfig = it.next() as EventConfig;
                if (eventConfig != null && string.Equals(eventConfig.getEventType(), type, StringComparison.OrdinalIgnoreCase))
                {
                    return eventConfig;
                }
            }
            return null;
        }

        /// <summary>
        /// Scores a sample against the handler's incident configs; returns the ones it raised.
        /// </summary>
        public List<IncidentConfig> Evaluate(IMonitorEventHandler handler, Dictionary<string, object> eventData)
        {
            var raised = new List<IncidentConfig>();
            var scorer = handler as IIncidentScorer;
            if (eventData == null || scorer == null)
            {
                return raised;
            }

            var monitorEvent = new MonitorEvent
            {
                Type = handler.Type,
                EventId = handler.GenerateEventId(eventData),
                TimestampMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                Data = eventData
            };

            foreach (var incident in IncidentConfigsForHandler(handler.Type))
            {
                if (scorer.EvaluateEvent(eventData, incident.getValueThreshold(), incident.getSubEvents()) == IncidentState.Bad)
                {
                    monitorEvent.Score = IncidentState.Bad;
                    raised.Add(incident);
                    log.Info($"Incident {incident.getName()} raised by {monitorEvent.EventId}");
                    IncidentRaised?.Invoke(incident, monitorEvent);
                }
            }
            return raised;
        }

        private void Tick()
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            foreach (var handler in handlers)
            {
                try
                {
                    var eventConfig = EventConfigForHandler(handler.Type);
                    if (!handler.Enabled(eventConfig))
                    {
                        continue;
                    }
                    lock (nextRunMs)
                    {
                        if (nextRunMs.TryGetValue(handler.Type, out long next) && next > now)
                        {
                            continue;
                        }
                        nextRunMs[handler.Type] = now + handler.IntervalMs(eventConfig);
                    }

                    var data = handler.Capture();
                    if (data == null)
                    {
                        continue;
                    }
                    EventCaptured?.Invoke(new MonitorEvent { Type = handler.Type, EventId = handler.GenerateEventId(data), TimestampMs = now, Data = data });
                    Evaluate(handler, data);
                }
                catch (Exception e)
                {
                    log.Warn("Monitor handler " + handler.Type + " failed", e);
                }
            }
        }
    }
}
