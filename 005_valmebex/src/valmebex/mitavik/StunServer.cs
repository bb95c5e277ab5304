/*
 * Runs a STUN server that answers binding requests over UDP, TCP and TLS. start sets the shared
 * _started flag under __startedLock, binds one socket per configured or discovered address, then
 * starts an asynchronous receive on each UDP socket and an accept on each TCP or TLS socket. Each
 * callback handles its event and, while _started is still true, re-arms the same receive or
 * accept, so stop only has to clear the flag, close the sockets and drop the tracked connections.
 * Both transports meet in processBuffer, which parses one message, asks process for a reply and
 * sends it back on the same socket.
 */
#pragma warning disable 1591

namespace valmebex.mitavik
{
    public class StunServer : global::valmebex.mitavik.Dynamic
    {
        /// <summary>
        /// Monitor object that makes the read-and-flip of _started atomic in start and stop, so
        /// only one of two concurrent start calls gets past the check.
        /// </summary>
        private object __startedLock;
        /// <summary>
        /// Timeout passed to every TCP or TLS sendAsync in processBuffer; it starts at -1, and
        /// setStreamSendTimeout accepts only -1 or higher.
        /// </summary>
        private int __streamSendTimeout;
        /// <summary>
        /// Optional factory for UDP sockets; createUdpSocket falls back to a UdpSocket when it is
        /// unset or returns null.
        /// </summary>
        private global::valmebex.mitavik.IFunction1 _createDatagramSocket;
        /// <summary>
        /// Optional factory for TCP and TLS sockets; createTcpSocket falls back to a TcpSocket when
        /// it is unset or returns null.
        /// </summary>
        private global::valmebex.mitavik.IFunction1 _createStreamSocket;
        /// <summary>
        /// Read by start only, so changing these flags while the server runs has no effect until
        /// the next start.
        /// </summary>
        private bool _disableTcp;
        private bool _disableTls;
        private bool _disableUdp;
        /// <summary>
        /// Volatile because callbacks on socket threads read it through accessStarted without
        /// taking __startedLock; it decides whether they re-arm.
        /// </summary>
        private volatile bool _started;
        /// <summary>
        /// Address arrays chosen by start; an empty array is stored for a disabled transport, not
        /// null.
        /// </summary>
        private global::valmebex.mitavik.ServerAddress[] _tcpAddresses;
        /// <summary>
        /// Live accepted connections keyed by connection id; every access goes through
        /// _tcpConnectionsLock.
        /// </summary>
        private global::java.util.HashMap _tcpConnections;
        private object _tcpConnectionsLock;
        /// <summary>
        /// Socket arrays stay null until start fills them, with empty arrays for disabled
        /// transports; stop and the getLocal address methods read them.
        /// </summary>
        private global::valmebex.mitavik.StreamSocket[] _tcpSockets;
        private global::valmebex.mitavik.ServerAddress[] _tlsAddresses;
        private global::valmebex.mitavik.StreamSocket[] _tlsSockets;
        private global::valmebex.mitavik.ServerAddress[] _udpAddresses;
        private global::valmebex.mitavik.DatagramSocket[] _udpSockets;

        /// <summary>
        /// Static forwarder that gives the nested socket-creation function access to the private
        /// createUdpSocket.
        /// </summary>
        internal static global::valmebex.mitavik.DatagramSocket accessCreateUdpSocket(global::valmebex.mitavik.StunServer server, global::valmebex.mitavik.ServerAddress address, bool secure)
        {
            return server.createUdpSocket(address, secure);
        }

        /// <summary>
        /// Begins the next receive on a UDP socket unless it has been closed; stop closing the
        /// sockets is what ends the receive loop.
        /// </summary>
        private void doUdpReceive(global::valmebex.mitavik.DatagramSocket udpSocket)
        {
            if (udpSocket == null || !udpSocket.getIsClosed())
            {
                udpReceive(udpSocket);
            }
        }

        /// <summary>
        /// Registers an accepted connection under its id so removeTcpConnections can close it on
        /// stop.
        /// </summary>
        private void addTcpConnection(global::valmebex.mitavik.TurnTcpConnection connection)
        {
            object connectionsLock;
            global::System.Threading.Monitor.Enter(connectionsLock = _tcpConnectionsLock);
            try
            {
                global::valmebex.mitavik.HashMapExtensions.@add(_tcpConnections, connection.getId(), connection);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(connectionsLock);
            }
        }

