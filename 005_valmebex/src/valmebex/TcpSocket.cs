/*
 * Wraps a Java client or server TCP socket, plain or TLS, and runs accept, connect, send and
 * receive either as blocking calls or as tasks on four single-thread executors, one for each kind
 * of operation. Each async call takes an args object whose callbacks are raised as success or
 * failure, then complete, on the executor thread, or on the caller's thread when submitting the
 * task fails. An optional timeout starts a TimeoutTimer kept in a field for that operation. When a
 * timeout was requested, a finished task reports only if stopping that timer returns true. Send
 * and receive use the streams that connect opens, and close tears everything down.
 */
using IKVM.Runtime;
using java.io;
using java.net;
using java.util.concurrent;
using javax.net;
using javax.net.ssl;

namespace valmebex
{
    public partial class TcpSocket : java.lang.Object
    {
        /// <summary>
        /// Single-thread pool, so queued accepts run one at a time in the order they were
        /// submitted.
        /// </summary>
        private ExecutorService _execAccept;

        /// <summary>
        /// Single-thread pool for ConnectRunnable tasks, kept apart so a blocking connect does not
        /// hold up other kinds of operation.
        /// </summary>
        private ExecutorService _execConnect;

        /// <summary>
        /// Single-thread pool for ReceiveRunnable tasks. Receives queue here in order, and a
        /// blocked read does not delay sends on _execOut.
        /// </summary>
        private ExecutorService _execIn;

        /// <summary>
        /// Single-thread pool for SendRunnable tasks, so two sendAsync calls write their buffers
        /// whole and in submission order.
        /// </summary>
        private ExecutorService _execOut;

        /// <summary>
        /// Set for client sockets and for sockets made by accept, and null on a server. Several
        /// methods branch on that null to tell the two roles apart.
        /// </summary>
        private global::java.net.Socket _socket;

        /// <summary>
        /// Set only when the three-argument constructor is asked for a server. It is what bind,
        /// accept and close use when _socket is null.
        /// </summary>
        private ServerSocket _serverSocket;

        /// <summary>
        /// Opened by connect and written by send. It stays null until connect succeeds.
        /// </summary>
        private OutputStream _out;

        /// <summary>
        /// Opened by connect and read by ReceiveRunnable into _receiveBuffer.
        /// </summary>
        private global::java.io.InputStream _in;

        private bool _isServer;

        private bool _isSecure;

        private bool _ipv6;

        /// <summary>
        /// Set at the end of close, even when close swallowed a mapped exception.
        /// </summary>
        private bool _isClosed;

        /// <summary>
        /// Each connectAsync call with a timeout replaces this field. ConnectRunnable stops
        /// whatever timer the field holds when it finishes.
        /// </summary>
        private TimeoutTimer _connectTimer;

        /// <summary>
        /// Shared by every sendAsync call on this socket. A later call with a timeout replaces the
        /// timer that an earlier queued send will try to stop.
        /// </summary>
        private TimeoutTimer _sendTimer;

        /// <summary>
        /// Same sharing as _sendTimer, but for receiveAsync.
        /// </summary>
        private TimeoutTimer _receiveTimer;

        /// <summary>
        /// Static, so the setting applies to the whole process. It is read only in the constructor,
        /// so changing it affects only sockets created afterwards.
        /// </summary>
        private static TcpSocketCipherSuites _cipherSuites;

        /// <summary>
        /// Reused by every receive, so at most 1024 bytes come back per read. ReceiveRunnable
        /// copies the bytes out before raising callbacks.
        /// </summary>
        private byte[] _receiveBuffer;

        /// <summary>
        /// Wraps a socket that is already connected, such as one returned by ServerSocket.accept.
        /// The role is client, and IPv6 is inferred from the local address type.
        /// </summary>
        public TcpSocket(Socket socket)
            : base()
        {
            _execAccept = Executors.newFixedThreadPool(1);
            _execConnect = Executors.newFixedThreadPool(1);
            _execIn = Executors.newFixedThreadPool(1);
            _execOut = Executors.newFixedThreadPool(1);
            _receiveBuffer = new byte[1024];
            _isServer = false;
            // True only when the local address is an Inet6Address. An IPv4 local address gives
            // false.
            _ipv6 = socket.getLocalAddress() is Inet6Address;
            _socket = socket;
        }

