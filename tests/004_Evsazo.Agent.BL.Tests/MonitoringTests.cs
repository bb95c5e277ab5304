using System.Collections.Generic;
using com.evsazo.entities.monitor;
using Evsazo.Agent.BL.Monitoring;
using Xunit;

namespace Evsazo.Agent.BL.Tests
{
    public class MonitoringTests
    {
        [Fact]
        public void RssiIncidentRaisedFromItsConfig()
        {
            var ssids = new java.util.ArrayList();
            ssids.add("Shop Wifi");
            var subEvents = new java.util.HashMap();
            subEvents.put("connectionName", ssids);
            var incident = new IncidentConfig();
            incident.setName("weak wifi");
            incident.setEventType(RssiEventHandler.TYPE);
            incident.setValueThreshold(new java.lang.Integer(-70));
            incident.setSubEvents(subEvents);
            var incidents = new java.util.ArrayList();
            incidents.add(incident);
            var config = new MonitorConfig();
            config.setIncidentsConfigs(incidents);

            var manager = MonitorManagerWindows.Instance;
            manager.OnSyncMonitorConfig(config);
            var handler = new RssiEventHandler();

            Assert.Single(manager.Evaluate(handler, new Dictionary<string, object> { { "rssi", -75L }, { "connectionName", "Shop Wifi" } }));
            // at the threshold, or on another network, nothing is raised
            Assert.Empty(manager.Evaluate(handler, new Dictionary<string, object> { { "rssi", -70L }, { "connectionName", "Shop Wifi" } }));
            Assert.Empty(manager.Evaluate(handler, new Dictionary<string, object> { { "rssi", -90L }, { "connectionName", "Office" } }));
        }
    }
}
