// Stand-in for MQTTnet 4.x (MQTTnet.Extensions.ManagedClient.ManagedMqttClientExtensions).
using System.Threading.Tasks;
using MQTTnet.Packets;
using MQTTnet.Protocol;

namespace MQTTnet.Extensions.ManagedClient
{
    public static class ManagedMqttClientExtensions
    {
        public static Task SubscribeAsync(this IManagedMqttClient client, string topic,
            MqttQualityOfServiceLevel qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce)
        {
            return client.SubscribeAsync(new[] { new MqttTopicFilter { Topic = topic, QualityOfServiceLevel = qualityOfServiceLevel } });
        }
    }
}
