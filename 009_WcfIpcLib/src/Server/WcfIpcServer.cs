/*
 * Hosts a WCF service for many named clients and keeps a registry of them.
 * MultiClientsServerService is the single service instance: each client's ClientRegistration
 * stores a ClientConnection with a new token. A connection leaves the registry when its channel
 * closes, when a newer registration takes its name, or, for http, after 15 s without a keep-alive.
 * WcfIpcServer creates one instance of TServiceContract and builds a ServiceHost around it with
 * one endpoint per supported scheme. It opens the host and forwards the host's Opened, Closed and
 * Faulted events. A host with only one named-pipe endpoint is rebuilt and reopened whenever it
 * faults.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using log4net;
using WcfIpcLib.Extensions;

namespace WcfIpcLib.Server
{
    /// <summary>
    /// A single instance serves every session, so Connections is shared by all clients;
    /// WcfIpcServer hands ServiceHost a ready object, which WCF accepts only in this mode.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public abstract class MultiClientsServerService<TCallback> : IServiceContractServer
    {
        /// <summary>
        /// ManageKeepAlive is virtual, so the most-derived override is read here; setting the
        /// property after construction never starts the cleanup.
        /// </summary>
        protected MultiClientsServerService()
        {
            if (this.ManageKeepAlive)
                this.StartClientCleanup();
        }

        /// <summary>
        /// Sweeps the registry every 5 s forever on a pool thread; only connections whose local
        /// address uses the http scheme can be dropped here.
        /// </summary>
        private void StartClientCleanup()
        {
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    // Walking backwards lets RemoveAt shift later items without skipping the next
                    // one.
                    for (var i = Connections.Count - 1; i >= 0; --i)
                    {
                        if (Connections[i].ContextChannel.LocalAddress.Uri.Scheme.Equals("http"))
                        {
                            // remove if last communication with client is greater than 15 sec
                            // client just sends a keepalive with http.
                            if ((DateTime.Now - Connections[i].LastSeenDateTime).TotalSeconds > 15)
                            {
                                // For example, a client last seen 16 s ago is removed; a client
                                // pinging every 5 s always stays under the limit.
                                Connections.RemoveAt(i);
                            }
                        }
                        
                    }

                    System.Threading.Thread.Sleep(5000);
                }
            });
        }

        /// <summary>
        /// Starts empty; entries come only from ClientRegistration, and leave through the cleanup,
        /// Connection_Closed or re-registration under the same name.
        /// </summary>
        private ObservableCollection<ClientConnection> _connections = new ObservableCollection<ClientConnection>();

        public ObservableCollection<ClientConnection> Connections
        {
            get => _connections;
            set => _connections = value;
        }

        private readonly static ILog log = LogManager.GetLogger(typeof(MultiClientsServerService<TCallback>));

        /// <summary>
        /// Refreshes LastSeenDateTime for the caller's session; First throws when no registered
        /// connection has that session id.
        /// </summary>
        public void KeepAlive()
        {
            var clientConnection = Connections.First(connection => connection.SessionId == OperationContext.Current.SessionId);

            if (clientConnection != null)
            {
                clientConnection.LastSeenDateTime = DateTime.Now;
            }


        }

        public event EventHandler<ClientRegistrationFailedEventArgs> ClientRegistrationFailed;

        public virtual bool ManageKeepAlive { get; set; } = false;

        /// <summary>
        /// Returns a fresh GUID token, or an empty string when anything throws, after raising
        /// ClientRegistrationFailed with the caller's session id.
        /// </summary>
        public virtual string ClientRegistration(string connectionName)
        {
            try
            {
                // The OperationContext is captured so the connection can later reach the caller's
                // channel and session.
                var clientConnection = new ClientConnection(connectionName, OperationContext.Current);
                clientConnection.Token = Guid.NewGuid().ToString();
                // the newest registration takes its name's place (a client that ended unclosed may never raise Closed)
                foreach (var stale in Connections.Where(connection => connection.Name.Equals(connectionName)).ToList())
                {
                    stale.ContextChannel.Closed -= Connection_Closed;
                    Connections.Remove(stale);
                }
                Connections.Add(clientConnection);
                // Subscribing after the Add means Connection_Closed can always find this
                // connection by its channel.
                OperationContext.Current.Channel.Closed += Connection_Closed;

                return clientConnection.Token;
            }
            catch (Exception ex)
            {
                log.Error($"", ex);
                this.OnClientRegistrationFailed(new ClientRegistrationFailedEventArgs(OperationContext.Current.SessionId));
            }

            return string.Empty;
        }

        /// <summary>
        /// Derived services decide how username and password are checked and what token the client
        /// receives.
        /// </summary>
        public abstract string ClientRegistration(string connectionName, string username, string password);

        /// <summary>
        /// Derived services supply the callback channel of TCallback for a named client.
        /// </summary>
        public abstract TCallback GetClientCallback(string connectionName);

        /// <summary>
        /// Removes the connection whose channel raised Closed; if none matches, First throws and
        /// the exception is only written to the console.
        /// </summary>
        private void Connection_Closed(object sender, EventArgs e)
        {
            try
            {
                var closedChannel = (IContextChannel)sender;
                var clientConnection = Connections.First(connection => connection.ContextChannel.Equals(closedChannel));
                Connections.Remove(clientConnection);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Returns the channel of the first connection with that name, or null when none is
        /// registered.
        /// </summary>
        public IContextChannel GetChannel(string connectionName)
        {
            IContextChannel result;
            try
            {
                result = Connections.First(connection => connection.Name.Equals(connectionName)).ContextChannel;
            }
            catch (InvalidOperationException)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Same lookup as GetChannel, returning the captured OperationContext, or null when the
        /// registry is null or has no match.
        /// </summary>
        protected OperationContext GetOperationContext(string connectionName)
        {
            try
            {
                if (Connections != null)
                    return Connections.First(connection => connection.Name.Equals(connectionName)).OperationContext;
            }
            catch (InvalidOperationException)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Collects every registered context in registry order, for example to reach all clients at
        /// once.
        /// </summary>
        protected List<OperationContext> GetAllOperationContexts()
        {
            var result = new List<OperationContext>();
            foreach (var connectionItem in Connections)
            {
                result.Add(connectionItem.OperationContext);
            }

            return result;
        }

        public List<string> GetClients()
        {
            var result = new List<string>();
            foreach (var connectionItem in Connections)
            {
                result.Add(connectionItem.Name);
            }

            return result;
        }

        protected virtual void OnClientRegistrationFailed(ClientRegistrationFailedEventArgs e)
        {
            ClientRegistrationFailed?.Invoke(this, e);
        }

        /// <summary>
        /// Closes the channel found by name through the CloseChannel extension; the registry entry
        /// leaves through Connection_Closed once the channel raises Closed.
        /// </summary>
        public void CloseConnection(string connectionName)
        {
            this.GetChannel(connectionName).CloseChannel();
        }
    }

    /// <summary>
    /// One registered client: its name, the context captured at registration and the token returned
    /// to it.
    /// </summary>
    public class ClientConnection
    {
        public string Name { get; set; }

        public OperationContext OperationContext { get; set; }

        /// <summary>
        /// Both properties read the stored context's channel each time, so they follow that channel
        /// rather than a copy.
        /// </summary>
        public IContextChannel ContextChannel => OperationContext.Channel;

        public string SessionId => OperationContext.Channel.SessionId;

        private string _id;

        public string Id => _id;

        public string Token { get; set; }

        /// <summary>
        /// Set at construction and refreshed by KeepAlive; the cleanup compares it with
        /// DateTime.Now.
        /// </summary>
        public DateTime LastSeenDateTime { get; set; }

        public ClientConnection(string name, OperationContext operationContext)
        {
            this.Name = name;
            this.OperationContext = operationContext;
            this._id = Guid.NewGuid().ToString();
            this.LastSeenDateTime = DateTime.Now;
        }
    }

    public class ClientRegistrationFailedEventArgs : EventArgs
    {
        private string _sessionID;

        public string SessionId => _sessionID;

        public ClientRegistrationFailedEventArgs(string ssesionId)
        {
            this._sessionID = ssesionId;
        }
    }

    /// <summary>
    /// TServiceContract is instantiated once and hosted; TImplementedContract is the contract type
    /// each endpoint exposes.
    /// </summary>
    public class WcfIpcServer<TServiceContract, TImplementedContract>
    {
        private readonly static ILog log = LogManager.GetLogger(typeof(WcfIpcServer<TServiceContract, TImplementedContract>));

        /// <summary>
        /// After construction each entry has been rewritten by InitServiceEndpoint.
        /// </summary>
        public List<string> endpoints = new List<string>();

        public ServiceHost serviceHost;
        public ServiceEndpointCollection serviceEndpointCollection;

        List<Binding> bindings;

        public event EventHandler ServerOpened;
        public event EventHandler ServerClosed;
        public event EventHandler ServerFaulted;

        private TServiceContract _serviceContract;

        public WcfIpcServer(string endpoint)
        {
            this.endpoints.Add(endpoint);

            this.InitServiceEndpoint();
        }

        /// <summary>
        /// Keeps the caller's list itself, so InitServiceEndpoint's rewriting also changes the list
        /// the caller passed.
        /// </summary>
        public WcfIpcServer(List<string> endpoints)
        {
            this.endpoints = endpoints;

            this.InitServiceEndpoint();
        }

        private void InitServiceEndpoint()
        {
            // TServiceContract needs a public parameterless constructor; this single instance is
            // later cast to IServiceContractServer for tcp and http endpoints.
            _serviceContract = (TServiceContract)Activator.CreateInstance(typeof(TServiceContract));

            // hack around servicehost bug
            for (var i = 0; i < endpoints.Count; i++)
            {
                // an endpoint may be mapped to another one in the program's appSettings (net.pipe -> net.tcp where pipes are missing)
                endpoints[i] = (ConfigurationManager.AppSettings[endpoints[i]] ?? endpoints[i]).Replace("127.0.0.1", "localhost");
            }

            // Endpoints that are not valid URIs are logged and left out of the base addresses.
            var validEndpoints = new List<Uri>();

            foreach (var endpoint in endpoints)
            {
                try
                {
                    validEndpoints.Add(new Uri(endpoint));
                }
                catch (Exception ex)
                {
                    log.Error($"Failed to add endpoint {endpoint} to service host!", ex);
                }
            }

            serviceHost = new ServiceHost(_serviceContract, validEndpoints.ToArray());
            serviceHost.OpenTimeout = TimeSpan.FromMinutes(10);

            // This loop walks the full endpoint list, not only the valid URIs; an endpoint of any
            // other scheme gets no service endpoint.
            foreach (var endpoint in endpoints)
            {
                if (endpoint.StartsWith("net.tcp"))
                {
                    var binding = new NetTcpBinding();
                    // to avoid max message size errors
                    binding.MaxReceivedMessageSize = Int32.MaxValue;
                    binding.MaxBufferSize = Int32.MaxValue;
                    binding.MaxBufferPoolSize = Int32.MaxValue;
                    binding.ReceiveTimeout = TimeSpan.MaxValue;
                    binding.ReceiveTimeout = TimeSpan.FromHours(12);
                    // Windows transport security, as on the named pipes: callers are authenticated and the messages encrypted.
                    binding.Security.Mode = SecurityMode.Transport;
                    // The identity "localhost" matches the DNS identity a client builds from the
                    // host name in its endpoint.
                    var se = serviceHost.AddServiceEndpoint(typeof(TImplementedContract), binding, endpoint);

                    var uri = new Uri(endpoint);
                    var identity = EndpointIdentity.CreateDnsIdentity("localhost");
                    se.Address = new EndpointAddress(uri, identity);


                    // to recognize client connection more precisly
                    se.Behaviors.Add(new ServerEndpointBehavior((IServiceContractServer)this._serviceContract));
                }
                else if (endpoint.StartsWith("net.pipe"))
                {
                    // Pipe endpoints get no ServerEndpointBehavior; their transport security
                    // matches the client's NetNamedPipeSecurityMode.Transport.
                    var binding = new NetNamedPipeBinding();
                    binding.MaxReceivedMessageSize = Int32.MaxValue;
                    binding.MaxBufferSize = Int32.MaxValue;
                    binding.MaxBufferPoolSize = Int32.MaxValue;
                    binding.ReceiveTimeout = TimeSpan.MaxValue;
                    binding.SendTimeout = TimeSpan.MaxValue;
                    binding.Security.Mode = NetNamedPipeSecurityMode.Transport;

                    serviceHost.AddServiceEndpoint(typeof(TImplementedContract), binding, endpoint);
                }
                else if (endpoint.StartsWith("http://"))
                {
                    // Http clients send no transport credentials, and the service relies on client
                    // keep-alive calls for connection tracking.
                    var httpBinding = new NetHttpBinding()
                    {
                        MaxReceivedMessageSize = Int32.MaxValue,
                        MaxBufferSize = Int32.MaxValue,
                        MaxBufferPoolSize = Int32.MaxValue,
                        ReceiveTimeout = TimeSpan.MaxValue,
                        SendTimeout = TimeSpan.MaxValue,
                        Security = { Mode = BasicHttpSecurityMode.TransportCredentialOnly, Transport = { ClientCredentialType = HttpClientCredentialType.None }, Message = { ClientCredentialType = BasicHttpMessageCredentialType.Certificate,  AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default } }
                    };

                    // Reuses an existing metadata behavior or creates one, with HTTP GET metadata
                    // switched off.
                    var serviceBehavior = serviceHost.Description.Behaviors.Find<ServiceMetadataBehavior>();
                    if (serviceBehavior == null)
                    {
                        serviceBehavior = new ServiceMetadataBehavior();
                    }
                    serviceBehavior.HttpGetEnabled = false;
                    serviceHost.Description.Behaviors.Add(serviceBehavior);

                    var se = this.serviceHost.AddServiceEndpoint(typeof(TImplementedContract), httpBinding, endpoint);

                    var uri = new Uri(endpoint);
                    var identity = EndpointIdentity.CreateDnsIdentity("localhost");
                    se.Address = new EndpointAddress(uri, identity);

                    // Tcp and http endpoints give the service instance a behavior; the cast
                    // requires TServiceContract to implement IServiceContractServer.
                    se.Behaviors.Add(new ServerEndpointBehavior((IServiceContractServer)this._serviceContract));

                }
            }
         }

        private void ServerHost_UnknownMessageReceived(object sender, UnknownMessageReceivedEventArgs e)
        {
            log.Debug(e.Message);
        }

        public void OpenAsync()
        {
            Task.Factory.StartNew(() =>
            {
                this.Open();
            });
        }

        /// <summary>
        /// A default timeout falls back to the host's OpenTimeout, which InitServiceEndpoint sets
        /// to 10 minutes.
        /// </summary>
        public void Open(TimeSpan timeout = default(TimeSpan))
        {
            if (timeout == default(TimeSpan))
                timeout = serviceHost.OpenTimeout;
            try
            {
                // A host with exactly one named-pipe endpoint raises ServerOpened directly after
                // Open; its Closed and Faulted events are not forwarded, and a fault leads to
                // ReOpenServer.
                if (serviceHost.Description.Endpoints.Count == 1 && serviceHost.Description.Endpoints[0].Address.Uri.ToString().StartsWith("net.pipe"))
                {
                    serviceHost.Faulted += ReOpenServer;

                    serviceHost.Open(timeout);
                    this.OnServerOpened();
                }
                else
                {
                    // Handlers are subscribed before Open, so the Opened event raised during Open
                    // reaches ServerOpened.
                    serviceHost.Opened += ServiceHostOnOpened;
                    serviceHost.Closed += ServiceHostOnClosed;
                    serviceHost.Faulted += ServiceHostOnFaulted;

                    serviceHost.Open(timeout);
                }

                // Mono's net.tcp listener leaves an ambient transaction on the thread that opened the host
                System.Transactions.Transaction.Current = null;
            }
            catch (Exception ex)
            {
                log.Error($"", ex);
                throw;
            }
        }

        private void ServiceHostOnFaulted(object sender, EventArgs eventArgs)
        {
            this.OnServerFaulted();
        }

        private void ServiceHostOnClosed(object sender, EventArgs eventArgs)
        {
            this.OnServerClosed();
        }

        private void ServiceHostOnOpened(object sender, EventArgs eventArgs)
        {
            this.OnServerOpened();
        }

        public TServiceContract ServiceContract => _serviceContract;

        /// <summary>
        /// Detaches from the faulted host and aborts it, then builds a replacement on the same
        /// service instance and base addresses.
        /// </summary>
        private void ReOpenServer(object sender, EventArgs e)
        {
            var faultedHost = (ServiceHost)sender;
            faultedHost.Faulted -= ReOpenServer;
            faultedHost.Abort();
            serviceHost = new ServiceHost(_serviceContract, faultedHost.BaseAddresses.ToArray());
            serviceHost.OpenTimeout = faultedHost.OpenTimeout;
            // Each endpoint is copied from its contract type, binding and address URI; endpoint
            // behaviors are not copied.
            foreach (var endpoint in faultedHost.Description.Endpoints)
                serviceHost.AddServiceEndpoint(endpoint.Contract.ContractType, endpoint.Binding, endpoint.Address.Uri);
            // The rebuilt host still has a single pipe endpoint, so Open attaches ReOpenServer to
            // it again.
            this.Open();
        }

        public void Close()
        {
            if (serviceHost != null)
                serviceHost.Close();
        }

        public bool IsOpen()
        {
            if (this.serviceHost != null && this.serviceHost.State == CommunicationState.Opened)
                return true;

            return false;
        }


        protected virtual void OnServerOpened()
        {
            ServerOpened?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnServerClosed()
        {
            ServerClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnServerFaulted()
        {
            ServerFaulted?.Invoke(this, EventArgs.Empty);
        }
    }
}
