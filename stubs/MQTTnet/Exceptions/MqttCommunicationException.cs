// Stand-in for MQTTnet 4.x (MQTTnet.Exceptions.MqttCommunicationException).
using System;

namespace MQTTnet.Exceptions
{
    public class MqttCommunicationException : Exception
    {
        public MqttCommunicationException(Exception innerException)
            : base(innerException?.Message ?? "MQTT communication failed", innerException)
        {
        }

        public MqttCommunicationException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
