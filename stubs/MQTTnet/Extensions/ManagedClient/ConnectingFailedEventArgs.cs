// Stand-in for MQTTnet 4.x (MQTTnet.Extensions.ManagedClient.ConnectingFailedEventArgs).
using System;
using MQTTnet.Client;

namespace MQTTnet.Extensions.ManagedClient
{
    public sealed class ConnectingFailedEventArgs : EventArgs
    {
        public ConnectingFailedEventArgs(MqttClientConnectResult connectResult, Exception exception)
        {
            ConnectResult = connectResult;
            Exception = exception;
        }

        public MqttClientConnectResult ConnectResult { get; }
        public Exception Exception { get; }
    }
}
