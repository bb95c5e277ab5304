// Stand-in for MQTTnet 4.x (MQTTnet.Client.MqttClientConnectedEventArgs).
using System;

namespace MQTTnet.Client
{
    public sealed class MqttClientConnectedEventArgs : EventArgs
    {
        public MqttClientConnectedEventArgs(MqttClientConnectResult connectResult)
        {
            ConnectResult = connectResult;
        }

        public MqttClientConnectResult ConnectResult { get; }
    }
}
