// Stand-in for MQTTnet 4.x (MQTTnet.Protocol.MqttQualityOfServiceLevel).
namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel
    {
        AtMostOnce = 0,
        AtLeastOnce = 1,
        ExactlyOnce = 2
    }
}
