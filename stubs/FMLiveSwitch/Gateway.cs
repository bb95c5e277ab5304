// Stand-in for the FM.LiveSwitch .NET SDK: the gateway client. A plain in-process gateway: clients registering
// with the same gateway URL, application id and token meet in one channel, see each other join and leave, and
// open peer connections to each other. Work runs off the caller's thread, as in the SDK; states are raised
// through OnStateChange.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FM.LiveSwitch
{
    public enum ClientState { New, Registering, Registered, Unregistering, Unregistered }

    public enum ConnectionState { New, Initializing, Connecting, Connected, Failing, Failed, Closing, Closed }

    public enum IceGatherPolicy { All, NoHost, Relay }

    public class IceServer
    {
        public IceServer(string url) : this(url, null, null)
        {
        }

        public IceServer(string url, string username, string password)
        {
            Url = url;
            Username = username;
            Password = password;
        }

        public string Url { get; }
        public string Username { get; }
        public string Password { get; }
        public bool IsTurn => Url != null && Url.StartsWith("turn", StringComparison.OrdinalIgnoreCase);
    }

    public class Error
    {
        public Error(string description)
        {
            Description = description;
        }

        public string Description { get; }
        public string GetDescription() => Description;
        public override string ToString() => Description;
    }

    public class ClientInfo
    {
        public string Id { get; internal set; }
        public string ApplicationId { get; internal set; }
        public string UserId { get; internal set; }
        public string DeviceId { get; internal set; }
        public string Tag { get; internal set; }
        public string UserAlias { get; internal set; }
    }

    public class ConnectionInfo
    {
        public string Id { get; internal set; }
        public string ClientId { get; internal set; }
        public string UserId { get; internal set; }
        public string DeviceId { get; internal set; }
        public string Tag { get; internal set; }
    }

    /// <summary>The gateway's side of one channel: who is in it.</summary>
    internal class GatewayChannel
    {
        private static readonly Dictionary<string, GatewayChannel> channels = new Dictionary<string, GatewayChannel>();
        internal readonly List<Channel> Members = new List<Channel>();
        internal readonly string Id;

        private GatewayChannel(string id)
        {
            Id = id;
        }

        internal static GatewayChannel Get(string gatewayUrl, string applicationId, string channelId)
        {
            var key = gatewayUrl.TrimEnd('/') + "|" + applicationId + "|" + channelId;
            lock (channels)
            {
                GatewayChannel channel;
                if (!channels.TryGetValue(key, out channel)) channels[key] = channel = new GatewayChannel(channelId);
                return channel;
            }
        }

        internal Channel[] Others(Client client)
        {
            lock (Members) return Members.Where(m => m.Client != client).ToArray();
        }
    }

    public class Client
    {
        private readonly object sync = new object();
        private readonly List<ManagedConnection> connections = new List<ManagedConnection>();

        public Client(string gatewayUrl, string applicationId, string userId, string deviceId)
        {
            GatewayUrl = gatewayUrl;
            ApplicationId = applicationId;
            UserId = userId;
            DeviceId = deviceId;
        }

        public string Id { get; } = Guid.NewGuid().ToString("N");
        public string GatewayUrl { get; }
        public string ApplicationId { get; }
        public string UserId { get; }
        public string DeviceId { get; }
        public string Tag { get; set; }
        public string UserAlias { get; set; }
        public ClientState State { get; private set; } = ClientState.New;
        public Channel[] Channels { get; private set; } = new Channel[0];

        public event Action<Client> OnStateChange;

        internal ClientInfo Info => new ClientInfo { Id = Id, ApplicationId = ApplicationId, UserId = UserId, DeviceId = DeviceId, Tag = Tag, UserAlias = UserAlias };

        private void SetState(ClientState state)
        {
            State = state;
            Log.Debug("Client " + Id + " state is " + state + ".");
            OnStateChange?.Invoke(this);
        }

        internal void Track(ManagedConnection connection)
        {
            lock (connections) connections.Add(connection);
        }

        internal void Untrack(ManagedConnection connection)
        {
            lock (connections) connections.Remove(connection);
        }

        public Future<Channel[]> Register(string token)
        {
            var promise = new Promise<Channel[]>();
            lock (sync)
            {
                if (State == ClientState.Registering || State == ClientState.Registered)
                {
                    promise.Reject(new InvalidOperationException("Client is already registered."));
                    return promise;
                }
                State = ClientState.Registering;
            }
            Task.Run(() =>
            {
                SetState(ClientState.Registering);
                Uri uri;
                if (!Uri.TryCreate(GatewayUrl, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
                {
                    Fail(promise, "Could not connect to the gateway at " + GatewayUrl + ".");
                    return;
                }
                if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(ApplicationId))
                {
                    Fail(promise, "The gateway refused the registration (no token).");
                    return;
                }
                var gatewayChannel = GatewayChannel.Get(GatewayUrl, ApplicationId, token);
                var channel = new Channel(this, gatewayChannel);
                Channel[] others;
                lock (gatewayChannel.Members)
                {
                    others = gatewayChannel.Others(this);
                    gatewayChannel.Members.Add(channel);
                }
                Channels = new[] { channel };
                SetState(ClientState.Registered);
                promise.Resolve(Channels);
                foreach (var other in others) other.RaiseRemoteClientJoin(Info);
            });
            return promise;
        }

        private void Fail(Promise<Channel[]> promise, string reason)
        {
            Log.Error(reason);
            SetState(ClientState.Unregistered);
            promise.Reject(new Exception(reason));
        }

        public Future<object> Unregister()
        {
            var promise = new Promise<object>();
            lock (sync)
            {
                if (State != ClientState.Registered)
                {
                    promise.Resolve(null);
                    return promise;
                }
                State = ClientState.Unregistering;
            }
            Task.Run(() =>
            {
                SetState(ClientState.Unregistering);
                ManagedConnection[] open;
                lock (connections) open = connections.ToArray();
                foreach (var connection in open) connection.Close().WaitForResult(10000);
                foreach (var channel in Channels) channel.Leave();
                Channels = new Channel[0];
                SetState(ClientState.Unregistered);
                promise.Resolve(null);
            });
            return promise;
        }
    }

    /// <summary>One client's view of a channel.</summary>
    public class Channel
    {
        private readonly GatewayChannel gatewayChannel;

        internal Channel(Client client, GatewayChannel gatewayChannel)
        {
            Client = client;
            this.gatewayChannel = gatewayChannel;
        }

        internal Client Client { get; }
        public string Id => gatewayChannel.Id;
        public ClientInfo[] RemoteClientInfos => gatewayChannel.Others(Client).Select(c => c.Client.Info).ToArray();

        public event Action<ClientInfo> OnRemoteClientJoin;
        public event Action<ClientInfo> OnRemoteClientLeave;
        public event Action<ConnectionInfo> OnRemoteUpstreamConnectionClose;
        public event Action<ClientInfo, string> OnMessage;

        internal void RaiseRemoteClientJoin(ClientInfo info) => OnRemoteClientJoin?.Invoke(info);

        internal bool HasMember(string clientId) => gatewayChannel.Others(Client).Any(c => c.Client.Id == clientId);

        internal void Leave()
        {
            lock (gatewayChannel.Members) gatewayChannel.Members.Remove(this);
            foreach (var other in gatewayChannel.Others(Client)) other.RemoteClientLeft(Client.Info);
        }

        private void RemoteClientLeft(ClientInfo info)
        {
            OnRemoteClientLeave?.Invoke(info);
            foreach (var connection in PeerConnection.OpenTo(Client, info.Id))
                connection.CloseByRemote();
        }

        public PeerConnection CreatePeerConnection(ClientInfo remoteClientInfo, AudioStream audioStream, VideoStream videoStream)
        {
            return new PeerConnection(this, remoteClientInfo, audioStream, videoStream);
        }

        /// <summary>A text message to everyone else in the channel.</summary>
        public Future<object> SendMessage(string message)
        {
            var from = Client.Info;
            foreach (var other in gatewayChannel.Others(Client)) other.OnMessage?.Invoke(from, message);
            return Promise<object>.ResolveNow(null);
        }
    }

    public abstract class ManagedConnection
    {
        private readonly object sync = new object();

        public string Id { get; } = Guid.NewGuid().ToString("N");
        public string Tag { get; set; }
        public ConnectionState State { get; private set; } = ConnectionState.New;
        public bool RemoteRejected { get; protected set; }
        public bool RemoteClosed { get; protected set; }
        public Error Error { get; protected set; }
        public AudioStream AudioStream { get; protected set; }
        public VideoStream VideoStream { get; protected set; }
        public DataStream DataStream { get; protected set; }
        public IceServer[] IceServers { get; set; } = new IceServer[0];
        public bool DisableAutomaticIceServers { get; set; }
        public IceGatherPolicy IceGatherPolicy { get; set; } = IceGatherPolicy.All;

        public event Action<ManagedConnection> OnStateChange;

        protected void SetState(ConnectionState state)
        {
            lock (sync)
            {
                if (State == ConnectionState.Closed || State == ConnectionState.Failed) return;
                State = state;
            }
            Log.Debug("Connection " + Id + " state is " + state + ".");
            OnStateChange?.Invoke(this);
        }

        /// <summary>Why the connection can't be made, or null.</summary>
        protected abstract string CheckConnect();

        protected virtual void OnEnded()
        {
        }

        public Future<object> Open()
        {
            var promise = new Promise<object>();
            Task.Run(() =>
            {
                SetState(ConnectionState.Initializing);
                SetState(ConnectionState.Connecting);
                var failure = CheckConnect();
                if (failure == null)
                {
                    SetState(ConnectionState.Connected);
                    promise.Resolve(null);
                    return;
                }
                Error = new Error(failure);
                SetState(ConnectionState.Failing);
                OnEnded();
                SetState(ConnectionState.Failed);
                promise.Reject(new Exception(failure));
            });
            return promise;
        }

        public Future<object> Close()
        {
            var promise = new Promise<object>();
            Task.Run(() =>
            {
                if (State != ConnectionState.Closed && State != ConnectionState.Failed)
                {
                    SetState(ConnectionState.Closing);
                    OnEnded();
                    SetState(ConnectionState.Closed);
                }
                promise.Resolve(null);
            });
            return promise;
        }

        internal void CloseByRemote()
        {
            RemoteClosed = true;
            Close();
        }
    }

    public class PeerConnection : ManagedConnection
    {
        private static readonly List<PeerConnection> open = new List<PeerConnection>();
        private readonly Channel channel;

        internal PeerConnection(Channel channel, ClientInfo remoteClientInfo, AudioStream audioStream, VideoStream videoStream)
        {
            this.channel = channel;
            RemoteClientInfo = remoteClientInfo;
            AudioStream = audioStream;
            VideoStream = videoStream;
            channel.Client.Track(this);
            lock (open) open.Add(this);
        }

        public ClientInfo RemoteClientInfo { get; }

        internal static PeerConnection[] OpenTo(Client client, string remoteClientId)
        {
            lock (open) return open.Where(c => c.channel.Client == client && c.RemoteClientInfo.Id == remoteClientId).ToArray();
        }

        protected override string CheckConnect()
        {
            if (channel.Client.State != ClientState.Registered) return "The client is not registered.";
            if (!channel.HasMember(RemoteClientInfo.Id)) return "The remote client " + RemoteClientInfo.Id + " is not in the channel.";
            // relay-only gathering needs a TURN server
            if (IceGatherPolicy == IceGatherPolicy.Relay && !IceServers.Any(s => s.IsTurn)) return "No relay candidates (no TURN server).";
            return null;
        }

        protected override void OnEnded()
        {
            channel.Client.Untrack(this);
            lock (open) open.Remove(this);
        }
    }

    public class SfuDownstreamConnection : ManagedConnection
    {
        protected override string CheckConnect() => "No media server in this gateway.";
    }
}
