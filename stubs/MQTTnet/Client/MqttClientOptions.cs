// Stand-in for MQTTnet 4.x (MQTTnet.Client.MqttClientOptions).
using System;
using MQTTnet.Formatter;

namespace MQTTnet.Client
{
    public sealed class MqttClientOptions
    {
        public string ClientId { get; set; } = Guid.NewGuid().ToString("N");
        public bool CleanSession { get; set; } = true;
        public TimeSpan KeepAlivePeriod { get; set; } = TimeSpan.FromSeconds(15);
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(100);
        public MqttProtocolVersion ProtocolVersion { get; set; } = MqttProtocolVersion.V311;
        public MqttClientWebSocketOptions ChannelOptions { get; set; }
    }
}
