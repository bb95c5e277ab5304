// Stand-in for MQTTnet 4.x (MQTTnet.Client.MqttApplicationMessageReceivedEventArgs).
using System;

namespace MQTTnet.Client
{
    public sealed class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(string clientId, MqttApplicationMessage applicationMessage)
        {
            ClientId = clientId;
            ApplicationMessage = applicationMessage;
        }

        public string ClientId { get; }
        public MqttApplicationMessage ApplicationMessage { get; }
    }
}
