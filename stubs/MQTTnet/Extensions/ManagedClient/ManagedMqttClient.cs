// Stand-in for MQTTnet 4.x (MQTTnet.Extensions.ManagedClient.ManagedMqttClient): keeps one MqttClient connected
// (retrying after AutoReconnectDelay), re-subscribes its subscriptions on every connect and sends queued messages.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Client;
using MQTTnet.Packets;
using MQTTnet.Protocol;

namespace MQTTnet.Extensions.ManagedClient
{
    public sealed class ManagedMqttClient : IManagedMqttClient
    {
        readonly MqttClient _client;
        readonly ConcurrentDictionary<string, MqttQualityOfServiceLevel> _subscriptions = new ConcurrentDictionary<string, MqttQualityOfServiceLevel>();
        readonly ConcurrentQueue<MqttApplicationMessage> _queue = new ConcurrentQueue<MqttApplicationMessage>();
        readonly SemaphoreSlim _wake = new SemaphoreSlim(0);
        ManagedMqttClientOptions _options;
        CancellationTokenSource _cts;
        Task _maintainTask;

        public ManagedMqttClient(MqttClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
            _client.ConnectedAsync += e => Raise(ConnectedAsync, e);
            _client.DisconnectedAsync += e =>
            {
                _wake.Release();
                return Raise(DisconnectedAsync, e);
            };
            _client.ApplicationMessageReceivedAsync += e => Raise(ApplicationMessageReceivedAsync, e);
        }

        public event Func<MqttClientConnectedEventArgs, Task> ConnectedAsync;
        public event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;
        public event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;
        public event Func<ConnectingFailedEventArgs, Task> ConnectingFailedAsync;

        public bool IsConnected => _client.IsConnected;
        public bool IsStarted => _cts != null;
        public int PendingApplicationMessagesCount => _queue.Count;

        public Task StartAsync(ManagedMqttClientOptions options)
        {
            if (_cts != null)
                throw new InvalidOperationException("The managed client is already started.");
            _options = options ?? throw new ArgumentNullException(nameof(options));
            _cts = new CancellationTokenSource();
            var token = _cts.Token;
            _maintainTask = Task.Run(() => MaintainConnectionAsync(token));
            return Task.FromResult(0);
        }

        public async Task StopAsync(bool cleanDisconnect = true)
        {
            var cts = _cts;
            _cts = null;
            if (cts == null)
                return;
            cts.Cancel();
            _wake.Release();
            try
            {
                if (_maintainTask != null)
                    await _maintainTask.ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
            if (cleanDisconnect)
                await _client.DisconnectAsync().ConfigureAwait(false);
            else
                _client.Dispose();
        }

        public Task EnqueueAsync(MqttApplicationMessage applicationMessage)
        {
            if (applicationMessage == null)
                throw new ArgumentNullException(nameof(applicationMessage));
            _queue.Enqueue(applicationMessage);
            _wake.Release();
            return Task.FromResult(0);
        }

        /// <summary>
        /// Remembers the subscriptions (sent again on each connect); while connected they are sent at once.
        /// </summary>
        public async Task SubscribeAsync(ICollection<MqttTopicFilter> topicFilters)
        {
            if (topicFilters == null)
                throw new ArgumentNullException(nameof(topicFilters));
            foreach (var filter in topicFilters)
            {
                if (string.IsNullOrEmpty(filter.Topic))
                    throw new ArgumentException("A topic filter is empty.", nameof(topicFilters));
                _subscriptions[filter.Topic] = filter.QualityOfServiceLevel;
            }
            if (_client.IsConnected)
                await _client.SubscribeAsync(topicFilters).ConfigureAwait(false);
        }

        public void Dispose()
        {
            _cts?.Cancel();
            _client.Dispose();
        }

        async Task MaintainConnectionAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                if (!_client.IsConnected)
                {
                    try
                    {
                        await _client.ConnectAsync(_options.ClientOptions, token).ConfigureAwait(false);
                        var all = _subscriptions.Select(s => new MqttTopicFilter { Topic = s.Key, QualityOfServiceLevel = s.Value }).ToList();
                        if (all.Count > 0)
                            await _client.SubscribeAsync(all, token).ConfigureAwait(false);
                    }
                    catch (Exception e)
                    {
                        if (token.IsCancellationRequested)
                            break;
                        await Raise(ConnectingFailedAsync, new ConnectingFailedEventArgs(null, e)).ConfigureAwait(false);
                        try
                        {
                            await Task.Delay(_options.AutoReconnectDelay, token).ConfigureAwait(false);
                        }
                        catch (OperationCanceledException)
                        {
                            break;
                        }
                        continue;
                    }
                }

                while (_client.IsConnected && _queue.TryPeek(out var message))
                {
                    try
                    {
                        await _client.PublishAsync(message, token).ConfigureAwait(false);
                        _queue.TryDequeue(out _);
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }

                try
                {
                    await _wake.WaitAsync(_options.ConnectionCheckInterval, token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    break;
                }
            }
        }

        static async Task Raise<T>(Func<T, Task> handler, T args)
        {
            if (handler == null)
                return;
            try
            {
                await handler(args).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // a handler's fault does not stop the client
            }
        }
    }
}
