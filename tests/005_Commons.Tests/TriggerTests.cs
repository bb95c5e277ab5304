using System.Collections.Generic;
using System.Linq;
using com.evsazo.agent.commons.commands;
using com.evsazo.agent.commons.model;
using com.evsazo.agent.commons.services;
using com.evsazo.agent.commons.services.trigger;
using com.evsazo.entities.commands;
using com.valrerel.kiosk.commons.entities.policies;
using Xunit;

namespace Commons.Tests
{
    /// <summary>The trigger table kept in memory.</summary>
    public sealed class MemoryTriggers : CommonTriggerManagerBase
    {
        public readonly Dictionary<string, TriggerMetaData> Rows = new Dictionary<string, TriggerMetaData>();

        private java.util.List ListOf(IEnumerable<TriggerMetaData> rows)
        {
            var list = new java.util.ArrayList();
            foreach (var r in rows.ToList()) list.add(r);
            return list;
        }

        protected override void initDB() { }
        public override TriggerMetaData getTriggerMetaDataByID(string id) => Rows.TryGetValue(id, out var r) ? r : null;
        protected override java.util.List getPolicyTriggerMetaDatas() => ListOf(Rows.Values.Where(r => r.actionType == "policy"));
        public override void removeFromDB(string id) => Rows.Remove(id);
        protected override void updateDBTriggerStatus(string id, string state) => Rows[id].triggerState = state;
        public override void save(TriggerMetaData tmd) => Rows[tmd.triggerID] = tmd;
        protected override java.util.List getTriggerMetaDatas() => ListOf(Rows.Values);
        public override java.util.List getTriggerMetaDataByTriggerType(string type) => ListOf(Rows.Values.Where(r => r.triggerType == type));
        public override java.util.List getActiveTriggerMetaDataByTriggerType(string type) => ListOf(Rows.Values.Where(r => r.triggerType == type && r.triggerState == "COMMAND_STATE_ACTIVE"));
        public override void printTriggers() { }
        public override void updateDBTriggerField(string id, string field, string value)
        {
            if (field == TriggerDBSchema.TRIGGER_MORE_DATA1) Rows[id].triggerMoreData1 = value;
        }
        public override void handlePolicyTriggerEvent(Policy p, bool b) { }
    }

    /// <summary>A geo-fence watcher for tests: it records the triggers it was given, and Enter stands for the device entering one.</summary>
    public sealed class TestGeoFencing : GeoFencingManagerBase
    {
        public readonly List<string> Watching = new List<string>();

        public override void handleTriggerAddedOrUpdated(string id, TriggerData data, bool isStart, bool fromStartup) => Watching.Add(id);
        public override void handleTriggerRemove(string id, TriggerData data) => Watching.Remove(id);
        public void Enter(string id) => handleOnTriggerWithRangeStateChanged(commonTriggerManagerBase.getTriggerMetaDataByID(id), true, null);
    }

    public sealed class IdleWifi : TriggerWifiManagerBase
    {
        public override void handleTriggerAddedOrUpdated(string id, TriggerData data, bool isStart, bool fromStartup) { }
        public override void handleTriggerRemove(string id, TriggerData data) { }
    }

    public sealed class IdleSchedule : ScheduleManagerBase
    {
        public override void handleTriggerAddedOrUpdated(string id, TriggerData data, bool isStart, bool fromStartup) { }
        public override void handleTriggerRemove(string id, TriggerData data) { }
    }

    public sealed class IdleStartup : TriggerStartupBase
    {
        public override void handleTriggerAddedOrUpdated(string id, TriggerData data, bool isStart, bool fromStartup) { }
        public override void handleTriggerRemove(string id, TriggerData data) { }
    }

    public class TriggerTests : AgentFixture
    {
        [Fact]
        public void GeoTriggerIsStoredFiredOnEnterAndRemoved()
        {
            var commands = new TestCommandsManager();
            var triggers = new MemoryTriggers();
            var geo = new TestGeoFencing();
            var handler = new PopupHandler();
            var arrived = new List<CommandAndDeviceCommandId>();
            Manager.Use(commands, null, triggers);
            triggers.init(Manager, geo, new IdleWifi(), new IdleSchedule(), new IdleStartup());
            commands.init(Manager, triggers);
            handler.init(Manager);
            commands.onCommandArrived.addObserver(new ArrivalRecorder(arrived));

            var area = new TriggerGeo();
            area.setLat(java.lang.Double.valueOf(32.07));
            area.setLon(java.lang.Double.valueOf(34.78));
            area.setRadius(200);
            area.setOnEnterAction("ACTION_START");
            var command = new Command();
            command.setId("t1");
            command.setState("COMMAND_STATE_ACTIVE");
            command.setCommandData(new CommandPopupMessage("entered", "zone"));
            command.setTrigger(new Trigger(area));

            commands.handleArrivedCommand("t1", command, false);
            Assert.Equal(new[] { "t1" }, geo.Watching);
            Assert.Equal("TriggerGeo", triggers.Rows["t1"].triggerType);
            Assert.Empty(handler.Shown);
            Assert.Contains(Server.Requests, r => r.Path.EndsWith("updatedevicecommandstatus/t1") && r.Body.Contains("\"status\":\"READY\""));

            geo.Enter("t1");
            Assert.Equal(new[] { "entered" }, handler.Shown);
            Assert.Equal("ACTION_START", arrived.Single().headers.get("action"));
            Assert.Equal("IN_RANGE", triggers.Rows["t1"].triggerMoreData1);

            commands.handleRemoveCommand("t1");
            Assert.Empty(geo.Watching);
            Assert.Empty(triggers.Rows);
        }

        private sealed class ArrivalRecorder : java.lang.Object, java.util.Observer
        {
            private readonly List<CommandAndDeviceCommandId> into;
            public ArrivalRecorder(List<CommandAndDeviceCommandId> into) { this.into = into; }
            public void update(java.util.Observable o, object arg) => into.Add((CommandAndDeviceCommandId)arg);
        }
    }
}
