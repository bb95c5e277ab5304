using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using log4net;

namespace Evsazo.Agent.BL.Schedule
{
    /// <summary>
    /// Keeps the scheduled actions (one per id) and, on every tick, raises OnActionStart for each action
    /// whose time has come; a fired action is removed. An action added again under its id replaces the earlier one.
    /// </summary>
    public class AlarmService
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(AlarmService));

        private static AlarmService _instance;
        private static readonly object _instanceLock = new object();

        public static AlarmService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new AlarmService();
                        }
                    }
                }
                return _instance;
            }
        }

        private readonly Dictionary<string, AlarmItem> items = new Dictionary<string, AlarmItem>();
        private Timer timer;
        private TimeSpan period = TimeSpan.FromSeconds(10);
        private int ticking;

        public event EventHandler<AlarmItem> OnActionStart;

        /// <summary>
        /// Sets the tick period; with start, ticking begins at once (a running timer takes the new period).
        /// </summary>
        public void Init(TimeSpan period, bool start)
        {
            lock (items)
            {
                this.period = period;
                if (start)
                {
                    if (timer == null)
                        timer = new Timer(_ => Tick(), null, TimeSpan.Zero, period);
                    else
                        timer.Change(TimeSpan.Zero, period);
                }
            }
        }

        public void Stop()
        {
            lock (items)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        public void AddScheduledAction(DateTime time, string id)
        {
            lock (items)
            {
                items[id] = new AlarmItem(id, time);
            }
            log.Debug($"Alarm {id} set for {time:yyyy-MM-dd HH:mm:ss}");
        }

        public void RemoveScheduledAction(string id)
        {
            lock (items)
            {
                items.Remove(id);
            }
        }

        public List<AlarmItem> GetScheduledActions()
        {
            lock (items)
            {
                return items.Values.OrderBy(i => i.Time).ToList();
            }
        }

        /// <summary>
        /// Fires the due actions, earliest first; an action that a handler schedules again while firing stays.
        /// </summary>
        public void Tick()
        {
            // a slow handler does not let ticks pile up
            if (Interlocked.Exchange(ref ticking, 1) == 1)
                return;
            try
            {
                DateTime now = DateTime.Now;
                List<AlarmItem> due;
                lock (items)
                {
                    due = items.Values.Where(i => (i.Time.Kind == DateTimeKind.Utc ? i.Time.ToLocalTime() : i.Time) <= now).OrderBy(i => i.Time).ToList();
                    foreach (var item in due)
                        items.Remove(item.Id);
                }

                foreach (var item in due)
                {
                    try
                    {
                        OnActionStart?.Invoke(this, item);
                    }
                    catch (Exception e)
                    {
                        log.Error("Alarm " + item.Id + " failed", e);
                    }
                }
            }
            finally
            {
                Interlocked.Exchange(ref ticking, 0);
            }
        }
    }
}
