// Stand-in for MQTTnet 4.x (MQTTnet.Client.MqttClient): an MQTT 3.1.1 (and 3.1) client.
// CONNECT/CONNACK, SUBSCRIBE/SUBACK, PUBLISH at QoS 0/1/2 both ways, PINGREQ keep-alive and DISCONNECT.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Channel;
using MQTTnet.Exceptions;
using MQTTnet.Formatter;
using MQTTnet.Packets;
using MQTTnet.Protocol;

namespace MQTTnet.Client
{
    public sealed class MqttClient : IDisposable
    {
        const byte CONNECT = 1, CONNACK = 2, PUBLISH = 3, PUBACK = 4, PUBREC = 5, PUBREL = 6, PUBCOMP = 7,
            SUBSCRIBE = 8, SUBACK = 9, PINGREQ = 12, PINGRESP = 13, DISCONNECT = 14;

        readonly bool _useWebSocket4Net;
        readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);
        readonly ConcurrentDictionary<ushort, TaskCompletionSource<byte[]>> _pending = new ConcurrentDictionary<ushort, TaskCompletionSource<byte[]>>();
        int _packetId;
        IMqttChannel _channel;
        MqttClientOptions _options;
        MqttClientConnectResult _connectResult;
        CancellationTokenSource _sessionCts;
        TaskCompletionSource<byte[]> _connAck;
        volatile bool _connected;
        int _disconnectRaised;

        internal MqttClient(bool useWebSocket4Net)
        {
            _useWebSocket4Net = useWebSocket4Net;
        }

        public event Func<MqttClientConnectedEventArgs, Task> ConnectedAsync;
        public event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;
        public event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;

        public bool IsConnected => _connected;
        public MqttClientOptions Options => _options;

        public async Task<MqttClientConnectResult> ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (_connected)
                throw new InvalidOperationException("The client is already connected.");
            _options = options ?? throw new ArgumentNullException(nameof(options));
            _channel = CreateChannel(options);
            _sessionCts = new CancellationTokenSource();
            _connAck = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            Interlocked.Exchange(ref _disconnectRaised, 0);

            try
            {
                using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                {
                    timeout.CancelAfter(options.Timeout);
                    await _channel.ConnectAsync(timeout.Token).ConfigureAwait(false);
                    var receiving = Task.Run(() => ReceiveLoopAsync(_sessionCts.Token));
                    await SendAsync(BuildConnect(options), timeout.Token).ConfigureAwait(false);
                    var ack = await WaitAsync(_connAck.Task, timeout.Token).ConfigureAwait(false);

                    _connectResult = new MqttClientConnectResult
                    {
                        IsSessionPresent = (ack[0] & 1) == 1,
                        ResultCode = MapConnAckCode(ack[1])
                    };
                    if (_connectResult.ResultCode != MqttClientConnectResultCode.Success)
                        throw new MqttConnectingFailedException($"Connecting with MQTT server failed ({_connectResult.ResultCode}).", _connectResult);
                }
            }
            catch (Exception exception)
            {
                Cleanup();
                // As MQTTnet does, a failed connect is reported as a disconnect of a client that was not connected.
                var disconnected = DisconnectedAsync;
                if (disconnected != null && Interlocked.Exchange(ref _disconnectRaised, 1) == 0)
                    await disconnected(new MqttClientDisconnectedEventArgs(false, (exception as MqttConnectingFailedException)?.Result,
                        MqttClientDisconnectReason.UnspecifiedError, exception)).ConfigureAwait(false);
                throw;
            }

            Interlocked.Exchange(ref _disconnectRaised, 0);
            _connected = true;
            if (options.KeepAlivePeriod > TimeSpan.Zero)
            {
                var token = _sessionCts.Token;
                var period = options.KeepAlivePeriod;
                _ = Task.Run(() => KeepAliveLoopAsync(period, token));
            }

