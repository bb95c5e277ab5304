using System.Collections.Generic;

namespace Evsazo.Agent.BL.Monitoring
{
    /// <summary>
    /// One captured sample of a monitored event type.
    /// </summary>
    public class MonitorEvent
    {
        public string Type { get; set; }
        public string EventId { get; set; }
        public long TimestampMs { get; set; }
        public Dictionary<string, object> Data { get; set; }
        /// <summary>
        /// 0 good, 1 bad (IncidentState) as the handler's scorer rated the sample.
        /// </summary>
        public int Score { get; set; }
    }
}
