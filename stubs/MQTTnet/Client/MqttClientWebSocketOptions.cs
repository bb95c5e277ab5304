// Stand-in for MQTTnet 4.x (MQTTnet.Client.MqttClientWebSocketOptions).
using System;
using System.Collections.Generic;

namespace MQTTnet.Client
{
    public sealed class MqttClientWebSocketOptions
    {
        public string Uri { get; set; }
        public ICollection<string> SubProtocols { get; set; } = new List<string> { "mqtt" };
        public IDictionary<string, string> RequestHeaders { get; set; }
        public TimeSpan KeepAliveInterval { get; set; } = TimeSpan.FromSeconds(30);
    }
}
