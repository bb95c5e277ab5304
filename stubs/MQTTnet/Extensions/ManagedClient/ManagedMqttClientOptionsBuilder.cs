// Stand-in for MQTTnet 4.x (MQTTnet.Extensions.ManagedClient.ManagedMqttClientOptionsBuilder).
using System;
using MQTTnet.Client;

namespace MQTTnet.Extensions.ManagedClient
{
    public sealed class ManagedMqttClientOptionsBuilder
    {
        readonly ManagedMqttClientOptions _options = new ManagedMqttClientOptions();

        public ManagedMqttClientOptionsBuilder WithAutoReconnectDelay(TimeSpan value) { _options.AutoReconnectDelay = value; return this; }
        public ManagedMqttClientOptionsBuilder WithClientOptions(MqttClientOptions value) { _options.ClientOptions = value; return this; }

        public ManagedMqttClientOptions Build()
        {
            if (_options.ClientOptions == null)
                throw new InvalidOperationException("The client options are not set.");
            return _options;
        }
    }
}
