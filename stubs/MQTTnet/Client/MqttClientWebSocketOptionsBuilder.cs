// Stand-in for MQTTnet 4.x (MQTTnet.Client.MqttClientWebSocketOptionsBuilder).
using System;
using System.Collections.Generic;

namespace MQTTnet.Client
{
    public sealed class MqttClientWebSocketOptionsBuilder
    {
        readonly MqttClientWebSocketOptions _options = new MqttClientWebSocketOptions();

        public MqttClientWebSocketOptionsBuilder WithUri(string uri) { _options.Uri = uri; return this; }
        public MqttClientWebSocketOptionsBuilder WithSubProtocols(ICollection<string> subProtocols) { _options.SubProtocols = subProtocols; return this; }
        public MqttClientWebSocketOptionsBuilder WithRequestHeaders(IDictionary<string, string> requestHeaders) { _options.RequestHeaders = requestHeaders; return this; }
        public MqttClientWebSocketOptionsBuilder WithKeepAliveInterval(TimeSpan keepAliveInterval) { _options.KeepAliveInterval = keepAliveInterval; return this; }

        public MqttClientWebSocketOptions Build() => _options;
    }
}
