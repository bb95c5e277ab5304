/*
 * Wraps a Java TCP socket, either a listening server socket or a connected stream socket, plain or
 * TLS, behind the StreamSocket interface used by the rest of the program. Accept, connect, send
 * and receive each run on their own single-thread executor, so operations of one kind run one at a
 * time in submission order. Results go back through callbacks, and each operation can optionally
 * race a TimeoutTimer. For TLS clients, connect checks the peer certificate against the requested
 * hostname. The nested verifier compares DNS subject-alternative names, or the subject CN when
 * none exist, and gets that CN from an RFC 2253 distinguished-name parser.
 */
namespace valmebex.mitavik
{
    public class TcpSocket : StreamSocket
    {
        /// <summary>
        /// Each executor has exactly one thread, so two accepts, connects, sends or receives on
        /// this socket never overlap; a second request waits in the queue until the first task
        /// returns.
        /// </summary>
        private java.util.concurrent.ExecutorService _execAccept;
        private java.util.concurrent.ExecutorService _execConnect;
        private java.util.concurrent.ExecutorService _execIn;
        private java.util.concurrent.ExecutorService _execOut;
        /// <summary>
        /// Exactly one of _socket and _serverSocket is set for a given instance; most methods test
        /// _socket != null to decide whether they act as a client or listener.
        /// </summary>
        private java.net.Socket _socket;
        private java.net.ServerSocket _serverSocket;
        private java.io.OutputStream _out;
        private java.io.InputStream _in;
        /// <summary>
        /// Reported by getServer; accepted connections copy the listener's value, so a connected
        /// socket can report true here while still holding a _socket.
        /// </summary>
        private bool _server;
        private bool _secure;
        private bool _ipv6;
        private bool _isClosed;
        /// <summary>
        /// Read only when a socket is constructed and compared by reference against
        /// TcpSocketCipherSuites.All, so changing it affects sockets created afterwards, not
        /// existing ones.
        /// </summary>
        private static TcpSocketCipherSuites _cipherSuites;
        /// <summary>
        /// Cached address and port values start as the wildcard address and 0, and are refreshed
        /// from the live socket by the getters; if a refresh throws, the last cached value is
        /// returned.
        /// </summary>
        private string _LocalIPAddress;
        private int _LocalPort;
        private string _RemoteIPAddress;
        private int _RemotePort;
        private string _remoteHostname;
        /// <summary>
        /// Process-wide switches read by tuneSocket; once an attempt fails they are turned off for
        /// every later socket.
        /// </summary>
        private static bool attemptNoDelay;
        private static bool attemptDscp;

        static TcpSocket()
        {
            // Sockets keep the default cipher suites unless setCipherSuites is called before they
            // are created.
            TcpSocket._cipherSuites = TcpSocketCipherSuites.Default;
        }

        /// <summary>
        /// Creates an unbound, unconnected socket; bind and then acceptAsync (server) or
        /// connectAsync (client) must follow before data can flow.
        /// </summary>
        public TcpSocket(bool server, bool ipv6, bool secure) : base()
        {
            // Executors are created before the try block, so they exist even if socket creation
            // below fails.
            this._execAccept = java.util.concurrent.Executors.newFixedThreadPool(1);
            this._execConnect = java.util.concurrent.Executors.newFixedThreadPool(1);
            this._execIn = java.util.concurrent.Executors.newFixedThreadPool(1);
            this._execOut = java.util.concurrent.Executors.newFixedThreadPool(1);
            try
            {
                this._server = server;
                this._ipv6 = ipv6;
                this._secure = secure;
                // ipv6 only picks the wildcard text shown before the socket is bound or connected;
                // it does not restrict the address family.
                if (ipv6)
                {
                    this._LocalIPAddress = "::";
                    this._RemoteIPAddress = "::";
                }
                else
                {
                    this._LocalIPAddress = "0.0.0.0";
                    this._RemoteIPAddress = "0.0.0.0";
                }
                this._LocalPort = 0;
                this._RemotePort = 0;
                if (this._server)
                {
                    if (this._secure)
                    {
                        // For TLS the default JSSE factories are used; with the All setting every
                        // supported suite is enabled instead of only the provider's defaults.
                        this._serverSocket = javax.net.ssl.SSLServerSocketFactory.getDefault().createServerSocket();
                        if (object.ReferenceEquals(TcpSocket._cipherSuites, TcpSocketCipherSuites.All))
                        {
                            javax.net.ssl.SSLServerSocket sslServerSocket = (javax.net.ssl.SSLServerSocket)this._serverSocket;
                            sslServerSocket.setEnabledCipherSuites(sslServerSocket.getSupportedCipherSuites());
                        }
                    }
                    else
                    {
                        this._serverSocket = javax.net.ServerSocketFactory.getDefault().createServerSocket();
                    }
                }
                else
                {
                    if (this._secure)
                    {
                        this._socket = javax.net.ssl.SSLSocketFactory.getDefault().createSocket();
                        if (object.ReferenceEquals(TcpSocket._cipherSuites, TcpSocketCipherSuites.All))
                        {
                            javax.net.ssl.SSLSocket sslSocket = (javax.net.ssl.SSLSocket)this._socket;
                            sslSocket.setEnabledCipherSuites(sslSocket.getSupportedCipherSuites());
                        }
                    }
                    else
                    {
                        this._socket = javax.net.SocketFactory.getDefault().createSocket();
                    }
                }
            }
            catch (System.Exception e)
            {
                // IKVM maps the caught .NET exception to a java.lang.Exception; a null result
                // means it is not one, so the original is rethrown unchanged, otherwise it is
                // wrapped in a RuntimeException so construction fails loudly.
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                throw new java.lang.RuntimeException(ex);
            }
        }

