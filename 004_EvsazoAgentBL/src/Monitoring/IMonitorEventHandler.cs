/*
 * Contract for one monitored event type: whether it is enabled and its interval under a config, a
 * capture as key-value data, and an id for captured data.
 */
using System.Collections.Generic;

namespace Evsazo.Agent.BL.Monitoring
{
    public interface IMonitorEventHandler
    {
        string Type { get; }

        bool Enabled(com.evsazo.entities.monitor.EventConfig cfg);

        long IntervalMs(com.evsazo.entities.monitor.EventConfig cfg);

        Dictionary<string, object> Capture();

        string GenerateEventId(Dictionary<string, object> eventData);
    }
}
