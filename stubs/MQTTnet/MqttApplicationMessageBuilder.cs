// Stand-in for MQTTnet 4.x (MQTTnet.MqttApplicationMessageBuilder).
using System;
using System.Text;
using MQTTnet.Protocol;

namespace MQTTnet
{
    public sealed class MqttApplicationMessageBuilder
    {
        string _topic;
        byte[] _payload;
        MqttQualityOfServiceLevel _qos;
        bool _retain;

        public MqttApplicationMessageBuilder WithTopic(string topic) { _topic = topic; return this; }
        public MqttApplicationMessageBuilder WithPayload(byte[] payload) { _payload = payload; return this; }
        public MqttApplicationMessageBuilder WithPayload(string payload) { _payload = payload == null ? null : Encoding.UTF8.GetBytes(payload); return this; }
        public MqttApplicationMessageBuilder WithQualityOfServiceLevel(MqttQualityOfServiceLevel qos) { _qos = qos; return this; }
        public MqttApplicationMessageBuilder WithRetainFlag(bool value = true) { _retain = value; return this; }

        public MqttApplicationMessage Build()
        {
            if (string.IsNullOrEmpty(_topic))
                throw new InvalidOperationException("Topic is not set.");
            return new MqttApplicationMessage { Topic = _topic, Payload = _payload ?? new byte[0], QualityOfServiceLevel = _qos, Retain = _retain };
        }
    }
}
