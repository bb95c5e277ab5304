// Stand-in for MQTTnet 4.x (MQTTnet.MqttApplicationMessage).
using MQTTnet.Protocol;

namespace MQTTnet
{
    public sealed class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public byte[] Payload { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
        public bool Retain { get; set; }
        public bool Dup { get; set; }
    }
}
