/*
 * Runs schedule triggers on Windows. Each trigger gets an AlarmService entry keyed by its ID, and
 * when that fires, onScheduleFired runs the action, flips a range trigger's state, removes an
 * expired trigger, or sets the next alarm. The last run time of a non-range trigger is stored in
 * its TRIGGER_MORE_DATA2 database field, so an iteration is not repeated and a missed one runs
 * only within its TTL. init must run first: it starts the alarm service with a 10-second period,
 * subscribes to its fire event, and hooks the pending-tasks check. That check re-runs readiness
 * when the stored init time is older than twice pending_tasks_interval.
 */
#region

using System;
using System.Diagnostics;
using Evsazo.Agent.BL;
using Evsazo.Agent.BL.Schedule;
using com.evsazo.agent.commons.model;
using com.evsazo.agent.commons.services;
using com.evsazo.agent.commons.services.trigger;
using com.evsazo.agent.commons.tools;
using com.evsazo.entities.commands;
using log4net;
using CommonTools = Evsazo.Agent.BL.DotNet.CommonTools;
using com.evsazo.entities.ws;
using org.apache.commons.lang3.time;
using valrerel.common.windows.ScreenTools;

#endregion

namespace Evsazo.Agent.BL.Services
{
    internal class ScheduleTriggerManager : ScheduleManagerBase
    {

        /// <summary>
        /// Configuration key holding the epoch milliseconds of the last handleTriggerManagerReady
        /// call.
        /// </summary>
        private const string LAST_TRIGGER_INIT_TIME_KEY = "last_trigger_init_time";
        private static readonly log4net.ILog log = LogManager.GetLogger(typeof(ScheduleTriggerManager));
        private static ScheduleTriggerManager instance;

