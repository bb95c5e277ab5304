using System;
using System.Collections.Generic;
using System.Linq;
using com.evsazo.agent.commons.model;
using com.evsazo.agent.commons.services;
using com.evsazo.entities;
using Xunit;

namespace Commons.Tests
{
    /// <summary>The pending-ops store kept in memory; a failed attempt ends the run and waits intervalExponent times longer.</summary>
    public sealed class MemoryPendingOps : PendingOpsManagerBase
    {
        public readonly Dictionary<string, PendingOpDBRecordData> Rows = new Dictionary<string, PendingOpDBRecordData>();
        public int TimerCancels;

        protected override void clearAllStates() { foreach (var r in Rows.Values) r.currState = null; }
        protected override java.util.List getAllPendingTasks()
        {
            var list = new java.util.ArrayList();
            foreach (var r in Rows.Values.ToList()) list.add(r);
            return list;
        }
        protected override PendingOpDBRecordData getPendingOpDBRecordDataByID(string id) => Rows.TryGetValue(id, out var r) ? r : null;
        protected override void initDB() { }
        protected override void insertPendingOp(PendingOpDBRecordData r) => Rows[r.opID] = r;
        protected override void removeOpFromDBByID(string id) => Rows.Remove(id);
        protected override void startTimer() { }
        protected override void cancelTimer() => TimerCancels++;
        protected override void updateStatus(string id, string state) { if (Rows.TryGetValue(id, out var r)) r.currState = state; }
        protected override void updateFailedAttempt(string id)
        {
            if (!Rows.TryGetValue(id, out var r)) return;
            r.currState = null;
            r.opLastAttempt = java.lang.Long.valueOf(java.lang.System.currentTimeMillis());
            r.currWaitInterval = Math.Min(r.maxWaitInterval, (long)(r.currWaitInterval * r.intervalExponent));
        }
    }

    public class PendingOpsTests : AgentFixture
    {
        [Fact]
        public void PostMadeOfflineIsQueuedAndRetriedUntilTheServerTakesIt()
        {
            var ops = new MemoryPendingOps();
            Manager.Use(null, ops, null);
            Config.putInt("pending_tasks_interval", 0);
            ops.init(Manager);

            Manager.Online = false;
            var tag = new DeviceTag("kiosk");
            Rest.updateData(tag, "device/tags");
            var op = ops.Rows.Values.Single();
            Assert.Equal(typeof(PendingOpMetaDataNetwork).FullName, op.opType);
            Manager.onCheckPendingTasksTick.notifyObservers();
            Assert.Empty(Server.Requests);

            Manager.Online = true;
            Server.Reply = r => Tuple.Create(500, "down");
            Manager.onCheckPendingTasksTick.notifyObservers();
            Assert.Single(ops.Rows);
            Assert.NotEqual(0L, op.opLastAttempt.longValue());

            Server.Reply = r => Tuple.Create(200, "");
            Manager.onCheckPendingTasksTick.notifyObservers();
            Assert.Empty(ops.Rows);
            Assert.Equal(1, ops.TimerCancels);
            Assert.Equal(2, Server.Requests.Count);
            Assert.All(Server.Requests, r => Assert.Equal("/rest/device/tags", r.Path));
            Assert.Equal(com.evsazo.agent.commons.tools.JsonTools.get().ObjToString(tag), Server.Requests[1].Body);
        }
    }
}
