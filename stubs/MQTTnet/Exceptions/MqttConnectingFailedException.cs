// Stand-in for MQTTnet 4.x (MQTTnet.Exceptions.MqttConnectingFailedException): the broker refused the CONNECT.
using MQTTnet.Client;

namespace MQTTnet.Exceptions
{
    public sealed class MqttConnectingFailedException : MqttCommunicationException
    {
        public MqttConnectingFailedException(string message, MqttClientConnectResult result)
            : base(message)
        {
            Result = result;
        }

        public MqttClientConnectResult Result { get; }
        public MqttClientConnectResultCode ResultCode => Result?.ResultCode ?? MqttClientConnectResultCode.UnspecifiedError;
    }
}
