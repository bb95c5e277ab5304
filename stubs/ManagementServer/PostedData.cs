// Stand-in for the device-management server: one POST body the agent sent to a data path (telemetry, system info, command status, ...).
using System;

namespace ManagementServer
{
    public sealed class PostedData
    {
        public DateTime Time { get; internal set; }
        /// <summary>Path relative to the prefix, slashes collapsed, without the query (e.g. "device2/updatedata/updatetelemtrydata").</summary>
        public string Path { get; internal set; }
        public string Query { get; internal set; }
        /// <summary>Device id from the Basic authorization header (id:authToken), or "" when none was sent.</summary>
        public string DeviceId { get; internal set; }
        public string Body { get; internal set; }
    }
}