            var connected = ConnectedAsync;
            if (connected != null)
                await connected(new MqttClientConnectedEventArgs(_connectResult)).ConfigureAwait(false);
            return _connectResult;
        }

        public async Task DisconnectAsync()
        {
            if (!_connected)
                return;
            try
            {
                await SendAsync(new byte[] { DISCONNECT << 4, 0 }, CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
            await CloseAsync(null, true).ConfigureAwait(false);
        }

        public async Task SubscribeAsync(ICollection<MqttTopicFilter> topicFilters, CancellationToken cancellationToken = default(CancellationToken))
        {
            EnsureConnected();
            ushort id = NextPacketId();
            var body = new MemoryStream();
            WriteUInt16(body, id);
            foreach (var filter in topicFilters)
            {
                WriteString(body, filter.Topic);
                body.WriteByte((byte)filter.QualityOfServiceLevel);
            }
            var ack = await RequestAsync(id, Packet((SUBSCRIBE << 4) | 0x02, body.ToArray()), cancellationToken).ConfigureAwait(false);
            for (int i = 2; i < ack.Length; i++)
            {
                if (ack[i] == 0x80)
                    throw new MqttCommunicationException("The server refused the subscription.");
            }
        }

        public async Task PublishAsync(MqttApplicationMessage message, CancellationToken cancellationToken = default(CancellationToken))
        {
            EnsureConnected();
            int qos = (int)message.QualityOfServiceLevel;
            var body = new MemoryStream();
            WriteString(body, message.Topic);
            ushort id = 0;
            if (qos > 0)
            {
                id = NextPacketId();
                WriteUInt16(body, id);
            }
            var payload = message.Payload ?? new byte[0];
            body.Write(payload, 0, payload.Length);
            var packet = Packet((PUBLISH << 4) | (qos << 1) | (message.Retain ? 1 : 0), body.ToArray());

            if (qos == 0)
            {
                await SendAsync(packet, cancellationToken).ConfigureAwait(false);
                return;
            }
            await RequestAsync(id, packet, cancellationToken).ConfigureAwait(false);   // PUBACK or PUBREC
            if (qos == 2)
            {
                var rel = new MemoryStream();
                WriteUInt16(rel, id);
                await RequestAsync(id, Packet((PUBREL << 4) | 0x02, rel.ToArray()), cancellationToken).ConfigureAwait(false);   // PUBCOMP
            }
        }

        public void Dispose()
        {
            Cleanup();
        }

        IMqttChannel CreateChannel(MqttClientOptions options)
        {
            var uri = options.ChannelOptions.Uri ?? throw new InvalidOperationException("The server URI is not set.");
            if (uri.StartsWith("tcp://", StringComparison.OrdinalIgnoreCase) || uri.StartsWith("mqtt://", StringComparison.OrdinalIgnoreCase))
                return new MqttTcpChannel(new Uri(uri));
            if (!_useWebSocket4Net)
                throw new NotSupportedException("Websocket servers are reached through UseWebSocket4Net().");
            return new WebSocket4NetMqttChannel(options, options.ChannelOptions);
        }

        void EnsureConnected()
        {
            if (!_connected)
                throw new MqttCommunicationException("The client is not connected.");
        }

        ushort NextPacketId()
        {
            return (ushort)(Interlocked.Increment(ref _packetId) % 65535 + 1);
        }

        async Task<byte[]> RequestAsync(ushort id, byte[] packet, CancellationToken cancellationToken)
        {
            var tcs = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            _pending[id] = tcs;
            try
            {
                await SendAsync(packet, cancellationToken).ConfigureAwait(false);
                using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                {
                    timeout.CancelAfter(_options.Timeout);
                    return await WaitAsync(tcs.Task, timeout.Token).ConfigureAwait(false);
                }
            }
            finally
            {
                _pending.TryRemove(id, out _);
            }
        }

        static async Task<T> WaitAsync<T>(Task<T> task, CancellationToken token)
        {
            var cancelled = new TaskCompletionSource<T>();
            using (token.Register(() => cancelled.TrySetResult(default(T))))
            {
                if (await Task.WhenAny(task, cancelled.Task).ConfigureAwait(false) != task)
                    throw new MqttCommunicationTimedOutException();
            }
            return await task.ConfigureAwait(false);
        }

        async Task SendAsync(byte[] packet, CancellationToken cancellationToken)
        {
            var channel = _channel ?? throw new MqttCommunicationException("The client is not connected.");
            await _writeLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                await channel.WriteAsync(packet, 0, packet.Length, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _writeLock.Release();
            }
        }

        async Task KeepAliveLoopAsync(TimeSpan period, CancellationToken token)
        {
            try
            {
                while (!token.IsCancellationRequested)
                {
                    await Task.Delay(period, token).ConfigureAwait(false);
                    await SendAsync(new byte[] { PINGREQ << 4, 0 }, token).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
            }
        }

        async Task ReceiveLoopAsync(CancellationToken token)
        {
            Exception error = null;
            try
            {
                var channel = _channel;
                while (!token.IsCancellationRequested)
                {
                    var header = new byte[1];
                    if (!await ReadExactAsync(channel, header, 1, token).ConfigureAwait(false))
                        throw new MqttCommunicationException("The connection was closed by the server.");

                    int length = 0, multiplier = 1;
                    var one = new byte[1];
                    do
                    {
                        if (!await ReadExactAsync(channel, one, 1, token).ConfigureAwait(false))
                            throw new MqttCommunicationException("The connection was closed by the server.");
                        length += (one[0] & 0x7F) * multiplier;
                        multiplier *= 128;
                    } while ((one[0] & 0x80) != 0);

                    var body = new byte[length];
                    if (length > 0 && !await ReadExactAsync(channel, body, length, token).ConfigureAwait(false))
                        throw new MqttCommunicationException("The connection was closed by the server.");

                    await HandlePacketAsync(header[0], body, token).ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                error = e;
            }

            if (!token.IsCancellationRequested)
            {
                _connAck?.TrySetException(error ?? new MqttCommunicationException("The connection was closed."));
                await CloseAsync(error, false).ConfigureAwait(false);
            }
        }

        static async Task<bool> ReadExactAsync(IMqttChannel channel, byte[] buffer, int count, CancellationToken token)
        {
            int offset = 0;
            while (offset < count)
            {
                int read = await channel.ReadAsync(buffer, offset, count - offset, token).ConfigureAwait(false);
                if (read <= 0)
                    return false;
                offset += read;
            }
            return true;
        }

        async Task HandlePacketAsync(byte header, byte[] body, CancellationToken token)
        {
            int type = header >> 4;
            switch (type)
            {
                case CONNACK:
                    _connAck?.TrySetResult(body);
                    break;
                case SUBACK:
                case PUBACK:
                case PUBCOMP:
                    Complete(body);
                    break;
                case PUBREC:
                    Complete(body);
                    break;
                case PUBREL:
                    await SendAsync(Packet(PUBCOMP << 4, new[] { body[0], body[1] }), token).ConfigureAwait(false);
                    break;
                case PINGRESP:
                    break;
                case PUBLISH:
                    await HandlePublishAsync(header, body, token).ConfigureAwait(false);
                    break;
            }
        }

        void Complete(byte[] body)
        {
            ushort id = (ushort)((body[0] << 8) | body[1]);
            if (_pending.TryGetValue(id, out var tcs))
                tcs.TrySetResult(body);
        }

        async Task HandlePublishAsync(byte header, byte[] body, CancellationToken token)
        {
            int qos = (header >> 1) & 0x03;
            int topicLength = (body[0] << 8) | body[1];
            string topic = Encoding.UTF8.GetString(body, 2, topicLength);
            int pos = 2 + topicLength;
            byte[] idBytes = null;
            if (qos > 0)
            {
                idBytes = new[] { body[pos], body[pos + 1] };
                pos += 2;
            }
            var payload = new byte[body.Length - pos];
            Buffer.BlockCopy(body, pos, payload, 0, payload.Length);

            var message = new MqttApplicationMessage
            {
                Topic = topic,
                Payload = payload,
                QualityOfServiceLevel = (MqttQualityOfServiceLevel)qos,
                Retain = (header & 1) == 1,
                Dup = (header & 0x08) != 0
            };

            var handler = ApplicationMessageReceivedAsync;
            if (handler != null)
                await handler(new MqttApplicationMessageReceivedEventArgs(_options.ClientId, message)).ConfigureAwait(false);

            if (qos == 1)
                await SendAsync(Packet(PUBACK << 4, idBytes), token).ConfigureAwait(false);
            else if (qos == 2)
                await SendAsync(Packet(PUBREC << 4, idBytes), token).ConfigureAwait(false);
        }

        async Task CloseAsync(Exception error, bool clientInitiated)
        {
            bool wasConnected = _connected;
            _connected = false;
            Cleanup();
            foreach (var pending in _pending.Values)
                pending.TrySetException(error ?? new MqttCommunicationException("The connection was closed."));

            if (wasConnected && Interlocked.Exchange(ref _disconnectRaised, 1) == 0)
            {
                var handler = DisconnectedAsync;
                if (handler != null)
                {
                    var reason = clientInitiated ? MqttClientDisconnectReason.NormalDisconnection : MqttClientDisconnectReason.UnspecifiedError;
                    await handler(new MqttClientDisconnectedEventArgs(true, _connectResult, reason, error)).ConfigureAwait(false);
                }
            }
        }

        void Cleanup()
        {
            try { _sessionCts?.Cancel(); } catch (ObjectDisposedException) { }
            var channel = _channel;
            _channel = null;
            try { channel?.Dispose(); } catch (Exception) { }
        }

        static MqttClientConnectResultCode MapConnAckCode(byte code)
        {
            switch (code)
            {
                case 0: return MqttClientConnectResultCode.Success;
                case 1: return MqttClientConnectResultCode.UnsupportedProtocolVersion;
                case 2: return MqttClientConnectResultCode.ClientIdentifierNotValid;
                case 3: return MqttClientConnectResultCode.ServerUnavailable;
                case 4: return MqttClientConnectResultCode.BadUserNameOrPassword;
                case 5: return MqttClientConnectResultCode.NotAuthorized;
                default: return MqttClientConnectResultCode.UnspecifiedError;
            }
        }

        static byte[] BuildConnect(MqttClientOptions options)
        {
            var body = new MemoryStream();
            if (options.ProtocolVersion == MqttProtocolVersion.V310)
            {
                WriteString(body, "MQIsdp");
                body.WriteByte(3);
            }
            else
            {
                WriteString(body, "MQTT");
                body.WriteByte(4);
            }
            body.WriteByte((byte)(options.CleanSession ? 0x02 : 0x00));
            WriteUInt16(body, (ushort)Math.Min(ushort.MaxValue, options.KeepAlivePeriod.TotalSeconds));
            WriteString(body, options.ClientId ?? string.Empty);
            return Packet(CONNECT << 4, body.ToArray());
        }

        static byte[] Packet(int header, byte[] body)
        {
            var packet = new MemoryStream();
            packet.WriteByte((byte)header);
            int length = body.Length;
            do
            {
                byte digit = (byte)(length % 128);
                length /= 128;
                if (length > 0)
                    digit |= 0x80;
                packet.WriteByte(digit);
            } while (length > 0);
            packet.Write(body, 0, body.Length);
            return packet.ToArray();
        }

        static void WriteUInt16(Stream stream, ushort value)
        {
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)(value & 0xFF));
        }

        static void WriteString(Stream stream, string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            WriteUInt16(stream, (ushort)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