        /// <summary>
        /// Starts every process with TcpSocketCipherSuites.Default, which leaves the factory's
        /// enabled suites unchanged.
        /// </summary>
        static TcpSocket()
        {
            _cipherSuites = TcpSocketCipherSuites.Default;
        }

        /// <summary>
        /// Returns the process-wide setting that later constructors will use.
        /// </summary>
        public static TcpSocketCipherSuites getCipherSuites()
        {
            return TcpSocket._cipherSuites;
        }

        /// <summary>
        /// Takes effect for sockets constructed after this call. Existing sockets keep the suites
        /// they were given.
        /// </summary>
        public static void setCipherSuites(TcpSocketCipherSuites cipherSuites)
        {
            TcpSocket._cipherSuites = cipherSuites;
        }

        /// <summary>
        /// Creates an unbound, unconnected socket. A server gets a ServerSocket, and a client gets
        /// a Socket for a later bind or connect. Secure variants come from the default SSL
        /// factories.
        /// </summary>
        public TcpSocket(bool server, bool ipv6, bool secure)
            : base()
        {
            _execAccept = Executors.newFixedThreadPool(1);
            _execConnect = Executors.newFixedThreadPool(1);
            _execIn = Executors.newFixedThreadPool(1);
            _execOut = Executors.newFixedThreadPool(1);
            _receiveBuffer = new byte[1024];
            _isServer = server;
            _ipv6 = ipv6;
            _isSecure = secure;
            if (_isServer)
            {
                if (_isSecure)
                {
                    // The default SSLServerSocketFactory creates an SSLServerSocket, which makes
                    // the cast below valid.
                    _serverSocket = SSLServerSocketFactory.getDefault().createServerSocket();
                    // With All, every suite the provider supports is enabled, weak ones included.
                    // Any other setting keeps the factory's default enabled list.
                    if (_cipherSuites == TcpSocketCipherSuites.All)
                    {
                        var sslserverSocket = (SSLServerSocket)_serverSocket;
                        sslserverSocket.setEnabledCipherSuites(sslserverSocket.getSupportedCipherSuites());
                    }
                }
                else
                    _serverSocket = ServerSocketFactory.getDefault().createServerSocket();
            }
            else if (_isSecure)
            {
                // Same cipher rule as the server branch, applied to the client SSLSocket.
                _socket = SSLSocketFactory.getDefault().createSocket();
                if (_cipherSuites == TcpSocketCipherSuites.All)
                {
                    var sslsocket = (SSLSocket)_socket;
                    sslsocket.setEnabledCipherSuites(sslsocket.getSupportedCipherSuites());
                }
            }
            else
                _socket = SocketFactory.getDefault().createSocket();
        }

        public virtual bool getIsServer()
        {
            return _isServer;
        }

        public virtual bool getIsSecure()
        {
            return _isSecure;
        }

        public virtual bool getIPv6()
        {
            return _ipv6;
        }

        public virtual bool getIsClosed()
        {
            return _isClosed;
        }

        /// <summary>
        /// These four getters read the wrapped client socket. getInetAddress and getPort describe
        /// the peer, and are filled in only once the socket is connected.
        /// </summary>
        public virtual string getLocalIPAddress()
        {
            return _socket.getLocalAddress().getHostAddress();
        }

        public virtual int getLocalPort()
        {
            return _socket.getLocalPort();
        }

        public virtual string getRemoteIPAddress()
        {
            return _socket.getInetAddress().getHostAddress();
        }

        public virtual int getRemotePort()
        {
            return _socket.getPort();
        }

