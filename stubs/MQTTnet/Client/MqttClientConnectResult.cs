// Stand-in for MQTTnet 4.x (MQTTnet.Client.MqttClientConnectResult).
namespace MQTTnet.Client
{
    public sealed class MqttClientConnectResult
    {
        public MqttClientConnectResultCode ResultCode { get; set; }
        public bool IsSessionPresent { get; set; }
    }
}