        /// <summary>
        /// Drains every complete message from a TCP connection's receive buffer. Each pass copies
        /// the buffer's current contents and parses one message from offset 0, then discards the
        /// bytes it used. For example, with 48 bytes buffered and a 20-byte first message, 20 are
        /// discarded and the loop parses the remaining 28.
        /// </summary>
        private void processTcpConnectionReceive(global::valmebex.mitavik.TurnTcpConnection connection, global::valmebex.mitavik.CircularDataBuffer receiveBuffer)
        {
            while (true)
            {
                int readLength = 0;
                // readLength is passed through a holder because processBuffer reports the consumed
                // byte count through it.
                global::valmebex.mitavik.IntegerHolder readLengthHolder = new global::valmebex.mitavik.IntegerHolder(readLength);
                bool processed = processBuffer(global::valmebex.mitavik.DataBuffer.wrap(receiveBuffer.toArray()), null, connection.getSocket(), connection.getServerAddress(), connection.getClientAddress(), readLengthHolder);
                readLength = readLengthHolder.getValue();
                // When no message can be read, the remaining bytes stay in the buffer for the next
                // receive callback to complete.
                if (!processed)
                {
                    return;
                }
                receiveBuffer.discard(readLength);
                // Stops when the buffer is exactly drained, so an empty buffer is never parsed.
                if (receiveBuffer.getLength() == 0)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Starts the next accept unless the listening socket has been closed, so a closed socket
        /// ends its accept loop.
        /// </summary>
        private void doTcpAccept(global::valmebex.mitavik.StreamSocket tcpSocket)
        {
            if (!tcpSocket.getIsClosed())
            {
                tcpAccept(tcpSocket);
            }
        }

        /// <summary>
        /// Builds and binds one listening stream socket for an address, with secure choosing TLS.
        /// It returns the bound socket, or closes it and throws a RuntimeException whose message
        /// tells an address in use apart from another bind failure.
        /// </summary>
        private global::valmebex.mitavik.StreamSocket createTcpSocket(global::valmebex.mitavik.ServerAddress address, bool secure)
        {
            bool addressInUse = false;
            bool server = true;
            // The ipv6 flag is true only when the bound address's type equals AddressType.IPv6.
            bool ipv6 = global::valmebex.mitavik.Global.equals(global::valmebex.mitavik.LocalNetwork.getAddressType(address.getIPAddress()), global::valmebex.mitavik.AddressType.IPv6);
            global::valmebex.mitavik.StreamSocket socket = null;
            // A custom factory gets the first chance; a null result from it falls through to the
            // default TcpSocket.
            if (getCreateStreamSocket() != null)
            {
                socket = (global::valmebex.mitavik.StreamSocket)getCreateStreamSocket().invoke(new global::valmebex.mitavik.StreamSocketCreateArgs(server, ipv6, secure));
            }
            if (socket == null)
            {
                socket = new global::valmebex.mitavik.TcpSocket(server, ipv6, secure);
            }
            // The public IP is copied onto the socket so that getLocal addresses and logSocket can
            // report it later.
            socket.setPublicIPAddress(address.getPublicIPAddress());
            global::valmebex.mitavik.BooleanHolder addressInUseHolder = new global::valmebex.mitavik.BooleanHolder(addressInUse);
            // bind reports success as its return value and whether the address was in use through
            // the holder.
            bool bound = socket.bind(address.getIPAddress(), address.getPort(), addressInUseHolder);
            addressInUse = addressInUseHolder.getValue();
            if (bound)
            {
                return socket;
            }
            // The unbound socket is closed before throwing; an exception from close that maps to
            // java.lang.Exception is swallowed so the bind error below is the one reported.
            try
            {
                socket.close();
            }
            catch (global::System.Exception ex)
            {
                if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null) throw;
            }
            // This branch runs only when bind set the in-use flag; every other failure gives the
            // generic message.
            if (addressInUse)
            {
                throw new global::java.lang.RuntimeException(new global::java.lang.Exception("TCP socket address is in use."));
            }
            throw new global::java.lang.RuntimeException(new global::java.lang.Exception("TCP socket bind failed."));
        }

        /// <summary>
        /// Same steps as createTcpSocket for a UDP socket: factory first, then a UdpSocket
        /// fallback, copy the public IP, bind, and on failure close and throw with an in-use or
        /// generic message.
        /// </summary>
        private global::valmebex.mitavik.DatagramSocket createUdpSocket(global::valmebex.mitavik.ServerAddress address, bool secure)
        {
            bool addressInUse = false;
            bool ipv6 = global::valmebex.mitavik.Global.equals(global::valmebex.mitavik.LocalNetwork.getAddressType(address.getIPAddress()), global::valmebex.mitavik.AddressType.IPv6);
            global::valmebex.mitavik.DatagramSocket socket = null;
            if (getCreateDatagramSocket() != null)
            {
                socket = (global::valmebex.mitavik.DatagramSocket)getCreateDatagramSocket().invoke(new global::valmebex.mitavik.DatagramSocketCreateArgs(ipv6));
            }
            if (socket == null)
            {
                socket = new global::valmebex.mitavik.UdpSocket(ipv6);
            }
            socket.setPublicIPAddress(address.getPublicIPAddress());
            global::valmebex.mitavik.BooleanHolder addressInUseHolder = new global::valmebex.mitavik.BooleanHolder(addressInUse);
            bool bound = socket.bind(address.getIPAddress(), address.getPort(), addressInUseHolder);
            addressInUse = addressInUseHolder.getValue();
            if (bound)
            {
                return socket;
            }
            try
            {
                socket.close();
            }
            catch (global::System.Exception ex)
            {
                if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null) throw;
            }
            if (addressInUse)
            {
                throw new global::java.lang.RuntimeException(new global::java.lang.Exception("UDP socket address is in use."));
            }
            throw new global::java.lang.RuntimeException(new global::java.lang.Exception("UDP socket bind failed."));
        }

        /// <summary>
        /// Turns a processing error into an error reply carrying a STUN error code attribute;
        /// subclasses may override it.
        /// </summary>
        protected internal virtual global::valmebex.mitavik.stun.Message createExceptionResponse(global::valmebex.mitavik.stun.Message request, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.stun.Error error)
        {
            // The error reply keeps the request's method and transaction id, with type
            // MessageType.ErrorResponse.
            global::valmebex.mitavik.stun.Message response = global::valmebex.mitavik.stun.Message.createMessage(request.getMethod(), global::valmebex.mitavik.stun.MessageType.ErrorResponse, request.getTransactionId());
            int errorCode = error.getStunErrorCode();
            // A code of 0 means the error carries no STUN code: it is logged as an unexpected
            // exception and sent as 500, which getReason turns into "Server Error".
            if (errorCode == 0)
            {
                if (global::valmebex.mitavik.Log.getIsErrorEnabled())
                {
                    global::valmebex.mitavik.Log.error(global::valmebex.StringExtensions.format("An exception occurred while processing request from {0}: {1}", remoteAddress.toString(), error.getMessage()));
                }
                errorCode = 500;
            }
            // For a code that getReason does not list, the reason passed here is null.
            response.setErrorCode(new global::valmebex.mitavik.stun.ErrorCodeAttribute(errorCode, getReason(errorCode)));
            return response;
        }

