// Stand-in for MQTTnet 4.x (MQTTnet.Client.MqttClientOptionsBuilder).
using System;
using MQTTnet.Formatter;

namespace MQTTnet.Client
{
    public sealed class MqttClientOptionsBuilder
    {
        readonly MqttClientOptions _options = new MqttClientOptions();

        public MqttClientOptionsBuilder WithClientId(string clientId) { _options.ClientId = clientId; return this; }

        public MqttClientOptionsBuilder WithWebSocketServer(Action<MqttClientWebSocketOptionsBuilder> configure)
        {
            var builder = new MqttClientWebSocketOptionsBuilder();
            configure?.Invoke(builder);
            _options.ChannelOptions = builder.Build();
            return this;
        }

        public MqttClientOptionsBuilder WithCleanSession(bool value = true) { _options.CleanSession = value; return this; }
        public MqttClientOptionsBuilder WithKeepAlivePeriod(TimeSpan value) { _options.KeepAlivePeriod = value; return this; }
        public MqttClientOptionsBuilder WithTimeout(TimeSpan value) { _options.Timeout = value; return this; }
        public MqttClientOptionsBuilder WithProtocolVersion(MqttProtocolVersion value) { _options.ProtocolVersion = value; return this; }

        public MqttClientOptions Build()
        {
            if (_options.ChannelOptions == null)
                throw new InvalidOperationException("A channel (server) must be set.");
            if (_options.ProtocolVersion == MqttProtocolVersion.V500 || _options.ProtocolVersion == MqttProtocolVersion.Unknown)
                throw new NotSupportedException("Only MQTT 3.1 and 3.1.1 are spoken by this client.");
            return _options;
        }
    }
}
