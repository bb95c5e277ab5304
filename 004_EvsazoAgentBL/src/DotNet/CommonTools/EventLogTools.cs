using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Evsazo.Agent.BL.DotNet.CommonTools
{
    /// <summary>
    /// Provides utility methods for working with Windows Event Logs.
    /// </summary>
    internal class EventLogTools
    {
        /// <summary>
        /// Retrieves the last N events of the specified entry type from a Windows Event Log.
        /// </summary>
        /// <param name="logName">The name of the Windows Event Log to query (e.g., "Application", "System", "Security").</param>
        /// <param name="entryType">The type of events to retrieve (e.g., Error, Warning, Information).</param>
        /// <param name="numberOfEntries">The maximum number of events to return.</param>
        /// <returns>
        /// A list of <see cref="CustomEventLogEntry"/> objects representing the most recent events
        /// of the specified type, ordered by time descending (newest first).
        /// </returns>
        /// <exception cref="System.Security.SecurityException">
        /// Thrown when the caller does not have the required permission to read the event log.
        /// </exception>
        /// <example>
        /// <code>
        /// List&lt;CustomEventLogEntry&gt; recentErrors = EventLogTools.GetLastEvents("System", EventLogEntryType.Error, 10);
        /// foreach (var logEvent in recentErrors)
        /// {
        ///     Console.WriteLine($"Event ID: {logEvent.Entry.InstanceId}, Source: {logEvent.Entry.Source}, Time: {logEvent.Entry.TimeGenerated}");
        /// }
        /// </code>
        /// </example>
        public static List<CustomEventLogEntry> GetLastEvents(string logName, EventLogEntryType entryType, int numberOfEntries)
        {
            // Every entry in the log is enumerated, filtered and sorted before Take. The cost
            // therefore grows with the size of the log, not with numberOfEntries.
            EventLog eventLog = new EventLog(logName);

            // A numberOfEntries of zero or less yields an empty list.
            return eventLog.Entries.Cast<EventLogEntry>()
                .Where(entry => entry.EntryType == entryType)
                .OrderByDescending(entry => entry.TimeGenerated)
                .Select(entry => new CustomEventLogEntry() { Entry = entry, LogName = logName })
                .Take(numberOfEntries)
                .ToList();
        }
    }


    
}