        /// <summary>
        /// Maps a STUN error code to its reason phrase; codes not listed fall to the default and
        /// give null.
        /// </summary>
        private string getReason(int errorCode)
        {
            switch (errorCode)
            {
                case 400:
                {
                    return "Bad Request";
                }
                case 401:
                {
                    return "Unauthorized";
                }
                case 403:
                {
                    return "Forbidden";
                }
                case 404:
                {
                    return "Not Found";
                }
                case 420:
                {
                    return "Unknown Attribute";
                }
                case 300:
                {
                    return "Try Alternate";
                }
                case 500:
                {
                    return "Server Error";
                }
                case 508:
                {
                    return "Insufficient Capacity";
                }
                case 437:
                {
                    return "Allocation Mismatch";
                }
                case 438:
                {
                    return "Stale Nonce";
                }
                case 441:
                {
                    return "Wrong Credentials";
                }
                case 442:
                {
                    return "Unsupported Transport Protocol";
                }
                case 446:
                {
                    return "Connection Already Exists";
                }
                case 447:
                {
                    return "Connection Timeout or Failure";
                }
                case 486:
                {
                    return "Allocation Quote Reached";
                }
                case 487:
                {
                    return "Role Conflict";
                }
                default:
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// UDP is checked first, so udp true gives "[UDP] " even when secure is also true; only
        /// stream sockets can be labelled TLS.
        /// </summary>
        protected internal virtual string getPrefix(bool udp, bool secure)
        {
            if (udp)
            {
                return "[UDP] ";
            }
            if (secure)
            {
                return "[TLS] ";
            }
            return "[TCP] ";
        }

        /// <summary>
        /// Read by createTcpSocket on each socket creation, so a factory set before start applies
        /// to every stream socket it binds.
        /// </summary>
        public virtual global::valmebex.mitavik.IFunction1 getCreateStreamSocket()
        {
            return _createStreamSocket;
        }

        public virtual global::valmebex.mitavik.IFunction1 getCreateDatagramSocket()
        {
            return _createDatagramSocket;
        }

        /// <summary>
        /// Starts one asynchronous accept on a listening socket. The three callbacks share the
        /// socket: success wraps the new connection, failure schedules a retry, and completion
        /// begins the next accept while the server is started.
        /// </summary>
        private void tcpAccept(global::valmebex.mitavik.StreamSocket tcpSocket)
        {
            try
            {
                global::valmebex.mitavik.StunServer.AcceptCompleteAction onComplete = new global::valmebex.mitavik.StunServer.AcceptCompleteAction(this, tcpSocket);
                global::valmebex.mitavik.StunServer.AcceptFailureAction onFailure = new global::valmebex.mitavik.StunServer.AcceptFailureAction(this, tcpSocket);
                global::valmebex.mitavik.StunServer.AcceptSuccessAction onSuccess = new global::valmebex.mitavik.StunServer.AcceptSuccessAction(this, tcpSocket);
                tcpSocket.acceptAsync(onComplete, onFailure, onSuccess);
            }
            catch (global::System.Exception ex)
            {
                global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if ((object)exception == null) throw;
                if (global::valmebex.mitavik.Log.getIsDebugEnabled())
                {
                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Could not accept on server TCP socket. {0}", global::java.lang.Throwable.instancehelper_getMessage(exception)));
                }
                try
                {
                    // An exception from closing is swallowed here as well, so one failed listener
                    // does not stop start from going on to the others.
                    tcpSocket.close();
                }
                catch (global::System.Exception closeEx)
                {
                    if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(closeEx, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null) throw;
                }
            }
        }

        /// <summary>
        /// Starts one asynchronous receive on a UDP socket; the success and failure callbacks each
        /// begin the next receive while the server is started.
        /// </summary>
        private void udpReceive(global::valmebex.mitavik.DatagramSocket socket)
        {
            try
            {
                global::valmebex.mitavik.StunServer.UdpReceiveSuccessAction onSuccess = new global::valmebex.mitavik.StunServer.UdpReceiveSuccessAction(this, socket);
                global::valmebex.mitavik.StunServer.UdpReceiveFailureAction onFailure = new global::valmebex.mitavik.StunServer.UdpReceiveFailureAction(this, socket);
                socket.receiveAsync(onSuccess, onFailure);
            }
            catch (global::System.Exception ex)
            {
                global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if ((object)exception == null) throw;
                if (global::valmebex.mitavik.Log.getIsDebugEnabled())
                {
                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Could not receive on server UDP socket. {0}", global::java.lang.Throwable.instancehelper_getMessage(exception)));
                }
                // A socket whose receive could not be started is closed, which ends its receive
                // loop; unlike tcpAccept, an exception from this close is not caught here.
                socket.close();
            }
        }

        /// <summary>
        /// Creates one socket per address through createSocket, boxing secure because the function
        /// takes objects. Addresses that fail to bind are logged and skipped, so the list can be
        /// shorter than addresses or empty; callers get an empty list, not an exception.
        /// </summary>
        private global::java.util.ArrayList createServerSockets(bool udp, global::valmebex.mitavik.ServerAddress[] addresses, bool secure, global::valmebex.mitavik.IFunction2 createSocket)
        {
            string prefix = getPrefix(udp, secure);

            global::java.util.ArrayList sockets = new global::java.util.ArrayList();

            // An empty address array returns at once with an empty list; for example, a host with
            // no local addresses found by getDefaultAddresses ends here.
            if (global::valmebex.mitavik.ArrayExtensions.getLength(addresses) == 0)
            {
                global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("{0}No server addresses.", prefix));
                return sockets;
            }

            for (int i = 0; i < addresses.Length; i++)
            {
                global::valmebex.mitavik.ServerAddress address = addresses[i];
                // Each address is tried on its own, so one bind failure such as an address in use
                // does not stop the sockets after it.
                try
                {
                    sockets.@add(createSocket.invoke(address, global::java.lang.Boolean.valueOf(secure)));
                }
                catch (global::System.Exception ex)
                {
                    global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    // Exceptions that do not map to java.lang.Exception are rethrown and abort the
                    // whole loop.
                    if ((object)exception == null) throw;
                    global::valmebex.mitavik.Log.error(global::valmebex.StringExtensions.format("{0}Could not create socket on {1}.", prefix, ((global::valmebex.mitavik.TransportAddress)address).toString()), exception);
                }
            }

            // A fatal log marks a transport left with no sockets, but the empty list is still
            // returned and start goes on with the other transports.
            if (global::valmebex.mitavik.ArrayListExtensions.getCount(sockets) == 0)
            {
                global::valmebex.mitavik.Log.fatal(global::valmebex.StringExtensions.format("{0}Could not create any sockets.", prefix));
                return sockets;
            }

            return sockets;
        }

        /// <summary>
        /// Logs one listening address at info level: a warning when the local IP is private with no
        /// public IP set, the public mapping when one is set, and a plain line for a non-private
        /// address.
        /// </summary>
        private void logSocket(bool udp, bool secure, global::valmebex.mitavik.ServerAddress address)
        {
            string prefix = getPrefix(udp, secure);
            if (global::valmebex.mitavik.Log.getIsInfoEnabled())
            {
                if (global::valmebex.mitavik.TransportAddress.isPrivate(address.getIPAddress()))
                {
                    if (global::valmebex.StringExtensions.isNullOrEmpty(address.getPublicIPAddress()))
                    {
                        global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("{0}{1} server listening on {2}.\nThis is a private IP address and no public IP address was specified. Server may not behave as expected.", prefix, getLabel(), ((global::valmebex.mitavik.TransportAddress)address).toString()));
                    }
                    else
                    {
                        global::valmebex.mitavik.Log.info(global::valmebex.StringExtensions.format("{0}{1} server listening on {2}.\nPublic IP address is mapped to {3}. A 1:1 NAT is required.", new object[] { prefix, getLabel(), ((global::valmebex.mitavik.TransportAddress)address).toString(), address.getPublicIPAddress() }));
                    }
                }
                else
                {
                    global::valmebex.mitavik.Log.info(global::valmebex.StringExtensions.format("{0}{1} server listening on {2}.", prefix, getLabel(), ((global::valmebex.mitavik.TransportAddress)address).toString()));
                }
            }
        }

        /// <summary>
        /// Builds server addresses from the host's local IPv4 and IPv6 addresses; they carry no
        /// public IP, so private ones trigger the warning in logSocket.
        /// </summary>
        private global::valmebex.mitavik.ServerAddress[] getDefaultAddresses(int port)
        {
            global::java.util.ArrayList addresses = new global::java.util.ArrayList();

            // Every local address of type IPv4 or IPv6 gets the same port. For example, two local
            // addresses and port 3478 give two entries, both on 3478.
            string[] ipAddresses = global::valmebex.mitavik.LocalNetwork.getIPAddresses(new global::valmebex.mitavik.AddressType[] { global::valmebex.mitavik.AddressType.IPv4, global::valmebex.mitavik.AddressType.IPv6 }, true);

            for (int i = 0; i < ipAddresses.Length; i++)
            {
                addresses.@add(new global::valmebex.mitavik.ServerAddress(ipAddresses[i], port));
            }

            // The typed empty array gives toArray the element type, so the cast to ServerAddress[]
            // holds even for an empty list.
            return (global::valmebex.mitavik.ServerAddress[])addresses.toArray(new global::valmebex.mitavik.ServerAddress[0]);
        }

