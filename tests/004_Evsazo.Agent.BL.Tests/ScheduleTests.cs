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
    }
}
