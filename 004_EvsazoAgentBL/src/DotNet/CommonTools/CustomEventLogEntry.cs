using System.Diagnostics;

namespace Evsazo.Agent.BL.DotNet.CommonTools
{
    /// <summary>
    /// Wraps an EventLogEntry with additional information about the source log.
    /// </summary>
    public class CustomEventLogEntry
    {
        /// <summary>
        /// Gets or sets the actual Windows event log entry.
        /// </summary>
        /// <value>
        /// An <see cref="EventLogEntry"/> containing the details of the event including
        /// timestamp, type, category, event ID, source, message, and user information.
        /// </value>
        public EventLogEntry Entry { get; set; }
        
        /// <summary>
        /// Gets or sets the name of the log from which this entry was retrieved.
        /// </summary>
        /// <value>
        /// The log name provided when retrieving events.
        /// </value>
        public string LogName { get; set; }
    }
}
