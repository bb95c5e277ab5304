// Stand-in for MQTTnet 4.x (MQTTnet.Client.MqttClientConnectResultCode), with the MQTT 3.1.1 CONNACK codes mapped as MQTTnet does.
namespace MQTTnet.Client
{
    public enum MqttClientConnectResultCode
    {
        Success = 0,
        UnspecifiedError = 128,
        UnsupportedProtocolVersion = 132,
        ClientIdentifierNotValid = 133,
        BadUserNameOrPassword = 134,
        NotAuthorized = 135,
        ServerUnavailable = 136
    }
}
