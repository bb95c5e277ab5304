// Stand-in for MQTTnet 4.x (MQTTnet.Extensions.ManagedClient.ManagedMqttClientOptions).
using System;
using MQTTnet.Client;

namespace MQTTnet.Extensions.ManagedClient
{
    public sealed class ManagedMqttClientOptions
    {
        public MqttClientOptions ClientOptions { get; set; }
        public TimeSpan AutoReconnectDelay { get; set; } = TimeSpan.FromSeconds(5);
        public TimeSpan ConnectionCheckInterval { get; set; } = TimeSpan.FromSeconds(1);
    }
}
