// Stand-in for MQTTnet 4.x (MQTTnet.Client.MqttClientDisconnectedEventArgs).
using System;

namespace MQTTnet.Client
{
    public sealed class MqttClientDisconnectedEventArgs : EventArgs
    {
        public MqttClientDisconnectedEventArgs(bool clientWasConnected, MqttClientConnectResult connectResult, MqttClientDisconnectReason reason, Exception exception)
        {
            ClientWasConnected = clientWasConnected;
            ConnectResult = connectResult;
            Reason = reason;
            Exception = exception;
        }

        public bool ClientWasConnected { get; }
        public MqttClientConnectResult ConnectResult { get; }
        public MqttClientDisconnectReason Reason { get; }
        public Exception Exception { get; }
    }
}
