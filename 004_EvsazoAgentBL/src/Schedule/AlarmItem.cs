using System;

namespace Evsazo.Agent.BL.Schedule
{
    /// <summary>
    /// One scheduled action: its id (the trigger id) and the local time it is due.
    /// </summary>
    public class AlarmItem : EventArgs
    {
        public AlarmItem(string id, DateTime time)
        {
            Id = id;
            Time = time;
        }

        public string Id { get; private set; }
        public DateTime Time { get; private set; }
    }
}
