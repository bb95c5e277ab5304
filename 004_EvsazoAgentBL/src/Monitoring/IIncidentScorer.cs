/*
 * Contract for scoring one captured event against a threshold and its sub-events, returning an
 * integer.
 */
using System.Collections.Generic;

namespace Evsazo.Agent.BL.Monitoring
{
    public interface IIncidentScorer
    {
        int EvaluateEvent(Dictionary<string, object> eventData, object valueThreshold, object subEvents);
    }
}