        public static ScheduleTriggerManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new ScheduleTriggerManager();
                return instance;
            }
            set { instance = value; }
        }

        #region IScheduleTime


        /// <summary>
        /// Used only to format times in debug logs.
        /// </summary>
        private java.text.DateFormat df = new java.text.SimpleDateFormat("MM-dd (E) HH:mm:ss");
        /// <summary>
        /// Period given to AlarmService.Init. checkIfNeedsToFireNonRangeAlarm also uses it as the
        /// floor for a trigger's TTL.
        /// </summary>
        private TimeSpan alarmServicePeriod = TimeSpan.FromSeconds(10);

        private ScheduleTriggerManager()
        {
        }


        public override void init(com.evsazo.agent.commons.ManagerBase managerBase, CommonTriggerManagerBase commonTriggerManagerBase)
        {
            base.init(managerBase, commonTriggerManagerBase);

            AlarmService.Instance.Init(alarmServicePeriod, true);

            AlarmService.Instance.OnActionStart += onScheduleFiredEvent;
            // Readiness runs after the fire handler is subscribed, and it stores the current time
            // under LAST_TRIGGER_INIT_TIME_KEY.
            handleTriggerManagerReady();

            CommonTools.ActionObserver actionObserver = new CommonTools.ActionObserver((observable, arg) => OnCheckPendingTasksEvent(observable, arg));

            managerBase.onCheckPendingTasksEvent.addObserver(actionObserver);
        }

        public override void handleTriggerManagerReady()
        {
            base.handleTriggerManagerReady();
            try
            {
                long currMillis = java.util.Calendar.getInstance().getTimeInMillis();

                ConfigManagerWindows.Instance.putLong(LAST_TRIGGER_INIT_TIME_KEY, currMillis);
            }
            catch (Exception ex)
            {
                log.Error("", ex);
            }
        }

        /// <summary>
        /// Example: with the default 600000, the threshold is 1,200,000 ms. If readiness last ran
        /// 1,500,000 ms ago, it runs again and stores a new time. A missing key reads as 0, so the
        /// first check always re-runs it.
        /// </summary>
        private void OnCheckPendingTasksEvent(java.util.Observable observable, Object arg)
        {
            try
            {
                long last_trigger_init_time = ConfigManagerWindows.Instance.getLong(LAST_TRIGGER_INIT_TIME_KEY, 0);

                long trigger_init_interval = ConfigManagerWindows.Instance.getLong("pending_tasks_interval", 600000) * 2;

                long currMillis = java.util.Calendar.getInstance().getTimeInMillis();

                var doff = currMillis - last_trigger_init_time;

                log.Debug(String.Format("last_trigger_init_time={0}; trigger_init_interval={1}; currMillis={2}; doff={3}", last_trigger_init_time, trigger_init_interval, currMillis, doff));

                if (doff > trigger_init_interval)
                {
                    log.Debug("do handleTriggerManagerReady!");
                    handleTriggerManagerReady();
                }
            }
            catch (Exception ex)
            {
                log.Error("", ex);
            }
        }

        private void onScheduleFiredEvent(object sender, AlarmItem e)
        {
            var triggerID = e.Id;
            onScheduleFired(triggerID);
        }

        /// <summary>
        /// The trigger's JSON is parsed again on every fire. A range trigger only has its state
        /// updated; a non-range trigger may run its action. The trigger is then removed if expired,
        /// or a new alarm is set.
        /// </summary>
        private void onScheduleFired(string triggerID)
        {
            TriggerMetaData triggerMetaData = commonTriggerManagerBase.getTriggerMetaDataByID(triggerID);
            try
            {
                TriggerSchedule triggerSchedule = (TriggerSchedule)((Trigger)JsonTools.get().StrToObj(triggerMetaData.triggerData, typeof(Trigger))).getTriggerData();

                log.Debug("onScheduleFired: " + triggerID);
                if (triggerSchedule.isRangeSchedule())
                {
                    //range
                    fireScheduleRangeAlarm(triggerID, triggerSchedule, triggerMetaData);
                }
                else
                {
                    checkIfNeedsToFireNonRangeAlarm(triggerID, triggerSchedule, triggerMetaData);
                }

                //check for end time, removes even if no alarm was triggered
                java.util.Date endTime = triggerSchedule.getEndTime();
                java.util.Date now = new java.util.Date();
                // Uses the plain end time, not the TTL- or range-extended one used when the
                // trigger is added.
                bool checkEndTimePassed = now.after(endTime);

                // A once trigger that is neither ranged nor waits for idle counts as finished
                // after this single fire, whatever its end time.
                if (triggerSchedule.isOnce() && !triggerSchedule.isRangeSchedule() && !triggerSchedule.isWaitForIdle())
                {
                    checkEndTimePassed = true;
                    log.Debug("endPassed: true, its a once trigger...");
                }
                else
                {
                    log.Debug("endPassed: " + checkEndTimePassed + " now: " + df.format(now) + " endTime: " + df.format(endTime));
                }

                if (checkEndTimePassed)
                {
                    log.Debug("passed end time, removing trigger");
                    // An active range is switched off before removal so its state does not stay
                    // on.
                    if (triggerSchedule.isRangeSchedule())
                        this.handleOnTriggerWithRangeStateChanged(triggerMetaData, false, null);
                    commonTriggerManagerBase.handleRemoveTrigger(triggerID);
                    return;
                }

                // A once trigger that waits for idle is kept but gets no new alarm.
                if (triggerSchedule.isOnce() && !triggerSchedule.isRangeSchedule() && triggerSchedule.isWaitForIdle())
                {
                    log.Debug("once and idle schedule , no need to re set alarm");
                    return;
                }

                addToAlarm(triggerID, triggerSchedule);
            }
            catch (Exception e)
            {
                log.Error("", e);
                // A failure is reported to the commands manager under the trigger's ID.
                managerBase.getCommandsManager().reportFailure(triggerMetaData.triggerID, new java.lang.Exception(e.Message));
            }
        }

        public override void handleTriggerAddedOrUpdated(string triggerId, com.evsazo.entities.commands.TriggerData triggerData, bool isStart, bool fromStartup)
        {
            var triggerSchedule = (TriggerSchedule)triggerData;
            TriggerMetaData triggerMetaData = commonTriggerManagerBase.getTriggerMetaDataByID(triggerId);

            try
            {
                var jsonStr = JsonTools.get().toPrityJson(triggerSchedule.getScheduleData());
                log.Debug("adding TriggerSchedule: " + jsonStr);
            }
            catch (Exception e)
            {
                log.Error("", e);
            }

            // The cutoff includes TTL or range. A trigger whose end time has passed but is still
            // covered by it is evaluated once, then addToAlarm removes it by the plain end time.
            if (triggerSchedule.getEndTimeWithTTLOrRangeAdded().before(new java.util.Date()))
            {
                log.Debug("passed end time, wont add trigger");
                if (triggerSchedule.isRangeSchedule())
                    this.handleOnTriggerWithRangeStateChanged(triggerMetaData, false, null);
                commonTriggerManagerBase.handleRemoveTrigger(triggerId);
                return;
            }

            // Evaluates immediately on add or update, so a range already in progress or a missed
            // iteration within its TTL is handled without waiting for the first alarm.
            if (triggerSchedule.isRangeSchedule())
            {
                //range
                fireScheduleRangeAlarm(triggerId, triggerSchedule, triggerMetaData);
            }
            else
            {
                checkIfNeedsToFireNonRangeAlarm(triggerId, triggerSchedule, triggerMetaData);
            }


            addToAlarm(triggerId, triggerSchedule);
        }

        /// <summary>
        /// Chooses the next alarm time. If the start is in the future, it uses the start time or
        /// the first iteration after it. Inside a range, it uses the range's end. Otherwise it uses
        /// the next iteration.
        /// </summary>
        private void addToAlarm(string triggerId, TriggerSchedule triggerSchedule)
        {
            java.util.Date startTime = triggerSchedule.getStartTime();
            java.util.Date endTime = triggerSchedule.getEndTime();
            java.util.Date now = new java.util.Date();
            if (endTime.before(now))
            {
                log.Debug("we passed end time, removing trigger");
                if (triggerSchedule.isRangeSchedule())
                    this.handleOnTriggerWithRangeStateChanged(commonTriggerManagerBase.getTriggerMetaDataByID(triggerId), false, null);
                commonTriggerManagerBase.handleRemoveTrigger(triggerId);
                return;
            }

            int range = triggerSchedule.getRange();

            long lastSupposedTime = triggerSchedule.calcLastSupposedIterTime(now);
            long lastSupposedEndTime = lastSupposedTime + range;

            long suppositedNextAlarm = 0;

            if (startTime.after(now))
            {
                // A fixed interval or a once schedule fires exactly at its start time. Other types
                // are aligned to their next iteration after the start.
                if (triggerSchedule.isIntervalTypeFixed() || string.Equals(triggerSchedule.getIntervalType(), "once"))
                {
                    suppositedNextAlarm = startTime.getTime();
                }
                else
                {
                    suppositedNextAlarm = triggerSchedule.calcNextSupposedIterTime(startTime);
                }

                log.Debug("starttime is in the future,then start time will be the next alarm: now: " + df.format(now) + " startTime: " + df.format(startTime));
            }
            else
            {
                log.Debug("now :" + df.format(now) +
                          $"\n       startTime: " + df.format(startTime) +
                          $"\n       lastSupposedTime: " + df.format(new java.util.Date(lastSupposedTime)) +
                          $"\n       lastSupposedEndTime: " + df.format(new java.util.Date(lastSupposedEndTime))
                                                                                                                                         );
                // Range is added to millisecond times, so it is in milliseconds. Example: an
                // iteration at T with range 1,800,000 ends at T+1,800,000. At T+600,000 the next
                // alarm is T+1,800,000, where fireScheduleRangeAlarm finds the range over and sets
                // the state to off.
                if (range > 0 && now.getTime() > lastSupposedTime && now.getTime() < lastSupposedEndTime)
                {
                    //range
                    log.Debug("we are in range, then next alarm will be end of this range");
                    suppositedNextAlarm = lastSupposedEndTime;
                }
                else
                {
                    log.Debug("we are before next iteration start, then next alarm will be calcNextSupposedIterTime");
                    suppositedNextAlarm = triggerSchedule.calcNextSupposedIterTime(now);
                }
            }

            java.util.Date nextScheduledAlarm = new java.util.Date(suppositedNextAlarm);
            log.Debug("!!!calculated next alarm: " + df.format(nextScheduledAlarm) + " !!!");

            // The value is rounded up to whole seconds, so the alarm is never set before the
            // iteration: a once schedule fired early would be found not started yet and removed.
            suppositedNextAlarm += 999;

            // Example: 12,345,500 ms + 999 = 12,346,499, which divided by 1000 gives 12,346 s,
            // after the iteration. An exact 12,345,000 becomes 12,345,999 and stays at 12,345 s.
            System.DateTime scheduleTime = CommonTools.DateTimeExtensions.FromUnixTime(suppositedNextAlarm / 1000);
            AlarmService.Instance.AddScheduledAction(scheduleTime, triggerId);
        }

        /// <summary>
        /// Called on add and on each fire. The state is on while now is before the end of the
        /// current iteration's range, and off after it. Before the start time, nothing changes.
        /// </summary>
        private void fireScheduleRangeAlarm(string triggerId, TriggerSchedule triggerSchedule, TriggerMetaData triggerMetaData)
        {
            java.util.Date startTime = triggerSchedule.getStartTime();
            int range = triggerSchedule.getRange();
            java.util.Date now = new java.util.Date();

            bool startRange = false;
            if (startTime.after(now))
            {
                log.Debug("not time to start yet");
                return;
            }

            long lastSupposedEndTime = triggerSchedule.calcLastSupposedIterTime(now) + range;
            if (now.getTime() < lastSupposedEndTime)
            {
                startRange = true;
            }

            this.handleOnTriggerWithRangeStateChanged(triggerMetaData, startRange, null);
   
        }

        public void checkIfNeedsToFireNonRangeAlarm(string triggerId, TriggerSchedule triggerSchedule, TriggerMetaData triggerMetaData)
        {
            long lastIter = getLastIteration(triggerMetaData);
            long ttl = triggerSchedule.getTTL();
            // A TTL at or below the alarm period is raised to the period plus 1000 ms, for example
            // 10,000 to 11,000. The run window then outlasts one alarm-service period.
            if (ttl <= alarmServicePeriod.TotalMilliseconds)
            {
                ttl = (long)(alarmServicePeriod.TotalMilliseconds + 1000);
            }

            java.util.Date startTime = triggerSchedule.getStartTime();
            java.util.Date now = new java.util.Date();
            if (startTime.after(now))
            {
                log.Debug("not time to start yet");
                return;
            }

            long lastSupposedIterTime = 0;
            // A once schedule has one iteration, at its start time. Others use the latest
            // iteration at or before now.
            if (triggerSchedule.isOnce())
            {
                lastSupposedIterTime = triggerSchedule.getStartTime().getTime();
            }
            else
            {
                lastSupposedIterTime = triggerSchedule.calcLastSupposedIterTime(now);
            }


            java.util.Date lastSupposed = new java.util.Date(lastSupposedIterTime);
            java.util.Date lastIterations = new java.util.Date(lastIter);
            log.Debug("     checking missed iter: now: " + df.format(now) +
                         "\n     lastSupposed: " + df.format(lastSupposed) +
                         "\n     lastiter: " + lastIterations +
                         "\n     ttl seconds: " + (ttl / 1000));

            // Only a recorded run later than this iteration's time counts as already done. An
            // equal value still runs.
            if (lastIter > lastSupposedIterTime)
            {
                log.Debug("we already did this iter");
                return;
            }

            long ttlEndTime = lastSupposedIterTime + ttl;


            log.Debug(String.Format("now = {0}; startTime = {1}; diff = {2}", now, startTime, now.getTime() - lastSupposedIterTime));

            // Example: an iteration at T with TTL 11,000 that is checked at T+15,000 is past
            // T+11,000, so it is skipped and not run late.
            if (now.getTime() > ttlEndTime)
            {
                var diff = now.getTime() - ttlEndTime;
                DurationFormatUtils.formatDuration(diff, "'P'yyyy'Y'M'M'd'DT'H'H'm'M's.SSS'S'");
                log.Debug("ttl passed for schedule that should have started in the past " + startTime + " " + ttl + " time passed: " + diff);
                return;
            }

            //should do iteration!!
            log.Debug("firing trigger action " + triggerId);

            bool waitForIdle = triggerSchedule.isWaitForIdle();

            // If the exec condition fails, nothing is recorded, so a later fire inside the TTL
            // window can still run this iteration.
            if (!checkExecCondition(triggerSchedule as TriggerData))
                return;

            // The run time is saved before the action starts, so the iteration counts as done even
            // if the action throws.
            updateLastIterTime(triggerId);
            this.doActualTriggerAction(triggerMetaData, false, null);

        }

        private void updateLastIterTime(string triggerId)
        {
            commonTriggerManagerBase.updateDBTriggerField(triggerId, "TRIGGER_MORE_DATA2", java.lang.Long.toString(new java.util.Date().getTime()));
        }

        private long getLastIteration(TriggerMetaData triggerMetaData)
        {
            long ret = 0;
            // An empty field reads as 0, so any iteration counts as not yet run. A non-numeric
            // value throws FormatException.
            if (!string.IsNullOrEmpty(triggerMetaData.triggerMoreData2))
                ret = Convert.ToInt64(triggerMetaData.triggerMoreData2);

            return ret;
        }


        public override void handleTriggerRemove(string triggerID, com.evsazo.entities.commands.TriggerData triggerData)
        {
            // The cast throws for data that is not a TriggerSchedule, and then the alarm is not
            // removed.
            _ = (TriggerSchedule)triggerData;
            AlarmService.Instance.RemoveScheduledAction(triggerID);
        }

        #endregion
    }
}