        /// <summary>
        /// Private setters: only start chooses the address arrays.
        /// </summary>
        private void setTcpAddresses(global::valmebex.mitavik.ServerAddress[] value)
        {
            _tcpAddresses = value;
        }

        private void setTlsAddresses(global::valmebex.mitavik.ServerAddress[] value)
        {
            _tlsAddresses = value;
        }

        /// <summary>
        /// Reports what each bound UDP socket itself reports for IP, port and public IP, which can
        /// differ from the configured addresses because failed binds are skipped.
        /// </summary>
        public virtual global::valmebex.mitavik.ServerAddress[] getLocalUdpAddresses()
        {
            // The field is copied into a local first so that the sizing and the loop use one array
            // even if start replaces the field meanwhile.
            global::valmebex.mitavik.DatagramSocket[] sockets = _udpSockets;
            global::valmebex.mitavik.ServerAddress[] addresses = new global::valmebex.mitavik.ServerAddress[global::valmebex.mitavik.ArrayExtensions.getLength(sockets)];
            for (int i = 0; i < global::valmebex.mitavik.ArrayExtensions.getLength(sockets); i++)
            {
                addresses[i] = new global::valmebex.mitavik.ServerAddress(sockets[i].getLocalIPAddress(), sockets[i].getLocalPort(), sockets[i].getPublicIPAddress());
            }
            return addresses;
        }

        /// <summary>
        /// Same as getLocalUdpAddresses for the plain TCP sockets; TLS sockets are not included.
        /// </summary>
        public virtual global::valmebex.mitavik.ServerAddress[] getLocalTcpAddresses()
        {
            global::valmebex.mitavik.StreamSocket[] sockets = _tcpSockets;
            global::valmebex.mitavik.ServerAddress[] addresses = new global::valmebex.mitavik.ServerAddress[global::valmebex.mitavik.ArrayExtensions.getLength(sockets)];
            for (int i = 0; i < global::valmebex.mitavik.ArrayExtensions.getLength(sockets); i++)
            {
                addresses[i] = new global::valmebex.mitavik.ServerAddress(sockets[i].getLocalIPAddress(), sockets[i].getLocalPort(), sockets[i].getPublicIPAddress());
            }
            return addresses;
        }

        /// <summary>
        /// Server name used in the listening log lines; overridable so a subclass can use its own
        /// name.
        /// </summary>
        protected internal virtual string getLabel()
        {
            return "STUN";
        }

        /// <summary>
        /// Answers a binding request with the requester's IP and port as seen by this server, in
        /// both an XOR-mapped attribute, which also takes the transaction id, and a plain mapped
        /// attribute.
        /// </summary>
        private global::valmebex.mitavik.stun.BindingResponse processBindingRequest(global::valmebex.mitavik.stun.BindingRequest request, global::valmebex.mitavik.TransportAddress remoteAddress)
        {
            global::valmebex.mitavik.stun.BindingResponse response = new global::valmebex.mitavik.stun.BindingResponse(request.getTransactionId(), true);

            response.setXorMappedAddress(new global::valmebex.mitavik.stun.XorMappedAddressAttribute(remoteAddress.getIPAddress(), remoteAddress.getPort(), request.getTransactionId()));
            response.setMappedAddress(new global::valmebex.mitavik.stun.MappedAddressAttribute(remoteAddress.getIPAddress(), remoteAddress.getPort()));

            return response;
        }

        /// <summary>
        /// Wraps a message string in a ServerError and hands it on; if that error reports code 0,
        /// createExceptionResponse logs it and sends 500.
        /// </summary>
        protected internal virtual global::valmebex.mitavik.stun.Message createErrorResponse(global::valmebex.mitavik.stun.Message request, global::valmebex.mitavik.TransportAddress remoteAddress, string errorMessage)
        {
            global::valmebex.mitavik.stun.ServerError error = new global::valmebex.mitavik.stun.ServerError(errorMessage);
            return createExceptionResponse(request, remoteAddress, error);
        }

        /// <summary>
        /// Decides the reply to one parsed request, returning null when no reply should be sent;
        /// subclasses can override it to handle more methods.
        /// </summary>
        protected internal virtual global::valmebex.mitavik.stun.Message process(global::valmebex.mitavik.stun.Message request, global::valmebex.mitavik.DatagramSocket udpServerSocket, global::valmebex.mitavik.StreamSocket tcpServerSocket, global::valmebex.mitavik.ServerAddress localAddress, global::valmebex.mitavik.TransportAddress remoteAddress)
        {
            // The transport is inferred from which socket is set: a null tcpServerSocket means
            // UDP, so callers must pass exactly one of the two.
            bool udp = tcpServerSocket == null;
            // The short-circuit keeps tcpServerSocket from being read for UDP, where it is null.
            bool secure = !udp && tcpServerSocket.getSecure();
            string prefix = getPrefix(udp, secure);

            string suffix = global::valmebex.StringExtensions.empty;

            global::valmebex.mitavik.stun.Message response = null;

            try
            {
                // Anything other than a BindingRequest gets no reply, including indications and
                // responses.
                if (!(request is global::valmebex.mitavik.stun.BindingRequest))
                {
                    return null;
                }

                if (global::valmebex.mitavik.Log.getIsDebugEnabled())
                {
                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("{0}Processing UDP binding request from {1}{2}.", prefix, remoteAddress.toString(), suffix));
                }

                // Any exception thrown while building the response is caught below and becomes an
                // error reply.
                response = processBindingRequest((global::valmebex.mitavik.stun.BindingRequest)request, remoteAddress);
                if (global::valmebex.mitavik.Log.getIsDebugEnabled())
                {
                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("{0}Processed UDP binding request from {1}{2}.", prefix, remoteAddress.toString(), suffix));
                }
            }
            catch (global::System.Exception ex)
            {
                global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if ((object)exception == null) throw;
                // An error reply is built for every request whose type is not
                // MessageType.Indication. For that type the response stays null and the failure
                // goes unanswered.
                if (!global::valmebex.mitavik.Global.equals(request.getMessageType(), global::valmebex.mitavik.stun.MessageType.Indication))
                {
                    response = createErrorResponse(request, remoteAddress, global::java.lang.Throwable.instancehelper_getMessage(exception));
                }
            }