        /// <summary>
        /// Wraps a socket already returned by ServerSocket.accept; the streams are taken at once so
        /// send and receive work without a connect call.
        /// </summary>
        public TcpSocket(java.net.Socket socket, bool server, bool secure) : base()
        {
            this._execAccept = java.util.concurrent.Executors.newFixedThreadPool(1);
            this._execConnect = java.util.concurrent.Executors.newFixedThreadPool(1);
            this._execIn = java.util.concurrent.Executors.newFixedThreadPool(1);
            this._execOut = java.util.concurrent.Executors.newFixedThreadPool(1);
            this._server = server;
            this._secure = secure;
            // The address family is read from the socket's actual local address rather than passed
            // in.
            this._ipv6 = socket.getLocalAddress() is java.net.Inet6Address;
            if (this._ipv6)
            {
                this._LocalIPAddress = "::";
                this._RemoteIPAddress = "::";
            }
            else
            {
                this._LocalIPAddress = "0.0.0.0";
                this._RemoteIPAddress = "0.0.0.0";
            }
            this._LocalPort = 0;
            this._RemotePort = 0;
            this._socket = socket;
            try
            {
                this._out = socket.getOutputStream();
                this._in = socket.getInputStream();
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                // Failure to open the streams is only logged, leaving _in and _out null, and the
                // constructor still returns an instance.
                Log.debug(StringExtensions.format("Could not accept a connection on TCP socket: {0}.", java.lang.Throwable.instancehelper_getMessage(ex)));
            }
        }

        public override bool getIPv6()
        {
            return this._ipv6;
        }

        public override bool getServer()
        {
            return this._server;
        }

        public override bool getSecure()
        {
            return this._secure;
        }

        public static TcpSocketCipherSuites getCipherSuites()
        {
            return TcpSocket._cipherSuites;
        }

        public static void setCipherSuites(TcpSocketCipherSuites cipherSuites)
        {
            TcpSocket._cipherSuites = cipherSuites;
        }

        public override bool getIsClosed()
        {
            return this._isClosed;
        }

        public override string getLocalIPAddress()
        {
            try
            {
                if (this._socket != null)
                {
                    this._LocalIPAddress = this._socket.getLocalAddress().getHostAddress();
                }
                else
                {
                    this._LocalIPAddress = this._serverSocket.getInetAddress().getHostAddress();
                }
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
            }
            return this._LocalIPAddress;
        }

        public override int getLocalPort()
        {
            try
            {
                if (this._socket != null)
                {
                    this._LocalPort = this._socket.getLocalPort();
                }
                else
                {
                    this._LocalPort = this._serverSocket.getLocalPort();
                }
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
            }
            return this._LocalPort;
        }

        /// <summary>
        /// Only a client or accepted socket has a peer; for a listener this returns the wildcard
        /// default set in the constructor.
        /// </summary>
        public override string getRemoteIPAddress()
        {
            try
            {
                if (this._socket != null)
                {
                    this._RemoteIPAddress = this._socket.getInetAddress().getHostAddress();
                }
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
            }
            return this._RemoteIPAddress;
        }

        public override int getRemotePort()
        {
            try
            {
                if (this._socket != null)
                {
                    // Socket.getPort gives the peer's port, unlike getLocalPort above.
                    this._RemotePort = this._socket.getPort();
                }
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
            }
            return this._RemotePort;
        }

        /// <summary>
        /// Stays null until connect records the hostname; accepted sockets never set it.
        /// </summary>
        public override string getRemoteHostname()
        {
            return this._remoteHostname;
        }

        public static bool getAttemptNoDelay()
        {
            return TcpSocket.attemptNoDelay;
        }

        public static void setAttemptNoDelay(bool noDelay)
        {
            TcpSocket.attemptNoDelay = noDelay;
        }

        public static bool getAttemptDscp()
        {
            return TcpSocket.attemptDscp;
        }

        public static void setAttemptDscp(bool dscp)
        {
            TcpSocket.attemptDscp = dscp;
        }

        /// <summary>
        /// Binds to ipAddress:port; port 0 lets the system choose, readable afterwards through
        /// getLocalPort. Returns false on any Java exception, setting addressInUse only when the
        /// bind error message mentions "in use".
        /// </summary>
        public override bool bind(string ipAddress, int port, BooleanHolder addressInUse)
        {
            // Cleared first so the holder never carries a result from an earlier call.
            addressInUse.setValue(false);
            try
            {
                java.net.InetAddress address;
                if (this.getIPv6())
                {
                    address = java.net.InetAddress.getByName(ipAddress);
                }
                else
                {
                    address = java.net.InetAddress.getByName(ipAddress);
                }
                if (this._socket != null)
                {
                    this._socket.bind(new java.net.InetSocketAddress(address, port));
                    // Client sockets are tuned at bind time; connections produced by a listener
                    // are tuned in accept instead.
                    TcpSocket.tuneSocket(this._socket);
                }
                else
                {
                    this._serverSocket.bind(new java.net.InetSocketAddress(address, port));
                }
                return true;
            }
            catch (java.net.BindException e)
            {
                // Detection depends on the BindException message text; a message without "in use"
                // leaves addressInUse false and bind returns false.
                addressInUse.setValue(java.lang.String.instancehelper_contains(java.lang.Throwable.instancehelper_getMessage(e), "in use"));
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
            }
            return false;
        }

        /// <summary>
        /// Queues a single accept; each call yields at most one new connection, so a listener that
        /// wants more must call again, typically from onSocket.
        /// </summary>
        public override void acceptAsync(IAction0 onSuccess, IAction1 onFailure, IAction1 onSocket)
        {
            try
            {
                this._execAccept.submit(new TcpSocket.AcceptTask(this, onSuccess, onSocket, onFailure));
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                // Submission itself failing, for example after close has shut the executor down,
                // is reported through the same failure callback as a failed accept.
                this.raiseAcceptFailure(onFailure, new java.lang.Exception("Socket accept failed.", ex));
            }
        }

        /// <summary>
        /// The timer is started before the task is queued, so time spent waiting behind an earlier
        /// connect on the single-thread executor counts against the timeout.
        /// </summary>
        public override void connectAsync(string hostname, string ipAddress, int port, int timeout, IAction0 onSuccess, IAction2 onFailure)
        {
            try
            {
                TimeoutTimer connectTimer = null;
                // A timeout of zero or less means no timer; the task then reports its outcome
                // unconditionally.
                if (timeout > 0)
                {
                    connectTimer = new TimeoutTimer(new TcpSocket.ConnectTimeoutAction(this, onFailure), null);
                    connectTimer.start(timeout);
                }
                this._execConnect.submit(new TcpSocket.ConnectTask(this, hostname, ipAddress, port, connectTimer, onSuccess, onFailure));
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                // The false argument marks this as a non-timeout failure; the timeout actions pass
                // true.
                this.raiseConnectFailure(onFailure, new java.lang.Exception("Socket connect failed.", ex), false);
            }
        }

