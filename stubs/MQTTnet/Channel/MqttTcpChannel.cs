// Stand-in for MQTTnet 4.x (MQTTnet.Implementations.MqttTcpChannel): MQTT over a plain TCP socket.
// Used for a server URI of the form tcp://host:port or mqtt://host:port (a broker without a websocket listener).
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace MQTTnet.Channel
{
    public sealed class MqttTcpChannel : IMqttChannel
    {
        readonly Uri _uri;
        TcpClient _client;
        NetworkStream _stream;

        public MqttTcpChannel(Uri uri)
        {
            _uri = uri;
        }

        public string Endpoint => _uri.Host + ":" + Port;

        int Port => _uri.Port > 0 ? _uri.Port : 1883;

        public async Task ConnectAsync(CancellationToken cancellationToken)
        {
            _client = new TcpClient { NoDelay = true };
            using (cancellationToken.Register(() => _client.Close()))
            {
                try
                {
                    await _client.ConnectAsync(_uri.Host, Port).ConfigureAwait(false);
                }
                catch (Exception) when (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException(cancellationToken);
                }
            }
            _stream = _client.GetStream();
        }

        public Task DisconnectAsync(CancellationToken cancellationToken)
        {
            _client?.Close();
            return Task.FromResult(0);
        }

        public async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            try
            {
                return await _stream.ReadAsync(buffer, offset, count, cancellationToken).ConfigureAwait(false);
            }
            catch (ObjectDisposedException)
            {
                return 0;
            }
        }

        public Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            return _stream.WriteAsync(buffer, offset, count, cancellationToken);
        }

        public void Dispose()
        {
            _client?.Close();
            _client = null;
        }
    }
}