        /// <summary>
        /// Resolves ipAddress with InetAddress.getByName and binds whichever socket this instance
        /// holds. The result goes into addressInUse: false on success, true when the BindException
        /// message contains "in use". Any other BindException propagates.
        /// </summary>
        public virtual void bind(string ipAddress, int port, BooleanHolder addressInUse)
        {
            try
            {
                InetAddress byName;
                if (getIPv6())
                    byName = global::java.net.InetAddress.getByName(ipAddress);
                else
                    byName = global::java.net.InetAddress.getByName(ipAddress);
                // A client bind sets the local endpoint used by the later connect. A server bind
                // sets the listening endpoint that accept needs.
                if (_socket != null)
                    _socket.bind(new InetSocketAddress(byName, port));
                else
                    _serverSocket.bind(new InetSocketAddress(byName, port));
                // Cleared only after bind has returned, so a holder reused from an earlier call
                // never keeps a stale true.
                addressInUse.setValue(false);
            }
            catch (BindException ex)
            {
                // The test is on message text, so a BindException worded differently by the
                // platform is rethrown rather than reported through the holder.
                if (ex.getMessage().Contains("in use"))
                    addressInUse.setValue(true);
                else
                    throw;
            }
        }

        /// <summary>
        /// Blocks until a peer connects, then wraps that connection in a new client-mode TcpSocket.
        /// </summary>
        public virtual TcpSocket accept()
        {
            if (_socket != null)
                throw new global::java.lang.Exception("Client TCP sockets cannot 'accept'.");
            // Throws when the server socket has been closed or was never bound. AcceptRunnable
            // turns that into a failure callback.
            var acceptedSocket = _serverSocket.accept();
            return new TcpSocket(acceptedSocket);
        }

        /// <summary>
        /// Queues one accept on _execAccept. No timeout is supported here, unlike the other async
        /// operations.
        /// </summary>
        public virtual void acceptAsync(TcpAcceptArgs acceptArgs)
        {
            try
            {
                // The cast selects the Runnable overload of submit. After close has shut the
                // executor down, submit throws RejectedExecutionException, which the catch below
                // reports.
                _execAccept.submit((java.lang.Runnable)new AcceptRunnable(this, acceptArgs));
            }
            catch (System.Exception ex)
            {
                // Exceptions that cannot be mapped to java.lang.Exception come back null and are
                // rethrown. Mapped ones are reported as failure, then complete, on the caller's
                // thread.
                var mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                    throw;
                raiseAcceptFailure(acceptArgs, new global::java.lang.Exception("Socket accept failed.", mapped));
                raiseAcceptComplete(acceptArgs);
            }
        }

        /// <summary>
        /// Blocking connect for client sockets. On success it opens the output and input streams
        /// that send and ReceiveRunnable depend on.
        /// </summary>
        public virtual void connect(string ipAddress, int port)
        {
            if (_socket != null)
            {
                InetAddress byName;
                if (getIPv6())
                    byName = global::java.net.InetAddress.getByName(ipAddress);
                else
                    byName = global::java.net.InetAddress.getByName(ipAddress);
                // Throws on refusal or an unreachable host. Neither stream is opened in that case.
                _socket.connect(new InetSocketAddress(byName, port));
                // The streams are taken only after the connection exists. Asking for them earlier
                // raises an exception.
                _out = _socket.getOutputStream();
                _in = _socket.getInputStream();
                return;
            }
            throw new global::java.lang.Exception("Server TCP sockets cannot 'connect'.");
        }

        /// <summary>
        /// Starts the timeout, when one is requested, before queuing the connect, so the time spent
        /// waiting in the queue counts against it.
        /// </summary>
        public virtual void connectAsync(TcpConnectArgs connectArgs)
        {
            try
            {
                // The TimeoutTimer receives ConnectTimeoutAction with this socket and the args.
                // Per the note above, that action reports the timeout and closes the socket.
                if (connectArgs.getWillTimeout())
                {
                    _connectTimer = new TimeoutTimer(new ConnectTimeoutAction(this, connectArgs), null);
                    _connectTimer.start(connectArgs.getTimeout());
                }
                _execConnect.submit((java.lang.Runnable)new ConnectRunnable(this, connectArgs));
            }
            catch (System.Exception ex)
            {
                // Reaches here when starting the timer or submitting the task throws. Failure is
                // raised with timedOut false, then complete.
                var mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                    throw;
                raiseConnectFailure(connectArgs, new global::java.lang.Exception("Socket connect failed.", mapped), false);
                raiseConnectComplete(connectArgs);
            }
        }

