/*
 * Contract that folds a list of monitor events into a supplied aggregate.
 */
using System.Collections.Generic;

namespace Evsazo.Agent.BL.Monitoring
{
    public interface IMonitorAggregator
    {
        void Aggregate(List<MonitorEvent> events, MonitorAggregate agg);
    }
}
