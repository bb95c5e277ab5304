using System;
using System.Collections.Concurrent;
using System.Threading;
using com.evsazo.agent.commons.commands;
using com.evsazo.entities.commands;
using Evsazo.Agent.BL.DotNet.CommonTools;
using Evsazo.Agent.BL.Model;
using Evsazo.Agent.BL.Schedule;
using Evsazo.Agent.BL.Services;
using Xunit;

namespace Evsazo.Agent.BL.Tests
{
    /// <summary>
    /// The agent is one set of singletons in the process: the classes that start it share one AgentFixture.
    /// </summary>
    [CollectionDefinition(Name)]
    public class AgentCollection : ICollectionFixture<AgentFixture>
    {
        public const string Name = "agent";
    }

    /// <summary>
    /// Schedule triggers as ManagerWindows._init joins them: CommandsManager, CommonTriggerManager (TriggersDB),
    /// ScheduleTriggerManager and AlarmService.
    /// </summary>
    [Collection(AgentCollection.Name)]
    public class ScheduleTests
    {
        public ScheduleTests(AgentFixture agent)
        {
            // the agent's triggers file, with its table: an agent started and stopped earlier in this process
            // (another fixture) may have removed it with its folder
            new TriggersDB();
        }

        [Fact]
        public void ScheduleTriggerAddedFiredAtItsTimeAndRemoved()
        {
            string id = "sched-" + Guid.NewGuid().ToString("N");
            var fired = new ConcurrentQueue<CommandAndDeviceCommandId>();
            var observer = new ActionObserver((o, arg) => fired.Enqueue((CommandAndDeviceCommandId)arg));
            CommandsManager.Instance.onCommandArrived.addObserver(observer);
            try
            {
                // a once schedule two seconds ahead, as the server sends a triggered command
                var schedule = new java.util.HashMap();
                schedule.put(TriggerSchedule.KEY_INTERVAL_TYPE, TriggerSchedule.INTERVAL_TYPE_ONCE);
                schedule.put(TriggerSchedule.KEY_START_TIME, java.lang.Long.valueOf(java.lang.System.currentTimeMillis() + 2000));
                schedule.put(TriggerSchedule.KEY_TTL, java.lang.Integer.valueOf(60000));
                var triggerSchedule = new TriggerSchedule();
                triggerSchedule.setScheduleData(schedule);
                var command = new Command();
                command.setId(id);
                command.setTrigger(new Trigger(triggerSchedule));
                command.setCommandData(new ToastCommand("scheduled", ToastCommand.Duration.LENGTH_SHORT));
                command.setState(Command.COMMAND_STATE_ACTIVE);

                CommandsManager.Instance.handleArrivedCommand(id, command, false, new java.util.HashMap());

                Assert.Equal("TriggerSchedule", CommonTriggerManager.Instance.getTriggerMetaDataByID(id).triggerType);
                Assert.Contains(AlarmService.Instance.GetScheduledActions(), a => a.Id == id);
                // a tick before its time leaves it; a tick at its time fires it
                AlarmService.Instance.Tick();
                Assert.Empty(fired);
                for (int i = 0; i < 100 && fired.IsEmpty; i++)
                {
                    AlarmService.Instance.Tick();
                    Thread.Sleep(100);
                }
                var firedCommand = Assert.Single(fired);
                Assert.Equal(id, firedCommand.getCommand().getId());
                Assert.Equal("scheduled", ((ToastCommand)firedCommand.getCommand().getCommandData()).getMessage());

                // a once trigger is removed from the triggers DB and from the alarms after it fired
                Assert.Null(CommonTriggerManager.Instance.getTriggerMetaDataByID(id));
                Assert.DoesNotContain(AlarmService.Instance.GetScheduledActions(), a => a.Id == id);
            }
            finally
            {
                CommandsManager.Instance.onCommandArrived.deleteObserver(observer);
            }
        }

        [Fact]
        public void RangeScheduleWhoseEndPassedInsideItsRangeIsSwitchedOffWhenRemoved()
        {
            string id = "range-" + Guid.NewGuid().ToString("N");
            var actions = new ConcurrentQueue<string>();
            var observer = new ActionObserver((o, arg) => actions.Enqueue((string)((CommandAndDeviceCommandId)arg).headers.get("action")));
            CommandsManager.Instance.onCommandArrived.addObserver(observer);
            try
            {
                // a daily two-hour range that began an hour ago; the schedule itself ended a minute ago
                long now = java.lang.System.currentTimeMillis();
                var schedule = new java.util.HashMap();
                schedule.put(TriggerSchedule.KEY_INTERVAL_TYPE, TriggerSchedule.INTERVAL_TYPE_DAY);
                schedule.put(TriggerSchedule.KEY_INTERVAL_UNIT_COUNT, java.lang.Integer.valueOf(1));
                schedule.put(TriggerSchedule.KEY_START_TIME, java.lang.Long.valueOf(now - 3600000));
                schedule.put(TriggerSchedule.KEY_END_TIME, java.lang.Long.valueOf(now - 60000));
                schedule.put(TriggerSchedule.KEY_RANGE, java.lang.Integer.valueOf(7200000));
                var triggerSchedule = new TriggerSchedule(TriggerRange.ACTION_START, TriggerRange.ACTION_STOP);
                triggerSchedule.setScheduleData(schedule);
                var command = new Command();
                command.setId(id);
                command.setTrigger(new Trigger(triggerSchedule));
                command.setCommandData(new ToastCommand("range", ToastCommand.Duration.LENGTH_SHORT));
                command.setState(Command.COMMAND_STATE_ACTIVE);

                CommandsManager.Instance.handleArrivedCommand(id, command, false, new java.util.HashMap());

                // the trigger is removed, and the range it switched on is switched off again
                Assert.Null(CommonTriggerManager.Instance.getTriggerMetaDataByID(id));
                Assert.Equal(new[] { TriggerRange.ACTION_START, TriggerRange.ACTION_STOP }, actions.ToArray());
            }
            finally
            {
                CommandsManager.Instance.onCommandArrived.deleteObserver(observer);
            }
        }
    }
}