        /// <summary>
        /// Blocking write of the whole buffer to the stream from connect. It throws a
        /// NullPointerException when connect has not run.
        /// </summary>
        public virtual void send(byte[] buffer)
        {
            _out.write(buffer);
        }

        /// <summary>
        /// Mirrors connectAsync: the optional timer first, then a SendRunnable on _execOut. A
        /// synchronous failure is reported on the caller's thread with timedOut false.
        /// </summary>
        public virtual void sendAsync(TcpSendArgs sendArgs)
        {
            try
            {
                if (sendArgs.getWillTimeout())
                {
                    _sendTimer = new TimeoutTimer(new SendTimeoutAction(this, sendArgs), null);
                    _sendTimer.start(sendArgs.getTimeout());
                }
                _execOut.submit((java.lang.Runnable)new SendRunnable(this, sendArgs));
            }
            catch (System.Exception ex)
            {
                var mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                    throw;
                raiseSendFailure(sendArgs, new global::java.lang.Exception("Socket send failed.", mapped), false);
                raiseSendComplete(sendArgs);
            }
        }

        /// <summary>
        /// Mirrors sendAsync for reads. Each call reads once, up to 1024 bytes, rather than filling
        /// a requested length.
        /// </summary>
        public virtual void receiveAsync(TcpReceiveArgs receiveArgs)
        {
            try
            {
                if (receiveArgs.getWillTimeout())
                {
                    _receiveTimer = new TimeoutTimer(new ReceiveTimeoutAction(this, receiveArgs), null);
                    _receiveTimer.start(receiveArgs.getTimeout());
                }
                _execIn.submit((java.lang.Runnable)new ReceiveRunnable(this, receiveArgs));
            }
            catch (System.Exception ex)
            {
                var mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                    throw;
                raiseReceiveFailure(receiveArgs, new global::java.lang.Exception("Socket receive failed.", mapped), false);
                raiseReceiveComplete(receiveArgs);
            }
        }

        /// <summary>
        /// Closes the streams first, then the sockets, then shuts down the executors. An exception
        /// from any step skips the steps after it. A mapped exception is swallowed and the socket
        /// is still marked closed, but an unmapped one is rethrown before _isClosed is set.
        /// </summary>
        public virtual void close()
        {
            try
            {
                if (_in != null)
                    _in.close();
                if (_out != null)
                    _out.close();
                if (_socket != null)
                    _socket.close();
                if (_serverSocket != null)
                    _serverSocket.close();
                // shutdown lets already queued tasks run but rejects new ones. Tasks blocked on
                // the closed socket fail and report through their failure path.
                _execAccept.shutdown();
                _execConnect.shutdown();
                _execIn.shutdown();
                _execOut.shutdown();
            }
            catch (System.Exception ex)
            {
                var mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                    throw;
            }
            _isClosed = true;
        }

        /// <summary>
        /// Each raise helper invokes its callback only when the args object has one set. A callback
        /// that throws propagates to the caller of the helper.
        /// </summary>
        private void raiseReceiveSuccess(TcpReceiveArgs receiveArgs, byte[] buffer)
        {
            if (receiveArgs.getOnSuccess() != null)
                receiveArgs.getOnSuccess().invoke(new ReceiveSuccessArgs(this, receiveArgs, buffer));
        }

        private void raiseReceiveComplete(TcpReceiveArgs receiveArgs)
        {
            if (receiveArgs.getOnComplete() != null)
                receiveArgs.getOnComplete().invoke(new ReceiveCompleteArgs(this, receiveArgs));
        }

        private void raiseReceiveFailure(TcpReceiveArgs receiveArgs, java.lang.Exception exception, bool timedOut)
        {
            if (receiveArgs.getOnFailure() != null)
                receiveArgs.getOnFailure().invoke(new ReceiveFailureArgs(this, receiveArgs, timedOut, exception));
        }

        private void raiseSendSuccess(TcpSendArgs sendArgs)
        {
            if (sendArgs.getOnSuccess() != null)
                sendArgs.getOnSuccess().invoke(new SendSuccessArgs(this, sendArgs));
        }

