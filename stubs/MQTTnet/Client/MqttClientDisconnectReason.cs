// Stand-in for MQTTnet 4.x (MQTTnet.Client.MqttClientDisconnectReason).
namespace MQTTnet.Client
{
    public enum MqttClientDisconnectReason
    {
        NormalDisconnection = 0,
        UnspecifiedError = 128
    }
}
