// Stand-in for MQTTnet 4.x (MQTTnet.Exceptions.MqttCommunicationTimedOutException).
using System;

namespace MQTTnet.Exceptions
{
    public sealed class MqttCommunicationTimedOutException : MqttCommunicationException
    {
        public MqttCommunicationTimedOutException()
            : base("The operation has timed out.")
        {
        }

        public MqttCommunicationTimedOutException(Exception innerException)
            : base("The operation has timed out.", innerException)
        {
        }
    }
}