        private void raiseSendComplete(TcpSendArgs sendArgs)
        {
            if (sendArgs.getOnComplete() != null)
                sendArgs.getOnComplete().invoke(new SendCompleteArgs(this, sendArgs));
        }

        private void raiseSendFailure(TcpSendArgs sendArgs, java.lang.Exception exception, bool timedOut)
        {
            if (sendArgs.getOnFailure() != null)
                sendArgs.getOnFailure().invoke(new SendFailureArgs(this, sendArgs, timedOut, exception));
        }

        private void raiseConnectSuccess(TcpConnectArgs connectArgs)
        {
            if (connectArgs.getOnSuccess() != null)
                connectArgs.getOnSuccess().invoke(new ConnectSuccessArgs(this, connectArgs));
        }

        private void raiseConnectComplete(TcpConnectArgs connectArgs)
        {
            if (connectArgs.getOnComplete() != null)
                connectArgs.getOnComplete().invoke(new ConnectCompleteArgs(this, connectArgs));
        }

        private void raiseConnectFailure(TcpConnectArgs connectArgs, java.lang.Exception exception, bool timedOut)
        {
            if (connectArgs.getOnFailure() != null)
                connectArgs.getOnFailure().invoke(new ConnectFailureArgs(this, connectArgs, exception, timedOut));
        }

        private void raiseAcceptFailure(TcpAcceptArgs acceptArgs, java.lang.Exception exception)
        {
            if (acceptArgs.getOnFailure() != null)
                acceptArgs.getOnFailure().invoke(new AcceptFailureArgs(this, acceptArgs, exception));
        }

        private void raiseAcceptComplete(TcpAcceptArgs acceptArgs)
        {
            if (acceptArgs.getOnComplete() != null)
                acceptArgs.getOnComplete().invoke(new AcceptCompleteArgs(this, acceptArgs));
        }

        private void raiseAcceptSuccess(TcpAcceptArgs acceptArgs, TcpSocket acceptSocket)
        {
            if (acceptArgs.getOnSuccess() != null)
                acceptArgs.getOnSuccess().invoke(new AcceptSuccessArgs(this, acceptArgs, acceptSocket));
        }

        // The timeout actions (TcpSocket.TimeoutActions.cs) report a timeout as failure then complete, then close the socket.
        internal partial class ConnectTimeoutAction { private TcpSocket socket; private TcpConnectArgs connectArgs; }

        internal partial class SendTimeoutAction { private TcpSocket socket; private TcpSendArgs sendArgs; }

        internal partial class ReceiveTimeoutAction { private TcpSocket socket; private TcpReceiveArgs receiveArgs; }

        /// <summary>
        /// Static entry points for the timeout actions. They raise failure with the given timedOut
        /// flag, then complete, on the timer's thread.
        /// </summary>
        internal static void raiseConnectResult(TcpSocket socket, TcpConnectArgs connectArgs, java.lang.Exception exception, bool timedOut)
        {
            socket.raiseConnectFailure(connectArgs, exception, timedOut);
            socket.raiseConnectComplete(connectArgs);
        }

        internal static void raiseSendResult(TcpSocket socket, TcpSendArgs sendArgs, java.lang.Exception exception, bool timedOut)
        {
            socket.raiseSendFailure(sendArgs, exception, timedOut);
            socket.raiseSendComplete(sendArgs);
        }

        internal static void raiseReceiveResult(TcpSocket socket, TcpReceiveArgs receiveArgs, java.lang.Exception exception, bool timedOut)
        {
            socket.raiseReceiveFailure(receiveArgs, exception, timedOut);
            socket.raiseReceiveComplete(receiveArgs);
        }

        /// <summary>
        /// The args parameter is unused. A timeout on any operation closes the whole socket, which
        /// also ends the other queued operations.
        /// </summary>
        internal static void closeAfterConnectTimeout(TcpSocket socket, TcpConnectArgs connectArgs) => socket.close();

        internal static void closeAfterSendTimeout(TcpSocket socket, TcpSendArgs sendArgs) => socket.close();

