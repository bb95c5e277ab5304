// Stand-in for MQTTnet 4.x (MQTTnet.Extensions.ManagedClient.IManagedMqttClient).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MQTTnet.Client;
using MQTTnet.Packets;

namespace MQTTnet.Extensions.ManagedClient
{
    public interface IManagedMqttClient : IDisposable
    {
        event Func<MqttClientConnectedEventArgs, Task> ConnectedAsync;
        event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;
        event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;
        event Func<ConnectingFailedEventArgs, Task> ConnectingFailedAsync;

        bool IsConnected { get; }
        bool IsStarted { get; }
        int PendingApplicationMessagesCount { get; }

        Task StartAsync(ManagedMqttClientOptions options);
        Task StopAsync(bool cleanDisconnect = true);
        Task EnqueueAsync(MqttApplicationMessage applicationMessage);
        Task SubscribeAsync(ICollection<MqttTopicFilter> topicFilters);
    }
}