        /// <summary>
        /// Asynchronous write of one buffer; success means the whole window was handed to the
        /// output stream without an exception, not that the peer received it.
        /// </summary>
        public override void sendAsync(DataBuffer buffer, int timeout, IAction0 onSuccess, IAction2 onFailure)
        {
            try
            {
                TimeoutTimer sendTimer = null;
                if (timeout > 0)
                {
                    sendTimer = new TimeoutTimer(new TcpSocket.SendTimeoutAction(this, onFailure), null);
                    sendTimer.start(timeout);
                }
                // keep takes an extra hold on the buffer for the queued task, which releases it
                // with free in SendTask's finally block once the write finishes.
                buffer.keep();
                this._execOut.submit(new TcpSocket.SendTask(this, buffer, sendTimer, onSuccess, onFailure));
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                this.raiseSendFailure(onFailure, new java.lang.Exception("Socket send failed.", ex), false);
            }
        }

        /// <summary>
        /// Callbacks are taken from the base class at call time, so a later change to the base
        /// class's handlers does not affect this queued receive.
        /// </summary>
        public override void receiveAsync(int timeout)
        {
            IAction1 onReceiveSuccess = this.getOnReceiveSuccess();
            IAction2 onReceiveFailure = this.getOnReceiveFailure();
            try
            {
                TimeoutTimer receiveTimer = null;
                if (timeout > 0)
                {
                    receiveTimer = new TimeoutTimer(new TcpSocket.ReceiveTimeoutAction(this, onReceiveFailure), null);
                    receiveTimer.start(timeout);
                }
                this._execIn.submit(new TcpSocket.ReceiveTask(this, receiveTimer, onReceiveSuccess, onReceiveFailure));
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                this.raiseReceiveFailure(onReceiveFailure, new java.lang.Exception("Socket receive failed.", ex), false);
            }
        }

        /// <summary>
        /// Synchronous write of buffer.getLength() bytes starting at buffer.getIndex() in the
        /// backing array; returns false instead of throwing for Java exceptions.
        /// </summary>
        public override bool send(DataBuffer buffer)
        {
            try
            {
                this._out.write(buffer.getData(), buffer.getIndex(), buffer.getLength());
                return true;
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
            }
            return false;
        }

        /// <summary>
        /// Releases everything in order: streams, then sockets, then executors.
        /// ExecutorService.shutdown lets already queued tasks run but rejects new submissions, so
        /// later async calls land in their catch blocks and report failure.
        /// </summary>
        public override void close()
        {
            try
            {
                if (this._in != null)
                {
                    this._in.close();
                }
                if (this._out != null)
                {
                    this._out.close();
                }
                if (this._socket != null)
                {
                    this._socket.close();
                }
                if (this._serverSocket != null)
                {
                    this._serverSocket.close();
                }
                if (this._execAccept != null)
                {
                    this._execAccept.shutdown();
                }
                if (this._execConnect != null)
                {
                    this._execConnect.shutdown();
                }
                if (this._execIn != null)
                {
                    this._execIn.shutdown();
                }
                if (this._execOut != null)
                {
                    this._execOut.shutdown();
                }
            }
            catch (System.Exception e)
            {
                java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
            }
            // Set after the try block, so getIsClosed reports true even when one of the close
            // calls threw.
            this._isClosed = true;
        }

        /// <summary>
        /// Runs on the connect executor; only a client socket can connect, and the streams are
        /// taken only after any TLS hostname check passes, so a rejected host never yields usable
        /// streams.
        /// </summary>
        private void connect(string hostname, string ipAddress, int port)
        {
            if (this._socket != null)
            {
                // Recorded before connecting, so getRemoteHostname returns it even if the
                // connection then fails.
                this._remoteHostname = hostname;
                java.net.InetAddress address;
                if (this.getIPv6())
                {
                    address = java.net.InetAddress.getByName(ipAddress);
                }
                else
                {
                    address = java.net.InetAddress.getByName(ipAddress);
                }
                // Socket.connect is called without a timeout argument; the only time limit is the
                // TimeoutTimer started in connectAsync.
                this._socket.connect(new java.net.InetSocketAddress(address, port));
                if (this._secure)
                {
                    javax.net.ssl.SSLSocket sslSocket = (javax.net.ssl.SSLSocket)this._socket;
                    javax.net.ssl.HostnameVerifier hostnameVerifier = new TcpSocket.DefaultHostnameVerifier(this);
                    // SSLSocket.getSession performs the handshake when it has not happened yet, so
                    // handshake errors surface here; the requested hostname, not ipAddress, is
                    // matched against the certificate.
                    if (!hostnameVerifier.verify(hostname, sslSocket.getSession()))
                    {
                        throw new java.lang.RuntimeException("SSL socket authentication failed.");
                    }
                }
                this._out = this._socket.getOutputStream();
                this._in = this._socket.getInputStream();
            }
            else
            {
                throw new java.lang.Exception("Server TCP sockets cannot 'connect'.");
            }
        }

        /// <summary>
        /// Blocks the accept executor's thread until a peer connects, then tunes the new socket and
        /// wraps it with this listener's server and secure flags.
        /// </summary>
        private TcpSocket accept()
        {
            if (this._socket != null)
            {
                throw new java.lang.Exception("Client TCP sockets cannot 'accept'.");
            }
            java.net.Socket socket = this._serverSocket.accept();
            TcpSocket.tuneSocket(socket);
            return new TcpSocket(socket, this.getServer(), this.getSecure());
        }