        internal static void closeAfterReceiveTimeout(TcpSocket socket, TcpReceiveArgs receiveArgs) => socket.close();

        /// <summary>
        /// Runs socket.accept on the _execAccept thread and turns its outcome into callbacks.
        /// </summary>
        internal class AcceptRunnable : java.lang.Object, java.lang.Runnable
        {
            internal TcpAcceptArgs acceptArgs;

            internal TcpSocket socket;

            internal AcceptRunnable(TcpSocket ts, TcpAcceptArgs taa)
                : base()
            {
                socket = ts;
                acceptArgs = taa;
            }

            /// <summary>
            /// Success is followed by complete. If the success callback throws, that exception is
            /// caught below, so failure and a second complete are raised.
            /// </summary>
            public virtual void run()
            {
                try
                {
                    // The new TcpSocket is handed to the success callback. The caller then owns it
                    // and has to close it.
                    var tcpSocket = socket.accept();
                    socket.raiseAcceptSuccess(acceptArgs, tcpSocket);
                    socket.raiseAcceptComplete(acceptArgs);
                }
                catch (System.Exception ex)
                {
                    var mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                        throw;
                    socket.raiseAcceptFailure(acceptArgs, new global::java.lang.Exception("Socket accept failed.", mapped));
                    socket.raiseAcceptComplete(acceptArgs);
                }
            }
        }

        /// <summary>
        /// Runs the blocking connect on _execConnect. Results are reported only when no timeout was
        /// requested, or when _connectTimer exists and its stop() returns true.
        /// </summary>
        internal class ConnectRunnable : java.lang.Object, java.lang.Runnable
        {
            internal TcpConnectArgs connectArgs;

            internal TcpSocket socket;

            internal ConnectRunnable(TcpSocket ts, TcpConnectArgs tca)
                : base()
            {
                socket = ts;
                connectArgs = tca;
            }