            return response;
        }

        /// <summary>
        /// Parses one STUN message from offset 0 of buffer, sets readLength to its size, and sends
        /// any reply from process back on the socket it came from. It returns true when a message
        /// was parsed, even if process gave no reply, and false with readLength 0 when none could
        /// be read.
        /// </summary>
        protected internal virtual bool processBuffer(global::valmebex.mitavik.DataBuffer buffer, global::valmebex.mitavik.DatagramSocket udpServerSocket, global::valmebex.mitavik.StreamSocket tcpServerSocket, global::valmebex.mitavik.ServerAddress localAddress, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.IntegerHolder readLength)
        {
            int length = 0;
            global::valmebex.mitavik.IntegerHolder lengthHolder = new global::valmebex.mitavik.IntegerHolder(length);
            global::valmebex.mitavik.stun.Message request = global::valmebex.mitavik.stun.Message.readFrom(buffer, 0, lengthHolder);
            length = lengthHolder.getValue();

            if (request != null)
            {
                // readLength is set before process runs, so the caller still learns how much to
                // discard if processing throws.
                readLength.setValue(length);

                global::valmebex.mitavik.stun.Message response = process(request, udpServerSocket, tcpServerSocket, localAddress, remoteAddress);
                if (response != null)
                {
                    // The reply is serialized into a pooled buffer sized to the response length
                    // and returned to the pool right after the send call.
                    global::valmebex.mitavik.DataBuffer responseBuffer = global::valmebex.mitavik.DataBufferPool.getInstance().take(response.getLength());
                    response.writeTo(responseBuffer, 0);
                    // UDP replies are addressed to the sender's IP and port; TCP and TLS replies
                    // go over the connected socket with the configured send timeout and no
                    // callbacks.
                    if (udpServerSocket != null)
                    {
                        udpServerSocket.send(responseBuffer, remoteAddress.getIPAddress(), remoteAddress.getPort());
                    }
                    else
                    {
                        tcpServerSocket.sendAsync(responseBuffer, __streamSendTimeout, null, null);
                    }
                    responseBuffer.free();
                }

                return true;
            }

            // Zero tells processTcpConnectionReceive to keep the bytes and wait for more data.
            readLength.setValue(0);
            return false;
        }

        /// <summary>
        /// Drops a connection from the map and closes it if it is still open. It is also the
        /// connection's close handler, so the getIsClosed check keeps it from closing a connection
        /// that is already closed; close exceptions that map to java.lang.Exception are swallowed.
        /// </summary>
        internal virtual void removeTcpConnection(global::valmebex.mitavik.TurnTcpConnection connection)
        {
            object connectionsLock;
            global::System.Threading.Monitor.Enter(connectionsLock = _tcpConnectionsLock);
            try
            {
                global::valmebex.mitavik.HashMapExtensions.@remove(_tcpConnections, connection.getId());
                try
                {
                    if (!connection.getIsClosed())
                    {
                        connection.close();
                    }
                }
                catch (global::System.Exception ex)
                {
                    if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null) throw;
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(connectionsLock);
            }
        }

        /// <summary>
        /// Closes and forgets every tracked connection. The ids are copied into a list first
        /// because removeTcpConnection deletes map entries, which would break iteration over the
        /// live key set; taking the same lock again inside removeTcpConnection works because
        /// Monitor is reentrant.
        /// </summary>
        private void removeTcpConnections()
        {
            object connectionsLock;
            global::System.Threading.Monitor.Enter(connectionsLock = _tcpConnectionsLock);
            try
            {
                global::java.util.ArrayList ids = new global::java.util.ArrayList();
                global::java.util.Iterator keys = global::valmebex.mitavik.HashMapExtensions.getKeys(_tcpConnections).iterator();
                while (keys.hasNext())
                {
                    string key = (string)keys.next();
                    ids.@add(key);
                }
                global::java.util.Iterator idIterator = ids.iterator();
                while (idIterator.hasNext())
                {
                    string id = (string)idIterator.next();
                    removeTcpConnection((global::valmebex.mitavik.TurnTcpConnection)global::valmebex.mitavik.HashMapExtensions.getItem(_tcpConnections).@get(id));
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(connectionsLock);
            }
        }

        /// <summary>
        /// Brings the server up once; later calls return false until stop runs. Null address arrays
        /// are replaced by every local address on port 3478 for UDP and TCP, or 5349 for TLS, and
        /// disabled transports get empty arrays. Sockets that fail to bind are logged and skipped.
        /// </summary>
        public virtual bool start(global::valmebex.mitavik.ServerAddress[] udpAddresses, global::valmebex.mitavik.ServerAddress[] tcpAddresses, global::valmebex.mitavik.ServerAddress[] tlsAddresses)
        {
            // This check runs before the started check, so with all three transports disabled even
            // a second start call throws.
            if (getDisableUdp() && getDisableTcp() && getDisableTls())
            {
                throw new global::java.lang.RuntimeException(new global::java.lang.Exception("Cannot start server. UDP, TCP, and TLS are all disabled."));
            }

            object startedLock;
            global::System.Threading.Monitor.Enter(startedLock = __startedLock);
            try
            {
                // Only the flag flip is under the lock; binding happens after it is released, so
                // stop can run while start is still creating sockets.
                if (_started)
                {
                    return false;
                }
                _started = true;
                global::System.Threading.Thread.MemoryBarrier();
            }
            finally
            {
                global::System.Threading.Monitor.Exit(startedLock);
            }

            if (getDisableUdp())
            {
                setUdpAddresses(new global::valmebex.mitavik.ServerAddress[0]);
            }
            else
            {
                // A non-null array is used as given, so an empty array means no UDP sockets, while
                // null means all local addresses.
                setUdpAddresses(udpAddresses == null ? getDefaultAddresses(3478) : udpAddresses);
            }

            if (getDisableTcp())
            {
                setTcpAddresses(new global::valmebex.mitavik.ServerAddress[0]);
            }
            else
            {
                setTcpAddresses(tcpAddresses == null ? getDefaultAddresses(3478) : tcpAddresses);
            }

            if (getDisableTls())
            {
                setTlsAddresses(new global::valmebex.mitavik.ServerAddress[0]);
            }
            else
            {
                setTlsAddresses(tlsAddresses == null ? getDefaultAddresses(5349) : tlsAddresses);
            }

            if (getDisableUdp())
            {
                global::valmebex.mitavik.Log.info("UDP is disabled.");
                _udpSockets = new global::valmebex.mitavik.DatagramSocket[0];
            }
            else
            {
                // TCP and TLS both go through createServerSockets; the secure argument and the
                // function passed decide whether TLS sockets are made.
                _udpSockets = (global::valmebex.mitavik.DatagramSocket[])createServerSockets(true, getUdpAddresses(), false, new global::valmebex.mitavik.StunServer.CreateUdpSocketFunction(this)).toArray(new global::valmebex.mitavik.DatagramSocket[0]);
            }

            if (getDisableTcp())
            {
                global::valmebex.mitavik.Log.info("TCP is disabled.");
                _tcpSockets = new global::valmebex.mitavik.StreamSocket[0];
            }
            else
            {
                _tcpSockets = (global::valmebex.mitavik.StreamSocket[])createServerSockets(false, getTcpAddresses(), false, new global::valmebex.mitavik.StunServer.CreateTcpSocketFunction(this)).toArray(new global::valmebex.mitavik.StreamSocket[0]);
            }

            if (getDisableTls())
            {
                global::valmebex.mitavik.Log.info("TLS is disabled.");
                _tlsSockets = new global::valmebex.mitavik.StreamSocket[0];
            }
            else
            {
                _tlsSockets = (global::valmebex.mitavik.StreamSocket[])createServerSockets(false, getTlsAddresses(), true, new global::valmebex.mitavik.StunServer.CreateTlsSocketFunction(this)).toArray(new global::valmebex.mitavik.StreamSocket[0]);
            }

            // Receives and accepts begin only after all three socket arrays are set, so every
            // callback finds the fields filled.
            global::valmebex.mitavik.DatagramSocket[] udpSockets = _udpSockets;
            for (int i = 0; i < udpSockets.Length; i++)
            {
                global::valmebex.mitavik.DatagramSocket udpSocket = udpSockets[i];
                // The address logged is read back from the bound socket rather than taken from the
                // configured address.
                doUdpReceive(udpSocket);
                logSocket(true, false, new global::valmebex.mitavik.ServerAddress(udpSocket.getLocalIPAddress(), udpSocket.getLocalPort(), udpSocket.getPublicIPAddress()));
            }

            global::valmebex.mitavik.StreamSocket[] tcpSockets = _tcpSockets;
            for (int i = 0; i < tcpSockets.Length; i++)
            {
                global::valmebex.mitavik.StreamSocket tcpSocket = tcpSockets[i];
                doTcpAccept(tcpSocket);
                logSocket(false, false, new global::valmebex.mitavik.ServerAddress(tcpSocket.getLocalIPAddress(), tcpSocket.getLocalPort(), tcpSocket.getPublicIPAddress()));
            }

            global::valmebex.mitavik.StreamSocket[] tlsSockets = _tlsSockets;
            for (int i = 0; i < tlsSockets.Length; i++)
            {
                global::valmebex.mitavik.StreamSocket tlsSocket = tlsSockets[i];
                doTcpAccept(tlsSocket);
                logSocket(false, true, new global::valmebex.mitavik.ServerAddress(tlsSocket.getLocalIPAddress(), tlsSocket.getLocalPort(), tlsSocket.getPublicIPAddress()));
            }

            return true;
        }

        /// <summary>
        /// Overloads chain down to the three-array start, passing null for each omitted transport;
        /// for example, start() uses default addresses for UDP, TCP and TLS.
        /// </summary>
        public virtual bool start(global::valmebex.mitavik.ServerAddress[] udpAddresses, global::valmebex.mitavik.ServerAddress[] tcpAddresses)
        {
            return start(udpAddresses, tcpAddresses, null);
        }

        public virtual bool getDisableUdp()
        {
            return _disableUdp;
        }

        public virtual bool getDisableTcp()
        {
            return _disableTcp;
        }

        public virtual bool getDisableTls()
        {
            return _disableTls;
        }

        private void setUdpAddresses(global::valmebex.mitavik.ServerAddress[] value)
        {
            _udpAddresses = value;
        }

        public virtual global::valmebex.mitavik.ServerAddress[] getUdpAddresses()
        {
            return _udpAddresses;
        }

        public virtual global::valmebex.mitavik.ServerAddress[] getTcpAddresses()
        {
            return _tcpAddresses;
        }

        public virtual global::valmebex.mitavik.ServerAddress[] getTlsAddresses()
        {
            return _tlsAddresses;
        }

        public virtual bool start(global::valmebex.mitavik.ServerAddress[] udpAddresses)
        {
            return start(udpAddresses, null);
        }

        public virtual global::valmebex.mitavik.ServerAddress getLocalTcpAddress()
        {
            return (global::valmebex.mitavik.ServerAddress)global::valmebex.mitavik.Utility.firstOrDefault(getLocalTcpAddresses());
        }

        public virtual global::valmebex.mitavik.ServerAddress getLocalUdpAddress()
        {
            return (global::valmebex.mitavik.ServerAddress)global::valmebex.mitavik.Utility.firstOrDefault(getLocalUdpAddresses());
        }

        /// <summary>
        /// Value passed to sendAsync for replies; -1 unless setStreamSendTimeout changed it.
        /// </summary>
        public virtual int getStreamSendTimeout()
        {
            return __streamSendTimeout;
        }

        public virtual void setCreateDatagramSocket(global::valmebex.mitavik.IFunction1 value)
        {
            _createDatagramSocket = value;
        }

        public virtual void setCreateStreamSocket(global::valmebex.mitavik.IFunction1 value)
        {
            _createStreamSocket = value;
        }

        public virtual void setDisableTcp(bool value)
        {
            _disableTcp = value;
        }

        public virtual void setDisableTls(bool value)
        {
            _disableTls = value;
        }

        public virtual void setDisableUdp(bool value)
        {
            _disableUdp = value;
        }

        /// <summary>
        /// Values below -1 are ignored and the old timeout stays; -1 and higher are stored.
        /// </summary>
        public virtual void setStreamSendTimeout(int value)
        {
            if (value >= -1)
            {
                __streamSendTimeout = value;
            }
        }

        public virtual bool start()
        {
            return start((global::valmebex.mitavik.ServerAddress[])null);
        }

        /// <summary>
        /// Clears _started under the lock and returns false if the server was not running. It then
        /// closes every UDP, TCP and TLS socket and all accepted connections; callbacks that fire
        /// afterwards read the cleared flag and do not re-arm.
        /// </summary>
        public virtual bool stop()
        {
            object startedLock;
            global::System.Threading.Monitor.Enter(startedLock = __startedLock);
            try
            {
                if (!_started)
                {
                    return false;
                }
                _started = false;
                global::System.Threading.Thread.MemoryBarrier();
            }
            finally
            {
                global::System.Threading.Monitor.Exit(startedLock);
            }

            // Only a start that got past its started check sets _started, so once that start has
            // finished these arrays are non-null; a disabled transport holds an empty array.
            global::valmebex.mitavik.DatagramSocket[] udpSockets = _udpSockets;
            for (int i = 0; i < udpSockets.Length; i++)
            {
                udpSockets[i].close();
            }

            global::valmebex.mitavik.StreamSocket[] tcpSockets = _tcpSockets;
            for (int i = 0; i < tcpSockets.Length; i++)
            {
                tcpSockets[i].close();
            }

            global::valmebex.mitavik.StreamSocket[] tlsSockets = _tlsSockets;
            for (int i = 0; i < tlsSockets.Length; i++)
            {
                tlsSockets[i].close();
            }

            // Accepted connections live apart from the listening sockets, so closing the listeners
            // alone would leave them open.
            removeTcpConnections();

            return true;
        }

        /// <summary>
        /// Socket arrays stay null until start; the send timeout starts at -1 and both lock objects
        /// and the connection map are created here, once per server.
        /// </summary>
        public StunServer()
        {
            _udpSockets = null;
            _tcpSockets = null;
            _tlsSockets = null;
            __streamSendTimeout = -1;
            _started = false;
            global::System.Threading.Thread.MemoryBarrier();
            __startedLock = new global::java.lang.Object();
            _tcpConnections = new global::java.util.HashMap();
            _tcpConnectionsLock = new global::java.lang.Object();
        }

        internal static global::valmebex.mitavik.StreamSocket accessCreateTcpSocket(global::valmebex.mitavik.StunServer server, global::valmebex.mitavik.ServerAddress address, bool secure)
        {
            return server.createTcpSocket(address, secure);
        }

        /// <summary>
        /// Lets nested callbacks read the volatile started flag so they stop re-arming once stop
        /// clears it.
        /// </summary>
        internal static bool accessStarted(global::valmebex.mitavik.StunServer server)
        {
            return server._started;
        }

        /// <summary>
        /// These static forwarders let the nested callback classes reach private members of the
        /// server they were built with.
        /// </summary>
        internal static void accessDoTcpAccept(global::valmebex.mitavik.StunServer server, global::valmebex.mitavik.StreamSocket tcpSocket)
        {
            server.doTcpAccept(tcpSocket);
        }

        internal static void accessProcessTcpConnectionReceive(global::valmebex.mitavik.StunServer server, global::valmebex.mitavik.TurnTcpConnection connection, global::valmebex.mitavik.CircularDataBuffer receiveBuffer)
        {
            server.processTcpConnectionReceive(connection, receiveBuffer);
        }

        internal static void accessAddTcpConnection(global::valmebex.mitavik.StunServer server, global::valmebex.mitavik.TurnTcpConnection connection)
        {
            server.addTcpConnection(connection);
        }

        internal static void accessDoUdpReceive(global::valmebex.mitavik.StunServer server, global::valmebex.mitavik.DatagramSocket udpSocket)
        {
            server.doUdpReceive(udpSocket);
        }

        /// <summary>
        /// Adapts createUdpSocket to IFunction2 for createServerSockets; the object-typed invoke
        /// casts its arguments and unboxes the Boolean before calling the typed invoke.
        /// </summary>
        internal class CreateUdpSocketFunction : global::java.lang.Object, global::valmebex.mitavik.IFunctionDelegate2, global::valmebex.mitavik.IFunction2
        {
            internal global::valmebex.mitavik.StunServer server;

            public virtual global::valmebex.mitavik.DatagramSocket invoke(global::valmebex.mitavik.ServerAddress address, global::java.lang.Boolean secure)
            {
                return global::valmebex.mitavik.StunServer.accessCreateUdpSocket(server, address, secure.booleanValue());
            }

            internal CreateUdpSocketFunction(global::valmebex.mitavik.StunServer server) : base()
            {
                this.server = server;
            }

            public virtual string getId()
            {
                return "fm.mitavik.StunServer.createUdpSocket";
            }

            public virtual object invoke(object obj1, object obj2)
            {
                return invoke((global::valmebex.mitavik.ServerAddress)obj1, (global::java.lang.Boolean)obj2);
            }
        }

        /// <summary>
        /// Adapts createTcpSocket to IFunction2 for plain TCP listeners; start passes secure as
        /// false with it.
        /// </summary>
        internal class CreateTcpSocketFunction : global::java.lang.Object, global::valmebex.mitavik.IFunctionDelegate2, global::valmebex.mitavik.IFunction2
        {
            internal global::valmebex.mitavik.StunServer server;

            internal CreateTcpSocketFunction(global::valmebex.mitavik.StunServer server) : base()
            {
                this.server = server;
            }

            public virtual global::valmebex.mitavik.StreamSocket invoke(global::valmebex.mitavik.ServerAddress address, global::java.lang.Boolean secure)
            {
                return global::valmebex.mitavik.StunServer.accessCreateTcpSocket(server, address, secure.booleanValue());
            }

            public virtual string getId()
            {
                return "fm.mitavik.StunServer.createTcpSocket";
            }

            public virtual object invoke(object obj1, object obj2)
            {
                return invoke((global::valmebex.mitavik.ServerAddress)obj1, (global::java.lang.Boolean)obj2);
            }
        }

        /// <summary>
        /// Calls the same createTcpSocket as the TCP adapter; start passes secure as true, which is
        /// what makes its sockets TLS.
        /// </summary>
        internal class CreateTlsSocketFunction : global::java.lang.Object, global::valmebex.mitavik.IFunctionDelegate2, global::valmebex.mitavik.IFunction2
        {
            internal global::valmebex.mitavik.StunServer server;

            internal CreateTlsSocketFunction(global::valmebex.mitavik.StunServer server) : base()
            {
                this.server = server;
            }

            public virtual global::valmebex.mitavik.StreamSocket invoke(global::valmebex.mitavik.ServerAddress address, global::java.lang.Boolean secure)
            {
                return global::valmebex.mitavik.StunServer.accessCreateTcpSocket(server, address, secure.booleanValue());
            }

            public virtual string getId()
            {
                return "fm.mitavik.StunServer.createTcpSocket";
            }

            public virtual object invoke(object obj1, object obj2)
            {
                return invoke((global::valmebex.mitavik.ServerAddress)obj1, (global::java.lang.Boolean)obj2);
            }
        }

        /// <summary>
        /// Completion handler for one accept: while the server is started it begins the next accept
        /// on the same listening socket, which keeps the accept loop running.
        /// </summary>
        internal class AcceptCompleteAction : global::java.lang.Object, global::valmebex.mitavik.IAction0
        {
            internal global::valmebex.mitavik.StreamSocket socket;
            internal global::valmebex.mitavik.StunServer server;

            internal AcceptCompleteAction(global::valmebex.mitavik.StunServer server, global::valmebex.mitavik.StreamSocket socket) : base()
            {
                this.server = server;
                this.socket = socket;
            }

            public virtual void invoke()
            {
                if (global::valmebex.mitavik.StunServer.accessStarted(server))
                {
                    global::valmebex.mitavik.StunServer.accessDoTcpAccept(server, socket);
                }
            }
        }

        /// <summary>
        /// Failure handler for one accept: while the server is started it retries through
        /// ManagedThread.dispatch, not by calling doTcpAccept directly.
        /// </summary>
        internal class AcceptFailureAction : global::java.lang.Object, global::valmebex.mitavik.IAction1
        {
            internal global::valmebex.mitavik.StreamSocket socket;
            internal global::valmebex.mitavik.StunServer server;

            internal AcceptFailureAction(global::valmebex.mitavik.StunServer server, global::valmebex.mitavik.StreamSocket socket) : base()
            {
                this.server = server;
                this.socket = socket;
            }

            public virtual void invoke(global::java.lang.Exception exception)
            {
                if (global::valmebex.mitavik.StunServer.accessStarted(server))
                {
                    global::valmebex.mitavik.StunServer.AcceptFailureAction.RetryAcceptAction retry = new global::valmebex.mitavik.StunServer.AcceptFailureAction.RetryAcceptAction(this);
                    global::valmebex.mitavik.ManagedThread.dispatch(retry);
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((global::java.lang.Exception)obj);
            }

            /// <summary>
            /// Retry run through ManagedThread.dispatch; it does not check the started flag itself,
            /// so doTcpAccept's closed-socket check is what stops it after stop.
            /// </summary>
            internal class RetryAcceptAction : global::java.lang.Object, global::valmebex.mitavik.IAction0
            {
                internal global::valmebex.mitavik.StunServer.AcceptFailureAction parent;

                internal RetryAcceptAction(global::valmebex.mitavik.StunServer.AcceptFailureAction parent) : base()
                {
                    this.parent = parent;
                }

                public virtual void invoke()
                {
                    global::valmebex.mitavik.StunServer.accessDoTcpAccept(parent.server, parent.socket);
                }
            }
        }

        /// <summary>
        /// Success handler for one accept: wraps the accepted socket in a TurnTcpConnection that
        /// feeds received bytes to processTcpConnectionReceive, tracks it in the server's map and
        /// starts it listening.
        /// </summary>
        internal class AcceptSuccessAction : global::java.lang.Object, global::valmebex.mitavik.IAction1
        {
            internal global::valmebex.mitavik.StreamSocket socket;
            internal global::valmebex.mitavik.StunServer server;

            internal AcceptSuccessAction(global::valmebex.mitavik.StunServer server, global::valmebex.mitavik.StreamSocket socket) : base()
            {
                this.server = server;
                this.socket = socket;
            }

            public virtual void invoke(global::valmebex.mitavik.StreamSocket acceptedSocket)
            {
                // Accepted sockets take the listening socket's public IP address.
                acceptedSocket.setPublicIPAddress(socket.getPublicIPAddress());

                try
                {
                    global::valmebex.mitavik.TurnTcpConnection connection = new global::valmebex.mitavik.TurnTcpConnection(acceptedSocket, new global::valmebex.mitavik.StunServer.AcceptSuccessAction.ConnectionReceiveAction(this));
                    // The connection is tracked before setOnClose and startListening, so stop's
                    // removeTcpConnections can reach it from the moment it can receive data.
                    global::valmebex.mitavik.StunServer.accessAddTcpConnection(server, connection);
                    connection.setOnClose(new global::valmebex.mitavik.StunServer.AcceptSuccessAction.ConnectionCloseAction(this));
                    connection.startListening();
                }
                catch (global::System.Exception ex)
                {
                    global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if ((object)exception == null) throw;
                    // A failure while setting up the connection is logged; exceptions that do not
                    // map to java.lang.Exception are rethrown.
                    global::valmebex.mitavik.Log.error("Could not accept TCP socket.", exception);
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((global::valmebex.mitavik.StreamSocket)obj);
            }

            /// <summary>
            /// Receive callback for an accepted connection; it passes the connection and its buffer
            /// to the server's processTcpConnectionReceive.
            /// </summary>
            internal class ConnectionReceiveAction : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate2, global::valmebex.mitavik.IAction2
            {
                internal global::valmebex.mitavik.StunServer.AcceptSuccessAction parent;

                public virtual void invoke(global::valmebex.mitavik.TurnTcpConnection connection, global::valmebex.mitavik.CircularDataBuffer receiveBuffer)
                {
                    global::valmebex.mitavik.StunServer.accessProcessTcpConnectionReceive(parent.server, connection, receiveBuffer);
                }

                internal ConnectionReceiveAction(global::valmebex.mitavik.StunServer.AcceptSuccessAction parent) : base()
                {
                    this.parent = parent;
                }

                public virtual string getId()
                {
                    return "fm.mitavik.StunServer.processTcpConnectionReceive";
                }

                public virtual void invoke(object obj1, object obj2)
                {
                    invoke((global::valmebex.mitavik.TurnTcpConnection)obj1, (global::valmebex.mitavik.CircularDataBuffer)obj2);
                }
            }

            /// <summary>
            /// Close callback for an accepted connection; it removes the connection from the
            /// server's map through removeTcpConnection.
            /// </summary>
            internal class ConnectionCloseAction : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                internal global::valmebex.mitavik.StunServer.AcceptSuccessAction parent;

                internal ConnectionCloseAction(global::valmebex.mitavik.StunServer.AcceptSuccessAction parent) : base()
                {
                    this.parent = parent;
                }

                public virtual void invoke(global::valmebex.mitavik.TurnTcpConnection connection)
                {
                    parent.server.removeTcpConnection(connection);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.StunServer.removeTcpConnection";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.TurnTcpConnection)obj);
                }
            }
        }

        /// <summary>
        /// Handles one received datagram and then begins the next receive while the server is
        /// started. Processing errors that map to java.lang.Exception are swallowed, so one bad
        /// datagram does not end the socket's receive loop.
        /// </summary>
        internal class UdpReceiveSuccessAction : global::java.lang.Object, global::valmebex.mitavik.IAction3
        {
            internal global::valmebex.mitavik.DatagramSocket socket;
            internal global::valmebex.mitavik.StunServer server;

            internal UdpReceiveSuccessAction(global::valmebex.mitavik.StunServer server, global::valmebex.mitavik.DatagramSocket socket) : base()
            {
                this.server = server;
                this.socket = socket;
            }

            public virtual void invoke(global::valmebex.mitavik.DataBuffer data, string remoteIPAddress, global::java.lang.Integer remotePort)
            {
                try
                {
                    // The consumed length is not read afterwards; each datagram is parsed once
                    // from offset 0.
                    global::valmebex.mitavik.IntegerHolder readLength = new global::valmebex.mitavik.IntegerHolder(0);
                    // The local address is rebuilt from the socket on every datagram and handed to
                    // process along with the sender's address.
                    global::valmebex.mitavik.ServerAddress localAddress = new global::valmebex.mitavik.ServerAddress(socket.getLocalIPAddress(), socket.getLocalPort(), socket.getPublicIPAddress());
                    server.processBuffer(data, socket, null, localAddress, new global::valmebex.mitavik.TransportAddress(remoteIPAddress, remotePort.intValue()), readLength);
                }
                catch (global::System.Exception ex)
                {
                    if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null) throw;
                }

                // Re-arming comes after processing, so each socket has at most one receive in
                // flight from this loop.
                if (global::valmebex.mitavik.StunServer.accessStarted(server))
                {
                    global::valmebex.mitavik.StunServer.accessDoUdpReceive(server, socket);
                }
            }

            public virtual void invoke(object obj1, object obj2, object obj3)
            {
                invoke((global::valmebex.mitavik.DataBuffer)obj1, (string)obj2, (global::java.lang.Integer)obj3);
            }
        }

        /// <summary>
        /// Receive failure handler: while the server is started it begins another receive on the
        /// same socket, so a failed receive does not end the loop.
        /// </summary>
        internal class UdpReceiveFailureAction : global::java.lang.Object, global::valmebex.mitavik.IAction1
        {
            internal global::valmebex.mitavik.DatagramSocket socket;
            internal global::valmebex.mitavik.StunServer server;

            internal UdpReceiveFailureAction(global::valmebex.mitavik.StunServer server, global::valmebex.mitavik.DatagramSocket socket) : base()
            {
                this.server = server;
                this.socket = socket;
            }

            public virtual void invoke(global::java.lang.Exception exception)
            {
                if (global::valmebex.mitavik.StunServer.accessStarted(server))
                {
                    global::valmebex.mitavik.StunServer.accessDoUdpReceive(server, socket);
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((global::java.lang.Exception)obj);
            }
        }
    }
}