        /// <summary>
        /// Applies the optional no-delay and traffic-class settings; each failure is logged once
        /// and clears its static flag, so later sockets skip that setting entirely.
        /// </summary>
        private static void tuneSocket(java.net.Socket socket)
        {
            if (TcpSocket.attemptNoDelay)
            {
                try
                {
                    socket.setTcpNoDelay(true);
                }
                catch (System.Exception e)
                {
                    java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (ex == null)
                    {
                        throw;
                    }
                    TcpSocket.attemptNoDelay = false;
                    Log.debug("Could not enable no-delay for TCP. Disabling for future sockets.", ex);
                }
            }
            if (TcpSocket.attemptDscp)
            {
                try
                {
                    // Socket.setTrafficClass sets the IP traffic-class or type-of-service byte for
                    // packets sent on this socket.
                    socket.setTrafficClass(46);
                }
                catch (System.Exception e)
                {
                    java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (ex == null)
                    {
                        throw;
                    }
                    TcpSocket.attemptDscp = false;
                    Log.debug("Could not enable DSCP for TCP. Disabling for future sockets.", ex);
                }
            }
        }

        /// <summary>
        /// Executor job for one accept; holds the callbacks given to acceptAsync.
        /// </summary>
        internal class AcceptTask : java.lang.Object, java.lang.Runnable
        {
            internal IAction0 onSuccess;
            internal IAction1 onSocket;
            internal IAction1 onFailure;
            internal TcpSocket socket;

            internal AcceptTask(TcpSocket socket, IAction0 onSuccess, IAction1 onSocket, IAction1 onFailure)
            {
                this.socket = socket;
                this.onSuccess = onSuccess;
                this.onSocket = onSocket;
                this.onFailure = onFailure;
            }

            public virtual void run()
            {
                try
                {
                    TcpSocket accepted = this.socket.accept();
                    // The success callback fires before the new socket is handed out through
                    // onSocket; both run on the accept thread.
                    this.socket.raiseAcceptSuccess(this.onSuccess);
                    this.socket.raiseAcceptSocket(this.onSocket, accepted);
                }
                catch (System.Exception e)
                {
                    java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (ex == null)
                    {
                        throw;
                    }
                    this.socket.raiseAcceptFailure(this.onFailure, new java.lang.Exception("Socket accept failed.", ex));
                }
            }
        }

        /// <summary>
        /// Timer callback for connects; reports a failure flagged as a timeout.
        /// </summary>
        internal class ConnectTimeoutAction : java.lang.Object, IAction1
        {
            internal IAction2 onFailure;
            internal TcpSocket socket;

            internal ConnectTimeoutAction(TcpSocket socket, IAction2 onFailure)
            {
                this.socket = socket;
                this.onFailure = onFailure;
            }

            public virtual void invoke(object state)
            {
                this.socket.raiseConnectFailure(this.onFailure, new java.lang.Exception("Socket connect timed out."), true);
            }
        }

        /// <summary>
        /// Executor job for one connect, carrying the target and the optional timer.
        /// </summary>
        internal class ConnectTask : java.lang.Object, java.lang.Runnable
        {
            internal string hostname;
            internal string ipAddress;
            internal int port;
            internal TimeoutTimer timer;
            internal IAction0 onSuccess;
            internal IAction2 onFailure;
            internal TcpSocket socket;

            internal ConnectTask(TcpSocket socket, string hostname, string ipAddress, int port, TimeoutTimer timer, IAction0 onSuccess, IAction2 onFailure)
            {
                this.socket = socket;
                this.hostname = hostname;
                this.ipAddress = ipAddress;
                this.port = port;
                this.timer = timer;
                this.onSuccess = onSuccess;
                this.onFailure = onFailure;
            }

            public virtual void run()
            {
                try
                {
                    this.socket.connect(this.hostname, this.ipAddress, this.port);
                    // The outcome is reported only when there is no timer or timer.stop() returns
                    // true; otherwise the task stays silent and the timer's action, which reports
                    // with the timeout flag, is the only report.
                    if (this.timer == null || this.timer.stop())
                    {
                        this.socket.raiseConnectSuccess(this.onSuccess);
                    }
                }
                catch (System.Exception e)
                {
                    java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (ex == null)
                    {
                        throw;
                    }
                    if (this.timer == null || this.timer.stop())
                    {
                        this.socket.raiseConnectFailure(this.onFailure, new java.lang.Exception("Socket connect failed.", ex), false);
                    }
                }
            }
        }

        /// <summary>
        /// Timer callback for sends; reports a failure flagged as a timeout.
        /// </summary>
        internal class SendTimeoutAction : java.lang.Object, IAction1
        {
            internal IAction2 onFailure;
            internal TcpSocket socket;

            internal SendTimeoutAction(TcpSocket socket, IAction2 onFailure)
            {
                this.socket = socket;
                this.onFailure = onFailure;
            }

            public virtual void invoke(object state)
            {
                this.socket.raiseSendFailure(this.onFailure, new java.lang.Exception("Socket send timed out."), true);
            }
        }

        /// <summary>
        /// Executor job for one send; owns the extra hold that sendAsync took on the buffer.
        /// </summary>
        internal class SendTask : java.lang.Object, java.lang.Runnable
        {
            internal DataBuffer buffer;
            internal TimeoutTimer timer;
            internal IAction0 onSuccess;
            internal IAction2 onFailure;
            internal TcpSocket socket;

            internal SendTask(TcpSocket socket, DataBuffer buffer, TimeoutTimer timer, IAction0 onSuccess, IAction2 onFailure)
            {
                this.socket = socket;
                this.buffer = buffer;
                this.timer = timer;
                this.onSuccess = onSuccess;
                this.onFailure = onFailure;
            }

            public virtual void run()
            {
                try
                {
                    try
                    {
                        if (!this.socket.send(this.buffer))
                        {
                            // A false return from send is turned into an exception so both failure
                            // paths share the single catch and timer check below.
                            throw new java.lang.Exception("Socket write failed.");
                        }
                        if (this.timer == null || this.timer.stop())
                        {
                            this.socket.raiseSendSuccess(this.onSuccess);
                        }
                    }
                    catch (System.Exception e)
                    {
                        java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                        if (ex == null)
                        {
                            throw;
                        }
                        if (this.timer == null || this.timer.stop())
                        {
                            this.socket.raiseSendFailure(this.onFailure, new java.lang.Exception("Socket send failed.", ex), false);
                        }
                    }
                }
                finally
                {
                    // Runs whatever the outcome, balancing buffer.keep() from sendAsync.
                    this.buffer.free();
                }
            }
        }