            public virtual void run()
            {
                try
                {
                    socket.connect(connectArgs.getIPAddress(), connectArgs.getPort());
                    // With a timeout requested, a stop() that returns false makes this runnable
                    // raise nothing, leaving reporting to the timeout action. The field could have
                    // been replaced by a later connectAsync.
                    if (!connectArgs.getWillTimeout() || socket._connectTimer != null && socket._connectTimer.stop())
                    {
                        socket.raiseConnectSuccess(connectArgs);
                        socket.raiseConnectComplete(connectArgs);
                    }
                }
                catch (System.Exception ex)
                {
                    var mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                        throw;
                    // The same gate applies on failure, so a connect error after stop() has
                    // returned false is not reported here.
                    if (!connectArgs.getWillTimeout() || socket._connectTimer != null && socket._connectTimer.stop())
                    {
                        socket.raiseConnectFailure(connectArgs, new java.lang.Exception("Socket connect failed.", mapped), false);
                        socket.raiseConnectComplete(connectArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Writes sendArgs' buffer on the _execOut thread and reports through the callbacks under
        /// the same timer gate as ConnectRunnable.
        /// </summary>
        internal class SendRunnable : java.lang.Object, java.lang.Runnable
        {
            internal TcpSendArgs sendArgs;

            internal TcpSocket socket;

            internal SendRunnable(TcpSocket ts, TcpSendArgs tsa)
                : base()
            {
                socket = ts;
                sendArgs = tsa;
            }

            public virtual void run()
            {
                try
                {
                    socket.send(sendArgs.getBuffer());
                    // _sendTimer is shared across sends. With two timed sends queued, the first to
                    // finish stops the timer the second call installed, and the first timer is not
                    // stopped here.
                    if (!sendArgs.getWillTimeout() || socket._sendTimer != null && socket._sendTimer.stop())
                    {
                        socket.raiseSendSuccess(sendArgs);
                        socket.raiseSendComplete(sendArgs);
                    }
                }
                catch (System.Exception ex)
                {
                    var mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                        throw;
                    if (!sendArgs.getWillTimeout() || socket._sendTimer != null && socket._sendTimer.stop())
                    {
                        socket.raiseSendFailure(sendArgs, new global::java.lang.Exception("Socket send failed.", mapped), false);
                        socket.raiseSendComplete(sendArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Performs a single read on _execIn and delivers a fresh array holding exactly the bytes
        /// read.
        /// </summary>
        internal class ReceiveRunnable : java.lang.Object, java.lang.Runnable
        {
            internal TcpReceiveArgs receiveArgs;

            internal TcpSocket socket;

            internal ReceiveRunnable(TcpSocket ts, TcpReceiveArgs tra)
                : base()
            {
                socket = ts;
                receiveArgs = tra;
            }

            public virtual void run()
            {
                try
                {
                    // Blocks until at least one byte arrives, end of stream, or an error. A closed
                    // socket makes read throw, and that goes to the catch.
                    int length = socket._in.read(socket._receiveBuffer);
                    // read returns -1 once the peer has closed the stream. That goes through the
                    // failure path below, which WebSocket takes as the connection closing.
                    if (length < 0)
                        throw new java.io.EOFException("Socket closed by the remote end.");
                    // When the gate fails, the bytes already read stay in _receiveBuffer and are
                    // not delivered.
                    if (!receiveArgs.getWillTimeout() || socket._receiveTimer != null && socket._receiveTimer.stop())
                    {
                        // The copy is needed because the next receive overwrites _receiveBuffer.
                        // For example, a read of 300 yields a 300-byte array holding
                        // buffer[0..299]. A read of 0 yields an empty array.
                        byte[] data = new byte[length];
                        for (int i = 0; i < length; i++)
                            data[i] = socket._receiveBuffer[i];
                        socket.raiseReceiveSuccess(receiveArgs, data);
                        socket.raiseReceiveComplete(receiveArgs);
                    }
                }
                catch (System.Exception ex)
                {
                    var mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                        throw;
                    if (!receiveArgs.getWillTimeout() || socket._receiveTimer != null && socket._receiveTimer.stop())
                    {
                        socket.raiseReceiveFailure(receiveArgs, new java.lang.Exception("Socket receive failed.", mapped), false);
                        socket.raiseReceiveComplete(receiveArgs);
                    }
                }
            }
        }

        /// <summary>
        /// These args classes copy the request's dynamic properties, state and, where present,
        /// timeout into the object passed to each callback, along with this socket.
        /// </summary>
        internal class AcceptCompleteArgs : TcpAcceptCompleteArgs
        {
            internal AcceptCompleteArgs(TcpSocket socket, TcpAcceptArgs acceptArgs)
            {
                setDynamicProperties(acceptArgs.getDynamicProperties());
                setSocket(socket);
                setState(acceptArgs.getState());
            }
        }

        /// <summary>
        /// Carries the accepted connection as AcceptSocket, while Socket stays the listening
        /// TcpSocket.
        /// </summary>
        internal class AcceptSuccessArgs : TcpAcceptSuccessArgs
        {
            internal AcceptSuccessArgs(TcpSocket socket, TcpAcceptArgs acceptArgs, TcpSocket acceptSocket)
            {
                setDynamicProperties(acceptArgs.getDynamicProperties());
                setSocket(socket);
                setState(acceptArgs.getState());
                setAcceptSocket(acceptSocket);
            }
        }

        internal class AcceptFailureArgs : TcpAcceptFailureArgs
        {
            internal AcceptFailureArgs(TcpSocket socket, TcpAcceptArgs acceptArgs, java.lang.Exception exception)
            {
                setDynamicProperties(acceptArgs.getDynamicProperties());
                setSocket(socket);
                setState(acceptArgs.getState());
                setException(exception);
            }
        }

        internal class ConnectSuccessArgs : TcpConnectSuccessArgs
        {
            internal ConnectSuccessArgs(TcpSocket socket, TcpConnectArgs connectArgs)
            {
                setDynamicProperties(connectArgs.getDynamicProperties());
                setSocket(socket);
                setState(connectArgs.getState());
                setTimeout(connectArgs.getTimeout());
            }
        }

        /// <summary>
        /// The constructor takes the exception before timedOut, the reverse of SendFailureArgs and
        /// ReceiveFailureArgs, so arguments added here need that order.
        /// </summary>
        internal class ConnectFailureArgs : TcpConnectFailureArgs
        {
            internal ConnectFailureArgs(TcpSocket socket, TcpConnectArgs connectArgs, java.lang.Exception exception, bool timedOut)
            {
                setDynamicProperties(connectArgs.getDynamicProperties());
                setSocket(socket);
                setState(connectArgs.getState());
                setTimeout(connectArgs.getTimeout());
                setException(exception);
                setTimedOut(timedOut);
            }
        }

        internal class ConnectCompleteArgs : TcpConnectCompleteArgs
        {
            internal ConnectCompleteArgs(TcpSocket socket, TcpConnectArgs connectArgs)
            {
                setDynamicProperties(connectArgs.getDynamicProperties());
                setSocket(socket);
                setState(connectArgs.getState());
                setTimeout(connectArgs.getTimeout());
            }
        }

        /// <summary>
        /// Buffer is the same array the caller passed in sendArgs, not a copy.
        /// </summary>
        internal class SendSuccessArgs : TcpSendSuccessArgs
        {
            internal SendSuccessArgs(TcpSocket socket, TcpSendArgs sendArgs)
            {
                setDynamicProperties(sendArgs.getDynamicProperties());
                setSocket(socket);
                setState(sendArgs.getState());
                setBuffer(sendArgs.getBuffer());
                setTimeout(sendArgs.getTimeout());
            }
        }

        internal class SendFailureArgs : TcpSendFailureArgs
        {
            internal SendFailureArgs(TcpSocket socket, TcpSendArgs sendArgs, bool timedOut, java.lang.Exception exception)
            {
                setDynamicProperties(sendArgs.getDynamicProperties());
                setSocket(socket);
                setState(sendArgs.getState());
                setBuffer(sendArgs.getBuffer());
                setTimeout(sendArgs.getTimeout());
                setTimedOut(timedOut);
                setException(exception);
            }
        }

        internal class SendCompleteArgs : TcpSendCompleteArgs
        {
            internal SendCompleteArgs(TcpSocket socket, TcpSendArgs sendArgs)
            {
                setDynamicProperties(sendArgs.getDynamicProperties());
                setSocket(socket);
                setState(sendArgs.getState());
                setBuffer(sendArgs.getBuffer());
                setTimeout(sendArgs.getTimeout());
            }
        }

        /// <summary>
        /// Buffer is the trimmed copy made by ReceiveRunnable, so callers may keep it after later
        /// receives.
        /// </summary>
        internal class ReceiveSuccessArgs : TcpReceiveSuccessArgs
        {
            internal ReceiveSuccessArgs(TcpSocket socket, TcpReceiveArgs receiveArgs, byte[] buffer)
            {
                setDynamicProperties(receiveArgs.getDynamicProperties());
                setSocket(socket);
                setState(receiveArgs.getState());
                setBuffer(buffer);
                setTimeout(receiveArgs.getTimeout());
            }
        }

        /// <summary>
        /// TimedOut is false when ReceiveRunnable or receiveAsync raises this, and it is set from
        /// the flag passed to raiseReceiveResult on the timeout path.
        /// </summary>
        internal class ReceiveFailureArgs : TcpReceiveFailureArgs
        {
            internal ReceiveFailureArgs(TcpSocket socket, TcpReceiveArgs receiveArgs, bool timedOut, java.lang.Exception exception)
            {
                setDynamicProperties(receiveArgs.getDynamicProperties());
                setSocket(socket);
                setState(receiveArgs.getState());
                setTimeout(receiveArgs.getTimeout());
                setTimedOut(timedOut);
                setException(exception);
            }
        }

        /// <summary>
        /// Raised after every receive outcome, whether success, failure or timeout, so handlers can
        /// issue the next receiveAsync here.
        /// </summary>
        internal class ReceiveCompleteArgs : TcpReceiveCompleteArgs
        {
            internal ReceiveCompleteArgs(TcpSocket socket, TcpReceiveArgs receiveArgs)
            {
                setDynamicProperties(receiveArgs.getDynamicProperties());
                setSocket(socket);
                setState(receiveArgs.getState());
                setTimeout(receiveArgs.getTimeout());
            }
        }
    }
}
