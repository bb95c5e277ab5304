using System.Collections.Generic;

namespace Evsazo.Agent.BL.Monitoring
{
    /// <summary>
    /// What a report interval's events fold into: per event id, how many samples and how many were bad.
    /// </summary>
    public class MonitorAggregate
    {
        public long FromMs { get; set; }
        public long ToMs { get; set; }
        public Dictionary<string, long> Samples { get; } = new Dictionary<string, long>();
        public Dictionary<string, long> BadSamples { get; } = new Dictionary<string, long>();
    }
}
