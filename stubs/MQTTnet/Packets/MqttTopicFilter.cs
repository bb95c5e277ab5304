// Stand-in for MQTTnet 4.x (MQTTnet.Packets.MqttTopicFilter).
using MQTTnet.Protocol;

namespace MQTTnet.Packets
{
    public sealed class MqttTopicFilter
    {
        public string Topic { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
    }
}
