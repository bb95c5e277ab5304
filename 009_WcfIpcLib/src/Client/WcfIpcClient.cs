/*
 * Opens a WCF channel of contract T to one server endpoint, registers with the server and raises
 * events as the connection opens, closes or faults. The constructor resolves the endpoint string
 * and picks a binding from its scheme. Start then builds a plain or duplex channel factory. Tcp
 * and http channels are created directly, while named-pipe channels are created through a "Ping"
 * wait. Start stores the channel in ClientToServerChannel and in _communicationObject, which
 * IsConnected, ConnectionState and KeepAlive read later. Once the channel exists,
 * OnClientConnected calls ClientRegistration and keeps the returned Token.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using WcfIpcLib.Exceptions;
using WcfIpcLib.Extensions;
using WcfIpcLib.Server;

namespace WcfIpcLib.Client
{
    /// <summary>
    /// T is the service contract the channel is typed to; when the channel implements
    /// IServiceContractServer, registration, login and keep-alive calls go through that interface.
    /// </summary>
    public class WcfIpcClient<T>
    {
        private readonly static ILog log = LogManager.GetLogger(typeof(WcfIpcClient<T>));

        public delegate void ExceptionDelegate(Exception ex);

        public event EventHandler ClientConnected;
        public event EventHandler ClientDisConnected;
        public event EventHandler ClientFaulted;
        public event ExceptionDelegate Error;

        public T ClientToServerChannel { get; set; }

        private object instanceContext;

        private string endpoint;
        private string _connectionName;
        private Binding _binding;
        /// <summary>
        /// Holds the same object as ClientToServerChannel, cast for state and events; it stays null
        /// until Start has created a channel.
        /// </summary>
        private ICommunicationObject _communicationObject;

        private string _username = string.Empty;
        private string _password = string.Empty;

        /// <summary>
        /// Reading this before Start has assigned _communicationObject throws a
        /// NullReferenceException; IsConnected checks for null first.
        /// </summary>
        public CommunicationState ConnectionState => this._communicationObject.State;

        public string ConnectionName => _connectionName;

        public string Username
        {
            get => _username;
            set => _username = value;
        }

        public string Password
        {
            get => _password;
            set => _password = value;
        }

        public string Token { get; set; }

        /// <summary>
        /// A non-null instanceContext makes Start build a duplex factory, so the server can call
        /// back into that object; username and password are kept for the registration in
        /// OnClientConnected.
        /// </summary>
        public WcfIpcClient(object instanceContext, string endpoint, string connectionName, Binding binding = null, string username = "", string password = "")
        {
            this.instanceContext = instanceContext;

            // an endpoint may be mapped to another one in the program's appSettings (net.pipe -> net.tcp where pipes are missing)
            endpoint = ConfigurationManager.AppSettings[endpoint] ?? endpoint;

            this.endpoint = endpoint.Replace("127.0.0.1", "localhost");

            _connectionName = connectionName;

            // A caller-supplied binding wins; otherwise the scheme picks one, and an endpoint with
            // any other scheme leaves _binding null.
            if (binding == null)
            {
                if (endpoint.StartsWith("net.pipe"))
                {
                    _binding = new NetNamedPipeBinding();
                }
                else if (endpoint.StartsWith("net.tcp"))
                {
                    var tcpBinding = new NetTcpBinding();
                    tcpBinding.OpenTimeout = TimeSpan.FromMinutes(1);
                    tcpBinding.Security.Mode = SecurityMode.Transport;
                    _binding = tcpBinding;
                }
                else if (endpoint.StartsWith("http://"))
                {
                    _binding = new NetHttpBinding();
                    _binding.OpenTimeout = TimeSpan.FromMinutes(1);
                }
            }
            else
            {
                _binding = binding;
            }

            _username = username;
            _password = password;
        }

        /// <summary>
        /// Runs Start on a pool thread with async set, so failures reach callers only through the
        /// Error event and are never thrown.
        /// </summary>
        public void StartAsync(int timeout = -1)
        {
            Task.Factory.StartNew(() =>
            {
                this.Start(timeout, true);
            });
        }

        /// <summary>
        /// The timeout applies only to the named-pipe path, where it bounds the wait for a
        /// connection; -1 is passed through to that wait unchanged.
        /// </summary>
        public void Start(int timeout = -1, bool async = false)
        {
            ChannelFactory<T> cf = null;
            var endpoint = new EndpointAddress(this.endpoint);
            // Tcp and http addresses carry a DNS identity built from the endpoint's host, which is
            // "localhost" after the constructor's replacement.
            if (_binding is NetTcpBinding || _binding is NetHttpBinding)
            {
                var uri = new Uri(this.endpoint);
                var identity = EndpointIdentity.CreateDnsIdentity(uri.Host);
                endpoint = new EndpointAddress(uri, identity);
            }
            try
            {
                // Without a callback object a one-way factory is enough; with one, the duplex
                // factory wraps it in an InstanceContext for server-to-client calls.
                if (instanceContext == null)
                {
                    cf = new ChannelFactory<T>(_binding, endpoint);
                }
                else
                {
                    cf = new DuplexChannelFactory<T>(new InstanceContext(instanceContext), _binding, endpoint);
                    // The 24-hour operation timeout is set only when the factory object also
                    // implements IContextChannel.
                    var contextChannel = cf as IContextChannel;
                    if (contextChannel != null)
                    {
                        contextChannel.OperationTimeout = TimeSpan.FromHours(24);
                    }
                }
            }
            catch (Exception ex)
            {
                this.OnError(ex);
                // Synchronous callers get the exception back after the Error event; asynchronous
                // callers only get the event.
                if (!async)
                    throw;
                else return;
            }

            try
            {
                // only NetNamedPipeBinding has a CreateChannel wait.
                if (_binding is NetTcpBinding || _binding is BasicHttpBinding || _binding is NetHttpBinding)
                {
                    cf.Endpoint.Behaviors.Add(new ClientEndpointBehavior<T>(this));
                    this.ClientToServerChannel = cf.CreateChannel();
                    _communicationObject = (ICommunicationObject)this.ClientToServerChannel;

                    // On tcp and http a fault only raises ClientFaulted; nothing reconnects.
                    _communicationObject.Faulted += CommunicationObjectOnFaulted;
                    _communicationObject.Closed += CommunicationObjectOnClosed;
                }
                else
                {
                    var bindingInstance = _binding as NetNamedPipeBinding;
                    if (bindingInstance != null)
                        bindingInstance.Security.Mode = NetNamedPipeSecurityMode.Transport;

                    // Blocks until the server answers a "Ping" or the timeout runs out; the pipe
                    // security mode is set first, so it matches the server's Transport mode.
                    this.ClientToServerChannel = ChannelFactoryExtension<T>.CreateChannelAndWaitForConnectionEstablished(cf, "Ping", timeout);
                    _communicationObject = (ICommunicationObject)this.ClientToServerChannel;

                    // On named pipes a fault triggers ReCreateConnection, which starts a new
                    // connection.
                    _communicationObject.Faulted += ReCreateConnection;
                    _communicationObject.Closed += CommunicationObjectOnClosed;
                }

                // Registration runs inside this try, so a failing ClientRegistration also closes
                // the channel and is reported like a connection failure.
                OnClientConnected(this.ClientToServerChannel);
            }
            catch (FaultException<UnauthorizedAccessFault> ex)
            {
                log.Error(ex.Detail.Message);
                Close();
                OnError(new UnauthorizedAccessException(ex.Detail.Message));
                if (async) return; else throw new UnauthorizedAccessException(ex.Detail.Message);
            }
            catch (Exception ex)
            {
                log.Error("", ex);
                Close();
                OnError(ex);
                if (!async)
                    throw;
            }
            finally
            {
                // Mono's net.tcp channel leaves an ambient transaction on the thread that opened it
                System.Transactions.Transaction.Current = null;
            }
        }

        private void CommunicationObjectOnClosed(object sender, EventArgs eventArgs)
        {
            OnClientDisConnected();
        }

        private void CommunicationObjectOnFaulted(object sender, EventArgs eventArgs)
        {
            OnClientFaulted();
        }

        /// <summary>
        /// Replaces Token with a fresh registration under new credentials; when not connected, or
        /// when the channel lacks IServiceContractServer, Token stays as it was.
        /// </summary>
        public virtual void Login(string username, string password)
        {
            if (this.IsConnected())
            {
                if (this.ClientToServerChannel is IServiceContractServer)
                {
                    var server = ClientToServerChannel as IServiceContractServer;
                    this.Token = server.ClientRegistration(ConnectionName, username, password);
                }
            }
        }

        public void Close()
        {
            if (this.ClientToServerChannel != null)
                ((ICommunicationObject)ClientToServerChannel).CloseChannel();
        }

        /// <summary>
        /// Raises ClientDisConnected first and then calls Start synchronously with no timeout, so a
        /// failing reconnect throws from inside the Faulted handler.
        /// </summary>
        private void ReCreateConnection(object sender, EventArgs e)
        {
            this.OnClientDisConnected();
            this.Start();
        }

        public bool IsConnected()
        {
            if (_communicationObject != null && ConnectionState == CommunicationState.Opened)
                return true;

            return false;
        }

        /// <summary>
        /// Polls once per second. With the default 30000, the state is checked at 0, 1000 … 29000
        /// ms of counted sleep and then a TimeoutException is thrown. A timeout of 0 throws without
        /// checking, and 1500 gets two checks.
        /// </summary>
        public void WaitForConnected(int timeout = 30000)
        {
            long waitTime = 0;
            while (true)
            {
                if (waitTime < timeout)
                {
                    if (!this.IsConnected())
                    {
                        waitTime += 1000;
                        Thread.Sleep(1000);
                        continue;
                    }
                    else break;
                }
                else throw new TimeoutException("Can't comunicte with the service!");
            }
        }

        /// <summary>
        /// Registration uses the credentials stored at construction or through the properties.
        /// ClientConnected is raised afterwards, even for channels without IServiceContractServer.
        /// </summary>
        protected virtual void OnClientConnected(T clientToServerChannel)
        {
            if (clientToServerChannel is IServiceContractServer)
            {
                var server = clientToServerChannel as IServiceContractServer;
                this.Token = server.ClientRegistration(ConnectionName, _username, _password);

                this.KeepAlive();
            }

            ClientConnected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only a BasicHttpBinding channel pings; it calls the server's KeepAlive every 5 s while
        /// open, inside the 15 s silence window the server's cleanup allows.
        /// </summary>
        private void KeepAlive()
        {
            if (!(_binding is BasicHttpBinding))
                return;

            Task.Factory.StartNew(() =>
            {
                while (ConnectionState == CommunicationState.Opened)
                {
                    if (this.ClientToServerChannel is IServiceContractServer)
                    {
                        var server = ClientToServerChannel as IServiceContractServer;
                        server.KeepAlive();
                    }

                    System.Threading.Thread.Sleep(5000);
                }
            });
        }

        protected virtual void OnClientDisConnected()
        {
            ClientDisConnected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Looks for a method named ClientRegistration on the interfaces T inherits or implements,
        /// and invokes the first one found with ConnectionName as its only argument.
        /// </summary>
        private bool IsClientRegistrationExsits()
        {
            foreach (var interf in typeof(T).GetInterfaces())
            {
                // Search in all the methods, and take only the first result.
                var methodInfo = interf.GetMethods()
                                      .FirstOrDefault(m => m.Name.Equals("ClientRegistration"));

                if (methodInfo != null)
                {
                    methodInfo.Invoke(ClientToServerChannel, new[] { this.ConnectionName });
                    return true;
                }
            }

            return false;
        }

        ~WcfIpcClient()
        {
            try
            {
                // a finalizer only aborts: a graceful close waits on the peer and its stream may be finalized already
                (ClientToServerChannel as ICommunicationObject)?.Abort();
            }
            catch (Exception ex)
            {
                log.Error("", ex);
            }
        }

        protected virtual void OnError(Exception ex)
        {
            Error?.Invoke(ex);
        }

        protected virtual void OnClientFaulted()
        {
            ClientFaulted?.Invoke(this, EventArgs.Empty);
        }
    }
}
