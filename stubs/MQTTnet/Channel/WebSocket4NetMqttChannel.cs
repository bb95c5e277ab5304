// Stand-in for MQTTnet 4.x (MQTTnet.Extensions.WebSocket4Net.WebSocket4NetMqttChannel): MQTT in binary frames of a
// WebSocket4Net websocket (subprotocol from the options, custom request headers passed on).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Client;
using MQTTnet.Exceptions;
using WebSocket4Net;

namespace MQTTnet.Channel
{
    public sealed class WebSocket4NetMqttChannel : IMqttChannel
    {
        readonly BlockingCollection<byte> _receiveBuffer = new BlockingCollection<byte>();
        readonly MqttClientOptions _clientOptions;
        readonly MqttClientWebSocketOptions _webSocketOptions;
        WebSocket _webSocket;

        public WebSocket4NetMqttChannel(MqttClientOptions clientOptions, MqttClientWebSocketOptions webSocketOptions)
        {
            _clientOptions = clientOptions ?? throw new ArgumentNullException(nameof(clientOptions));
            _webSocketOptions = webSocketOptions ?? throw new ArgumentNullException(nameof(webSocketOptions));
        }

        public string Endpoint => _webSocketOptions.Uri;

        public async Task ConnectAsync(CancellationToken cancellationToken)
        {
            var uri = _webSocketOptions.Uri;
            if (!uri.StartsWith("ws://", StringComparison.OrdinalIgnoreCase) && !uri.StartsWith("wss://", StringComparison.OrdinalIgnoreCase))
                uri = "wss://" + uri;

            var subProtocol = _webSocketOptions.SubProtocols?.FirstOrDefault() ?? string.Empty;
            List<KeyValuePair<string, string>> customHeaders = _webSocketOptions.RequestHeaders?.ToList();

            _webSocket = new WebSocket(uri, subProtocol, new List<KeyValuePair<string, string>>(), customHeaders, string.Empty,
                string.Empty, WebSocketVersion.None, null, SslProtocols.None, 0);
            _webSocket.DataReceived += (s, e) =>
            {
                foreach (var b in e.Data)
                    _receiveBuffer.Add(b);
            };
            _webSocket.Closed += (s, e) => _receiveBuffer.CompleteAdding();

            var opened = new TaskCompletionSource<Exception>();
            EventHandler onOpened = (s, e) => opened.TrySetResult(null);
            EventHandler<SuperSocket.ClientEngine.ErrorEventArgs> onError = (s, e) => opened.TrySetResult(e.Exception);
            EventHandler onClosed = (s, e) => opened.TrySetResult(new MqttCommunicationException("The websocket was closed while opening."));
            _webSocket.Opened += onOpened;
            _webSocket.Error += onError;
            _webSocket.Closed += onClosed;
            try
            {
                _webSocket.Open();
                var timeout = Task.Delay(_clientOptions.Timeout, cancellationToken);
                if (await Task.WhenAny(opened.Task, timeout).ConfigureAwait(false) != opened.Task)
                    throw new MqttCommunicationTimedOutException();

                var exception = opened.Task.Result;
                if (exception is AuthenticationException)
                    throw new MqttCommunicationException(exception.InnerException ?? exception);
                if (exception != null)
                    throw new MqttCommunicationException(exception);
            }
            finally
            {
                _webSocket.Opened -= onOpened;
                _webSocket.Error -= onError;
                _webSocket.Closed -= onClosed;
            }
        }

        public Task DisconnectAsync(CancellationToken cancellationToken)
        {
            if (_webSocket != null && _webSocket.State == WebSocketState.Open)
                _webSocket.Close();
            return Task.FromResult(0);
        }

        public Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            int read = 0;
            try
            {
                while (count > 0)
                {
                    byte b;
                    if (!_receiveBuffer.TryTake(out b))
                    {
                        if (read > 0)
                            break;
                        b = _receiveBuffer.Take(cancellationToken);
                    }
                    buffer[offset++] = b;
                    count--;
                    read++;
                }
            }
            catch (InvalidOperationException)
            {
                // completed: the websocket is closed
            }
            return Task.FromResult(read);
        }

        public Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            _webSocket.Send(buffer, offset, count);
            return Task.FromResult(0);
        }

        public void Dispose()
        {
            if (_webSocket == null)
                return;
            _webSocket.Dispose();
            _webSocket = null;
        }
    }
}
