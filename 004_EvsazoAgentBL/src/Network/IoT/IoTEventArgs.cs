using System;
using System.Collections.Generic;

namespace Evsazo.Agent.BL.Network.IoT
{
    /// <summary>
    /// Event args for IoT connection state changes
    /// </summary>
    public class IoTConnectionEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
        /// <summary>
        /// DateTime.Now is local time, not UTC, and is set when the event args object is created.
        /// </summary>
        public DateTime Timestamp { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// Event args for IoT message received events
    /// </summary>
    public class IoTMessageEventArgs : EventArgs
    {
        public string Topic { get; set; }
        public string Payload { get; set; }
        public DateTime Timestamp { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// Event args for IoT error events
    /// </summary>
    public class IoTErrorEventArgs : EventArgs
    {
        public Exception Error { get; set; }
        public IoTErrorType ErrorType { get; set; }
        public DateTime Timestamp { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// IoT diagnostic information
    /// </summary>
    public class IoTDiagnosticInfo
    {
        public bool IsConnected { get; set; }
        public bool IsStarted { get; set; }
        public string DeviceId { get; set; }
        public bool HasCertificates { get; set; }
        public string Endpoint { get; set; }
        /// <summary>
        /// Not filled in by the receiver, so it may be null unless a caller sets it.
        /// </summary>
        public List<string> SubscribedTopics { get; set; }
    }
}