        /// <summary>
        /// Timer callback for receives; reports a failure flagged as a timeout.
        /// </summary>
        internal class ReceiveTimeoutAction : java.lang.Object, IAction1
        {
            internal IAction2 onFailure;
            internal TcpSocket socket;

            internal ReceiveTimeoutAction(TcpSocket socket, IAction2 onFailure)
            {
                this.socket = socket;
                this.onFailure = onFailure;
            }

            public virtual void invoke(object state)
            {
                this.socket.raiseReceiveFailure(this.onFailure, new java.lang.Exception("Socket receive timed out."), true);
            }
        }

        /// <summary>
        /// Executor job for one read; each task reads at most once, so receiveAsync must be called
        /// again for more data.
        /// </summary>
        internal class ReceiveTask : java.lang.Object, java.lang.Runnable
        {
            internal TimeoutTimer timer;
            internal IAction1 onSuccess;
            internal IAction2 onFailure;
            internal TcpSocket socket;

            internal ReceiveTask(TcpSocket socket, TimeoutTimer timer, IAction1 onSuccess, IAction2 onFailure)
            {
                this.socket = socket;
                this.timer = timer;
                this.onSuccess = onSuccess;
                this.onFailure = onFailure;
            }

            public virtual void run()
            {
                // A pooled 2048-byte buffer is taken per read, so one success delivers at most
                // 2048 bytes.
                DataBuffer buffer = DataBufferPool.getInstance().take(2048);
                try
                {
                    try
                    {
                        // InputStream.read blocks until data arrives and returns the byte count,
                        // or -1 at end of stream.
                        int length = this.socket._in.read(buffer.getData(), buffer.getIndex(), buffer.getLength());
                        if (length > 0)
                        {
                            if (this.timer == null || this.timer.stop())
                            {
                                // Only the first length bytes are passed on; for example, 300
                                // bytes read yields subset(0, 300) of the 2048-byte buffer.
                                this.socket.raiseReceiveSuccess(this.onSuccess, buffer.subset(0, length));
                            }
                        }
                        else
                        {
                            // A result of 0 or -1 closes the socket without calling either receive
                            // callback and without stopping the timer.
                            this.socket.close();
                        }
                    }
                    catch (System.Exception e)
                    {
                        java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                        if (ex == null)
                        {
                            throw;
                        }
                        if (this.timer == null || this.timer.stop())
                        {
                            this.socket.raiseReceiveFailure(this.onFailure, new java.lang.Exception("Socket receive failed.", ex), false);
                            // The socket is closed only on the reporting path; when the timer has
                            // already fired, this read error leaves the socket open.
                            this.socket.close();
                        }
                    }
                }
                finally
                {
                    // Returns the pooled buffer whether the read succeeded, failed or hit end of
                    // stream.
                    buffer.free();
                }
            }
        }

        /// <summary>
        /// Checks a hostname against a server certificate: DNS subject-alternative names first, and
        /// the subject CN only when the certificate has no DNS alternative name.
        /// </summary>
        internal sealed class DefaultHostnameVerifier : java.lang.Object, javax.net.ssl.HostnameVerifier
        {
            /// <summary>
            /// These are the GeneralName type numbers used by
            /// X509Certificate.getSubjectAlternativeNames: 2 for dNSName and 7 for iPAddress.
            /// </summary>
            private const int ALT_DNS_NAME = 2;
            private const int ALT_IPA_NAME = 7;

            internal TcpSocket socket;

            internal DefaultHostnameVerifier(TcpSocket socket)
            {
                this.socket = socket;
            }

            public bool verify(string host, java.security.cert.X509Certificate certificate)
            {
                return this.verifyHostName(host, certificate);
            }

            /// <summary>
            /// The host is lower-cased with Locale.US so locale-specific case rules cannot alter
            /// ASCII letters; the public verifyHostName overload lower-cases only the certificate
            /// name.
            /// </summary>
            private bool verifyHostName(string hostName, java.security.cert.X509Certificate certificate)
            {
                hostName = java.lang.String.instancehelper_toLowerCase(hostName, java.util.Locale.US);
                bool foundSubjectAltName = false;
                // Only DNS-type entries are collected; IP-address entries are never consulted, so
                // connecting by a literal IP relies on the CN fallback or fails.
                java.util.Iterator iterator = this.getSubjectAltNames(certificate, 2).iterator();
                while (iterator.hasNext())
                {
                    string subjectAltName = (string)iterator.next();
                    foundSubjectAltName = true;
                    if (this.verifyHostName(hostName, subjectAltName))
                    {
                        return true;
                    }
                }
                // The CN fallback is skipped whenever any DNS name exists, even if none of them
                // matched.
                if (!foundSubjectAltName)
                {
                    javax.security.auth.x500.X500Principal subjectX500Principal = certificate.getSubjectX500Principal();
                    string cn = new TcpSocket.DistinguishedNameParser(this.socket, subjectX500Principal).findMostSpecific("cn");
                    if (cn != null)
                    {
                        return this.verifyHostName(hostName, cn);
                    }
                }
                return false;
            }

            /// <summary>
            /// Each entry from getSubjectAlternativeNames is a list whose first element is the
            /// Integer type and whose second is the value; entries that are null, shorter than two
            /// elements, untyped or of another type are skipped.
            /// </summary>
            private java.util.List getSubjectAltNames(java.security.cert.X509Certificate certificate, int type)
            {
                java.util.ArrayList subjectAltNames = new java.util.ArrayList();
                try
                {
                    java.util.Collection altNames = certificate.getSubjectAlternativeNames();
                    if (altNames == null)
                    {
                        return java.util.Collections.emptyList();
                    }
                    java.util.Iterator iterator = altNames.iterator();
                    while (iterator.hasNext())
                    {
                        java.util.List altName = (java.util.List)iterator.next();
                        if (altName != null)
                        {
                            if (altName.size() < 2)
                            {
                                continue;
                            }
                            java.lang.Integer altNameType = (java.lang.Integer)altName.@get(0);
                            if (altNameType == null)
                            {
                                continue;
                            }
                            if (altNameType.intValue() == type)
                            {
                                string altNameValue = (string)altName.@get(1);
                                if (altNameValue != null)
                                {
                                    subjectAltNames.@add(altNameValue);
                                }
                            }
                        }
                    }
                    return subjectAltNames;
                }
                catch (java.security.cert.CertificateParsingException)
                {
                }
                return java.util.Collections.emptyList();
            }

            /// <summary>
            /// Matches one certificate name against an already lower-cased host. A name without '*'
            /// must equal the host exactly; otherwise one wildcard in the first label stands for
            /// characters that contain no dot.
            /// </summary>
            public bool verifyHostName(string hostName, string cn)
            {
                if (hostName == null)
                {
                    return false;
                }
                if (java.lang.String.instancehelper_isEmpty(hostName))
                {
                    return false;
                }
                if (cn == null)
                {
                    return false;
                }
                if (java.lang.String.instancehelper_isEmpty(cn))
                {
                    return false;
                }
                cn = java.lang.String.instancehelper_toLowerCase(cn, java.util.Locale.US);
                if (!java.lang.String.instancehelper_contains(cn, "*"))
                {
                    return java.lang.String.instancehelper_equals(hostName, cn);
                }
                // The name "*.example.com" also accepts the bare "example.com": lengths 11 and 13
                // minus 2 match, and the region from index 2 equals the host.
                if (java.lang.String.instancehelper_startsWith(cn, "*."))
                {
                    if (java.lang.String.instancehelper_length(hostName) == java.lang.String.instancehelper_length(cn) - 2 && java.lang.String.instancehelper_regionMatches(hostName, 0, cn, 2, java.lang.String.instancehelper_length(cn) - 2))
                    {
                        return true;
                    }
                }
                int asterisk = java.lang.String.instancehelper_indexOf(cn, 42);
                int dot = java.lang.String.instancehelper_indexOf(cn, 46);
                if (asterisk > dot)
                {
                    return false;
                }
                // The text before the asterisk must match the start of the host; for
                // "foo*.example.com" the host must start with "foo".
                if (!java.lang.String.instancehelper_regionMatches(hostName, 0, cn, 0, asterisk))
                {
                    return false;
                }
                // For "*.example.com" and host "a.example.com": asterisk 0, suffixLength 13 - 1 =
                // 12, suffixStart 13 - 12 = 1.
                int suffixLength = java.lang.String.instancehelper_length(cn) - (asterisk + 1);
                int suffixStart = java.lang.String.instancehelper_length(hostName) - suffixLength;
                // The first dot at or after the asterisk position must not come before the suffix,
                // so the wildcard covers one label only: "a.b.example.com" has suffixStart 3 but a
                // dot at 1 and fails.
                if (java.lang.String.instancehelper_indexOf(hostName, 46, asterisk) < suffixStart)
                {
                    return false;
                }
                if (!java.lang.String.instancehelper_regionMatches(hostName, suffixStart, cn, asterisk + 1, suffixLength))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Uses the first peer certificate, which is the server's own;
            /// SSLPeerUnverifiedException is an SSLException, so an unauthenticated session returns
            /// false.
            /// </summary>
            public bool verify(string host, javax.net.ssl.SSLSession session)
            {
                try
                {
                    java.security.cert.Certificate[] certificates = session.getPeerCertificates();
                    return this.verify(host, (java.security.cert.X509Certificate)certificates[0]);
                }
                catch (javax.net.ssl.SSLException)
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Single-use cursor over an RFC 2253 string; the value parsers write unescaped text back
        /// into chars in place, with end trailing pos, and pos always marks the next unread
        /// character.
        /// </summary>
        internal sealed class DistinguishedNameParser : java.lang.Object
        {
            private string dn;
            private int length;
            private int pos;
            private int beg;
            private int end;
            private int cur;
            private char[] chars;
            internal TcpSocket socket;

            public DistinguishedNameParser(TcpSocket socket, javax.security.auth.x500.X500Principal principal) : base()
            {
                this.socket = socket;
                // The RFC 2253 form lists relative names from most specific to least, so the first
                // match found by a left-to-right scan is the most specific one.
                this.dn = principal.getName("RFC2253");
                this.length = java.lang.String.instancehelper_length(this.dn);
            }

            /// <summary>
            /// Returns the value of the first attribute whose type matches attributeType ignoring
            /// case, or null when none does; a badly formed name throws IllegalStateException.
            /// </summary>
            public string findMostSpecific(string attributeType)
            {
                this.pos = 0;
                this.beg = 0;
                this.end = 0;
                this.cur = 0;
                // The array is copied fresh on each call because earlier parses overwrote it in
                // place; the index fields are reset for the same reason.
                this.chars = java.lang.String.instancehelper_toCharArray(this.dn);
                string attType = this.nextAT();
                if (attType == null)
                {
                    return null;
                }
                do
                {
                    string attValue = "";
                    // A type followed by '=' at the very end of the string yields null rather than
                    // an empty value.
                    if (this.pos == this.length)
                    {
                        return null;
                    }
                    switch (this.chars[this.pos])
                    {
                        case '"':
                        {
                            attValue = this.quotedAV();
                            break;
                        }

                        case '#':
                        {
                            attValue = this.hexAV();
                            break;
                        }

                        // A separator right after '=' means an empty value, which stays "".
                        case '+':
                        case ',':
                        case ';':
                        {
                            break;
                        }

                        default:
                        {
                            attValue = this.escapedAV();
                            break;
                        }
                    }
                    if (java.lang.String.instancehelper_equalsIgnoreCase(attributeType, attType))
                    {
                        return attValue;
                    }
                    if (this.pos >= this.length)
                    {
                        return null;
                    }
                    // After a value, pos must be at ',' or ';' (next relative name) or '+' (next
                    // attribute of the same name); anything else is malformed.
                    if (!((this.chars[this.pos] == ',') || (this.chars[this.pos] == ';')))
                    {
                        if (this.chars[this.pos] != '+')
                        {
                            string s = new java.lang.StringBuilder().append("Malformed DN: ").append(this.dn).toString();
                            throw new java.lang.IllegalStateException(s);
                        }
                    }
                    this.pos++;
                    attType = this.nextAT();
                    if (attType == null)
                    {
                        string s = new java.lang.StringBuilder().append("Malformed DN: ").append(this.dn).toString();
                        throw new java.lang.IllegalStateException(s);
                    }
                }
                while (true);
            }

            /// <summary>
            /// Entered with pos on a backslash; a special character after it is returned as itself,
            /// and anything else is read as a hex-encoded byte sequence.
            /// </summary>
            private char getEscaped()
            {
                this.pos++;
                if (this.pos == this.length)
                {
                    string s = new java.lang.StringBuilder().append("Unexpected end of DN: ").append(this.dn).toString();
                    throw new java.lang.IllegalStateException(s);
                }
                switch (this.chars[this.pos])
                {
                    case ' ':
                    case '"':
                    case '#':
                    case '%':
                    case '*':
                    case '+':
                    case ',':
                    case ';':
                    case '<':
                    case '=':
                    case '>':
                    case '\\':
                    case '_':
                    {
                        return this.chars[this.pos];
                    }

                    default:
                    {
                        break;
                    }
                }
                return this.getUTF8();
            }

            /// <summary>
            /// Reads two hex digits at position and position+1 as one byte; the offsets map 'a'
            /// (97) minus 'W' (87) and 'A' (65) minus '7' (55) both to 10. For example, "4f" gives
            /// (4 &lt;&lt; 4) + 15 = 79.
            /// </summary>
            private int getByte(int position)
            {
                // Both digits must lie inside the string; when only one remains it is reported as
                // malformed.
                if ((position + 1) >= this.length)
                {
                    string s = new java.lang.StringBuilder().append("Malformed DN: ").append(this.dn).toString();
                    throw new java.lang.IllegalStateException(s);
                }
                int b1;
                switch (this.chars[position])
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    {
                        b1 = this.chars[position] - '0';
                        break;
                    }

                    case 'a':
                    case 'b':
                    case 'c':
                    case 'd':
                    case 'e':
                    case 'f':
                    {
                        b1 = this.chars[position] - 'W';
                        break;
                    }

                    case 'A':
                    case 'B':
                    case 'C':
                    case 'D':
                    case 'E':
                    case 'F':
                    {
                        b1 = this.chars[position] - '7';
                        break;
                    }

                    default:
                    {
                        string s = new java.lang.StringBuilder().append("Malformed DN: ").append(this.dn).toString();
                        throw new java.lang.IllegalStateException(s);
                    }
                }
                int b2;
                switch (this.chars[position + 1])
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    {
                        b2 = this.chars[position + 1] - '0';
                        break;
                    }

                    case 'a':
                    case 'b':
                    case 'c':
                    case 'd':
                    case 'e':
                    case 'f':
                    {
                        b2 = this.chars[position + 1] - 'W';
                        break;
                    }

                    case 'A':
                    case 'B':
                    case 'C':
                    case 'D':
                    case 'E':
                    case 'F':
                    {
                        b2 = this.chars[position + 1] - '7';
                        break;
                    }

                    default:
                    {
                        string s = new java.lang.StringBuilder().append("Malformed DN: ").append(this.dn).toString();
                        throw new java.lang.IllegalStateException(s);
                    }
                }
                return (b1 << 4) + b2;
            }

            /// <summary>
            /// Decodes a UTF-8 sequence written as backslash-hex pairs, leaving pos on the last hex
            /// digit read; callers advance past it. For example, "c3\a9" gives 195 &amp; 31 = 3 and
            /// 169 &amp; 63 = 41, so (3 &lt;&lt; 6) + 41 = 233, 'é'.
            /// </summary>
            private char getUTF8()
            {
                int res = this.getByte(this.pos);
                this.pos++;
                if (res < 128)
                {
                    return (char)res;
                }
                else
                {
                    // The lead byte fixes how many continuation pairs follow: 192 to 223 one, 224
                    // to 239 two, 240 to 247 three; any other byte of 128 or more gives '?'.
                    if (res >= 192 && res <= 247)
                    {
                        int count;
                        if (res <= 223)
                        {
                            count = 1;
                            res = res & 31;
                        }
                        else
                        {
                            if (res <= 239)
                            {
                                count = 2;
                                res = res & 15;
                            }
                            else
                            {
                                count = 3;
                                res = res & 7;
                            }
                        }
                        for (int i = 0; i < count; i++)
                        {
                            this.pos++;
                            // Each continuation must be introduced by a backslash and have top
                            // bits 10; otherwise '?' is returned and the loop stops.
                            if (this.pos == this.length || this.chars[this.pos] != '\\')
                            {
                                return '?';
                            }
                            this.pos++;
                            int b = this.getByte(this.pos);
                            this.pos++;
                            if ((b & 192) != 128)
                            {
                                return '?';
                            }
                            res = (res << 6) + (b & 63);
                        }
                        return (char)res;
                    }
                }
                return '?';
            }

            /// <summary>
            /// Reads an attribute type, allowing spaces around '=', and leaves pos on the first
            /// non-space character of the value; returns null only when nothing but spaces remains.
            /// </summary>
            private string nextAT()
            {
                while (this.pos < this.length && this.chars[this.pos] == ' ')
                {
                    this.pos++;
                }
                if (this.pos == this.length)
                {
                    return null;
                }
                this.beg = this.pos;
                this.pos++;
                while (this.pos < this.length && this.chars[this.pos] != '=' && this.chars[this.pos] != ' ')
                {
                    this.pos++;
                }
                if (this.pos >= this.length)
                {
                    string s = new java.lang.StringBuilder().append("Unexpected end of DN: ").append(this.dn).toString();
                    throw new java.lang.IllegalStateException(s);
                }
                this.end = this.pos;
                if (this.chars[this.pos] == ' ')
                {
                    while (this.pos < this.length && this.chars[this.pos] != '=' && this.chars[this.pos] == ' ')
                    {
                        this.pos++;
                    }
                    if (this.chars[this.pos] != '=' || this.pos == this.length)
                    {
                        string s = new java.lang.StringBuilder().append("Unexpected end of DN: ").append(this.dn).toString();
                        throw new java.lang.IllegalStateException(s);
                    }
                }
                this.pos++;
                while (this.pos < this.length && this.chars[this.pos] == ' ')
                {
                    this.pos++;
                }
                // An "OID." prefix in any case is dropped from types longer than four characters,
                // so "OID.1.2.3" is returned as "1.2.3".
                if ((this.end - this.beg > 4) && (this.chars[this.beg + 3] == '.') && (this.chars[this.beg] == 'O' || this.chars[this.beg] == 'o') && (this.chars[this.beg + 1] == 'I' || this.chars[this.beg + 1] == 'i') && (this.chars[this.beg + 2] == 'D' || this.chars[this.beg + 2] == 'd'))
                {
                    this.beg += 4;
                }
                return java.lang.String.newhelper(this.chars, this.beg, this.end - this.beg);
            }

            /// <summary>
            /// Reads a double-quoted value with backslash escapes, starting with pos on the opening
            /// quote, and then skips spaces that follow the closing quote.
            /// </summary>
            private string quotedAV()
            {
                this.pos++;
                this.beg = this.pos;
                this.end = this.beg;
                do
                {
                    if (this.pos == this.length)
                    {
                        string s = new java.lang.StringBuilder().append("Unexpected end of DN: ").append(this.dn).toString();
                        throw new java.lang.IllegalStateException(s);
                    }
                    if (this.chars[this.pos] == '"')
                    {
                        this.pos++;
                        break;
                    }
                    else
                    {
                        if (this.chars[this.pos] == '\\')
                        {
                            this.chars[this.end] = this.getEscaped();
                        }
                        else
                        {
                            this.chars[this.end] = this.chars[this.pos];
                        }
                        this.pos++;
                        this.end++;
                    }
                }
                while (true);
                while (this.pos < this.length && this.chars[this.pos] == ' ')
                {
                    this.pos++;
                }
                return java.lang.String.newhelper(this.chars, this.beg, this.end - this.beg);
            }

            /// <summary>
            /// Checks a '#'-prefixed hex value and returns its raw text, '#' included, rather than
            /// decoded bytes; uppercase A to F are lower-cased in place by adding 32.
            /// </summary>
            private string hexAV()
            {
                if (this.pos + 4 >= this.length)
                {
                    string s = new java.lang.StringBuilder().append("Unexpected end of DN: ").append(this.dn).toString();
                    throw new java.lang.IllegalStateException(s);
                }
                this.beg = this.pos;
                this.pos++;
                while (true)
                {
                    // The value ends at the end of the string, at a separator, or at the first
                    // space, after which the remaining spaces are skipped.
                    if (this.pos == this.length || this.chars[this.pos] == '+' || this.chars[this.pos] == ',' || this.chars[this.pos] == ';')
                    {
                        this.end = this.pos;
                        break;
                    }
                    else
                    {
                        if (this.chars[this.pos] == ' ')
                        {
                            this.end = this.pos;
                            this.pos++;
                            while (this.pos < this.length && this.chars[this.pos] == ' ')
                            {
                                this.pos++;
                            }
                            break;
                        }
                        else
                        {
                            if (this.chars[this.pos] >= 'A' && this.chars[this.pos] <= 'F')
                            {
                                this.chars[this.pos] += ' ';
                            }
                            this.pos++;
                        }
                    }
                }
                int length = this.end - this.beg;
                // The length counts the '#', so it must be odd and at least 5, meaning at least
                // two whole bytes: "#0a1b" passes, while "#0a1" is rejected.
                if (length < 5 || (length & 1) == 0)
                {
                    string s = new java.lang.StringBuilder().append("Unexpected end of DN: ").append(this.dn).toString();
                    throw new java.lang.IllegalStateException(s);
                }
                byte[] encoded = new byte[length / 2];
                // getByte throws IllegalStateException for any pair that is not hex, so a value
                // with a stray letter fails here.
                for (int i = 0, p = this.beg + 1; i < encoded.Length; p += 2, i++)
                {
                    encoded[i] = (byte)this.getByte(p);
                }
                return java.lang.String.newhelper(this.chars, this.beg, length);
            }

            /// <summary>
            /// Reads an unquoted value, unescaping in place until a separator or the end. Trailing
            /// spaces are dropped while inner ones are kept, so "a b ,x" yields "a b".
            /// </summary>
            private string escapedAV()
            {
                this.beg = this.pos;
                this.end = this.pos;
                while (true)
                {
                    if (this.pos >= this.length)
                    {
                        return java.lang.String.newhelper(this.chars, this.beg, this.end - this.beg);
                    }
                    switch (this.chars[this.pos])
                    {
                        case '+':
                        case ',':
                        case ';':
                        {
                            return java.lang.String.newhelper(this.chars, this.beg, this.end - this.beg);
                        }

                        case '\\':
                        {
                            this.chars[this.end++] = this.getEscaped();
                            this.pos++;
                            break;
                        }

                        case ' ':
                        {
                            // cur marks where this run of spaces starts, so the value can be cut
                            // there if the run turns out to be trailing.
                            this.cur = this.end;
                            this.pos++;
                            this.chars[this.end++] = ' ';
                            while (this.pos < this.length && this.chars[this.pos] == ' ')
                            {
                                this.chars[this.end++] = ' ';
                                this.pos++;
                            }
                            if (this.pos == this.length || this.chars[this.pos] == ',' || this.chars[this.pos] == '+' || this.chars[this.pos] == ';')
                            {
                                return java.lang.String.newhelper(this.chars, this.beg, this.cur - this.beg);
                            }
                            break;
                        }

                        default:
                        {
                            this.chars[this.end++] = this.chars[this.pos];
                            this.pos++;
                            break;
                        }
                    }
                }
            }
        }
    }
}
