/*
 * Runs a TCP-style stream socket over a VirtualAdapter by exchanging typed VirtualPackets instead
 * of using real network I/O. A client sends Connect and waits for a ConnectAck from the same
 * address and port. A listening server receives a Connect on its local port and answers with a
 * ConnectAck. It then returns a new socket that shares its local endpoint and is tied to the peer.
 * Each data transfer is a Data packet answered by a DataAck, so a send completes only when the
 * peer's receive acknowledges it. The async methods run the blocking calls on a dispatched thread
 * through nested action classes, which report results through the base class's raise methods.
 */
using System;
using IKVM.Runtime;

namespace valmebex.mitavik
{
    internal class VirtualTcpSocket : StreamSocket
    {
        /// <summary>
        /// Set only on sockets returned by accept, pointing to the listening socket. When it is
        /// non-null, bind, connect and accept throw, verifyConnected lets a server socket through,
        /// and close leaves the shared port bound.
        /// </summary>
        private VirtualTcpSocket __acceptSocket;

        private bool __iPv6;

        private bool __isClosed;

        private string __localIPAddress;

        private int __localPort;

        private string __remoteHostname;

        private string __remoteIPAddress;

        private int __remotePort;

        /// <summary>
        /// When true, connect puts the hostname into the Connect packet, and accept only takes a
        /// Connect whose destination hostname equals the local hostname.
        /// </summary>
        private bool __secure;

        private bool __server;

        /// <summary>
        /// Must be set before accept on a secure server socket, or accept throws.
        /// </summary>
        private string _localHostname;

        private int _sendDelay;

        private VirtualAdapter _virtualAdapter;

        /// <summary>
        /// Checks run in order: only a server socket can accept, never an accepted one, and a
        /// secure one needs a local hostname. It then binds lazily if needed and waits for one
        /// Connect. A timeout of -1 comes from accept() and AcceptAction.
        /// </summary>
        public virtual StreamSocket accept(int timeout)
        {
            if (!getServer())
            {
                java.lang.Exception exception = new java.lang.Exception("Client sockets cannot accept.");
                throw new java.lang.RuntimeException(exception);
            }
            if (__acceptSocket != null)
            {
                java.lang.Exception exception1 = new java.lang.Exception("Accepted server sockets cannot accept.");
                throw new java.lang.RuntimeException(exception1);
            }
            if (getSecure() && getLocalHostname() == null)
            {
                java.lang.Exception exception2 = new java.lang.Exception("Server server sockets require a local hostname.");
                throw new java.lang.RuntimeException(exception2);
            }
            verifyBound();
            // Passing a null address and port 0 as the remote filter lets a Connect from any peer
            // match on this local port.
            VirtualPacket packet = _virtualAdapter.receive(getLocalPort(), null, 0, ProtocolType.Tcp, timeout, VirtualPacketType.Connect);
            if (packet == null)
            {
                return null;
            }
            // The Connect is taken only when the socket is secure and the hostnames match, or when
            // it is not secure and the packet carries no hostname. For example, on a secure socket
            // with local hostname "a", a packet for "a" passes. On a plain socket, any packet with
            // a hostname returns null. No ConnectAck is sent for a rejected Connect.
            if ((!getSecure() || !Global.equals(packet.getDestinationHostname(), getLocalHostname())) && (getSecure() || packet.getDestinationHostname() != null))
            {
                return null;
            }
            VirtualPacket virtualPacket = new VirtualPacket();
            virtualPacket.setType(VirtualPacketType.ConnectAck);
            virtualPacket.setProtocolType(ProtocolType.Tcp);
            virtualPacket.setSourceIPAddress(getLocalIPAddress());
            virtualPacket.setSourcePort(getLocalPort());
            virtualPacket.setDestinationIPAddress(packet.getSourceIPAddress());
            virtualPacket.setDestinationPort(packet.getSourcePort());
            // A failed ConnectAck send is treated as the client having gone away and is thrown,
            // not returned as null.
            if (!_virtualAdapter.send(virtualPacket))
            {
                java.lang.Exception exception3 = new java.lang.Exception("Client aborted connect.");
                throw new java.lang.RuntimeException(exception3);
            }
            // The new socket copies the server, IPv6 and secure flags and reuses this socket's
            // local address and port rather than binding its own. Its remote endpoint comes from
            // the Connect packet's source, and its remote hostname stays unset.
            VirtualTcpSocket virtualTcpSocket = new VirtualTcpSocket(_virtualAdapter, getServer(), getIPv6(), getSecure());
            virtualTcpSocket.__acceptSocket = this;
            virtualTcpSocket.__localIPAddress = getLocalIPAddress();
            virtualTcpSocket.__localPort = getLocalPort();
            virtualTcpSocket.__remoteIPAddress = packet.getSourceIPAddress();
            virtualTcpSocket.__remotePort = packet.getSourcePort();
            return virtualTcpSocket;
        }

        /// <summary>
        /// Each of these convenience overloads returns only whether the bind succeeded. The
        /// address-in-use flag it reads back is kept in a local and not returned.
        /// </summary>
        public virtual bool bind()
        {
            int addressInUse = 0;
            BooleanHolder booleanHolder = new BooleanHolder((addressInUse != 0));
            int bound = (bind(booleanHolder) ? 1 : 0);
            addressInUse = (booleanHolder.getValue() ? 1 : 0);
            return bound != 0;
        }

        public virtual bool bind(string ipAddress)
        {
            int addressInUse = 0;
            BooleanHolder booleanHolder = new BooleanHolder((addressInUse != 0));
            int bound = (bind(ipAddress, booleanHolder) ? 1 : 0);
            addressInUse = (booleanHolder.getValue() ? 1 : 0);
            return bound != 0;
        }

        public virtual bool bind(int port)
        {
            int addressInUse = 0;
            BooleanHolder booleanHolder = new BooleanHolder((addressInUse != 0));
            int bound = (bind(port, booleanHolder) ? 1 : 0);
            addressInUse = (booleanHolder.getValue() ? 1 : 0);
            return bound != 0;
        }

        /// <summary>
        /// The current local address and port go to the adapter through holders. The values the
        /// adapter leaves in them are stored back whether or not the bind succeeded. The adapter
        /// fills addressInUse directly.
        /// </summary>
        public override bool bind(string ipAddress, int port, BooleanHolder addressInUse)
        {
            if (__acceptSocket != null)
            {
                java.lang.Exception exception = new java.lang.Exception("Accepted server sockets cannot bind.");
                throw new java.lang.RuntimeException(exception);
            }
            Holder holder = new Holder(__localIPAddress);
            IntegerHolder integerHolder = new IntegerHolder(__localPort);
            int bound = (_virtualAdapter.bind(ProtocolType.Tcp, ipAddress, port, addressInUse, holder, integerHolder) ? 1 : 0);
            __localIPAddress = (string)holder.getValue();
            __localPort = integerHolder.getValue();
            return bound != 0;
        }

        /// <summary>
        /// A null address and port 0 are passed through unchanged, and the adapter decides which
        /// endpoint they select. verifyBound uses this overload for lazy binding.
        /// </summary>
        public virtual bool bind(BooleanHolder addressInUse)
        {
            return bind((string)null, addressInUse);
        }

        public virtual bool bind(string ipAddress, BooleanHolder addressInUse)
        {
            return bind(ipAddress, 0, addressInUse);
        }

        public virtual bool bind(int port, BooleanHolder addressInUse)
        {
            return bind((string)null, port, addressInUse);
        }

        /// <summary>
        /// Static accessor that ReceiveAction uses to tell a closed socket from a receive timeout.
        /// </summary>
        internal static bool accessIsClosed(VirtualTcpSocket virtualTcpSocket)
        {
            return virtualTcpSocket.__isClosed;
        }

        /// <summary>
        /// Waits with timeout -1, passed to the adapter's receive.
        /// </summary>
        public virtual StreamSocket accept()
        {
            return accept(-1);
        }

        /// <summary>
        /// Runs one accept on a dispatched thread. AcceptAction's constructor takes onSocket before
        /// onFailure, unlike this method's parameter order.
        /// </summary>
        public override void acceptAsync(IAction0 onSuccess, IAction1 onFailure, IAction1 onSocket)
        {
            ManagedThread.dispatch(new VirtualTcpSocket.AcceptAction(this, onSuccess, onSocket, onFailure));
        }

        public virtual bool bind(string ipAddress, int port)
        {
            int addressInUse = 0;
            BooleanHolder booleanHolder = new BooleanHolder((addressInUse != 0));
            int bound = (bind(ipAddress, port, booleanHolder) ? 1 : 0);
            addressInUse = (booleanHolder.getValue() ? 1 : 0);
            return bound != 0;
        }

        /// <summary>
        /// The port is unbound before the closed flag is set, except by an accepted socket, which
        /// shares the listener's port. ReceiveAction reads this flag to report a null receive as
        /// "Socket closed." rather than a timeout.
        /// </summary>
        public override void close()
        {
            if (__acceptSocket == null)
            {
                _virtualAdapter.unbind(ProtocolType.Tcp, __localPort);
            }
            __isClosed = true;
        }

        /// <summary>
        /// Only a non-server, non-accepted socket can connect. The remote fields are set only after
        /// a matching ConnectAck arrives. After a false return they keep their old values, so a
        /// socket that never connected still fails verifyConnected.
        /// </summary>
        public virtual bool connect(string hostname, string ipAddress, int port, int timeout)
        {
            if (getServer())
            {
                java.lang.Exception exception = new java.lang.Exception("Server sockets cannot connect.");
                throw new java.lang.RuntimeException(exception);
            }
            if (__acceptSocket != null)
            {
                java.lang.Exception exception1 = new java.lang.Exception("Accepted server sockets cannot connect.");
                throw new java.lang.RuntimeException(exception1);
            }
            verifyBound();
            VirtualPacket virtualPacket = new VirtualPacket();
            virtualPacket.setType(VirtualPacketType.Connect);
            virtualPacket.setProtocolType(ProtocolType.Tcp);
            virtualPacket.setSourceIPAddress(getLocalIPAddress());
            virtualPacket.setSourcePort(getLocalPort());
            // The hostname goes on the wire only for secure sockets, which is what accept's
            // hostname check compares against.
            virtualPacket.setDestinationHostname((!getSecure() ? null : hostname));
            virtualPacket.setDestinationIPAddress(ipAddress);
            virtualPacket.setDestinationPort(port);
            if (!_virtualAdapter.send(virtualPacket))
            {
                return false;
            }
            // The ConnectAck is filtered by the target address and port, so an ack from another
            // peer does not complete this connect.
            if (_virtualAdapter.receive(getLocalPort(), ipAddress, port, ProtocolType.Tcp, timeout, VirtualPacketType.ConnectAck) == null)
            {
                return false;
            }
            __remoteHostname = hostname;
            __remoteIPAddress = ipAddress;
            __remotePort = port;
            return true;
        }

        /// <summary>
        /// Results go to onSuccess, or to onFailure with a false flag. ConnectAction has the
        /// details.
        /// </summary>
        public override void connectAsync(string hostname, string ipAddress, int port, int timeout, IAction0 onSuccess, IAction2 onFailure)
        {
            ManagedThread.dispatch(new VirtualTcpSocket.ConnectAction(this, hostname, ipAddress, port, timeout, onSuccess, onFailure));
        }

        public override bool getIPv6()
        {
            return __iPv6;
        }

        public override bool getIsClosed()
        {
            return __isClosed;
        }

        public override string getLocalIPAddress()
        {
            return __localIPAddress;
        }

        public virtual string getLocalHostname()
        {
            return _localHostname;
        }

        public override int getLocalPort()
        {
            return __localPort;
        }

        public override string getRemoteHostname()
        {
            return __remoteHostname;
        }

        public override string getRemoteIPAddress()
        {
            return __remoteIPAddress;
        }

        public override int getRemotePort()
        {
            return __remotePort;
        }

        public override bool getSecure()
        {
            return __secure;
        }

        public override bool getServer()
        {
            return __server;
        }

        public virtual int getSendDelay()
        {
            return _sendDelay;
        }

        /// <summary>
        /// No binding happens here. The local address stays null until bind is called or
        /// verifyBound binds on first use.
        /// </summary>
        public VirtualTcpSocket(VirtualAdapter adapter, bool server, bool ipv6, bool secure)
        {
            _virtualAdapter = adapter;
            __server = server;
            __iPv6 = ipv6;
            __secure = secure;
        }

        public virtual VirtualPacket receive()
        {
            return receive(-1);
        }

        /// <summary>
        /// Needs a connected socket and waits for a Data packet from the remote endpoint only. It
        /// acknowledges with a DataAck before returning. The result of that ack send is not
        /// checked, and null is returned when nothing arrives within the timeout.
        /// </summary>
        public virtual VirtualPacket receive(int timeout)
        {
            verifyBound();
            verifyConnected();
            VirtualPacket packet = _virtualAdapter.receive(getLocalPort(), getRemoteIPAddress(), getRemotePort(), ProtocolType.Tcp, timeout, VirtualPacketType.Data);
            if (packet != null)
            {
                VirtualPacket virtualPacket = new VirtualPacket();
                virtualPacket.setType(VirtualPacketType.DataAck);
                virtualPacket.setProtocolType(ProtocolType.Tcp);
                virtualPacket.setSourceIPAddress(getLocalIPAddress());
                virtualPacket.setSourcePort(getLocalPort());
                virtualPacket.setDestinationIPAddress(getRemoteIPAddress());
                virtualPacket.setDestinationPort(getRemotePort());
                _virtualAdapter.send(virtualPacket);
            }
            return packet;
        }

        /// <summary>
        /// The outcome goes to the callbacks the base class holds through getOnReceiveSuccess and
        /// getOnReceiveFailure, not to arguments.
        /// </summary>
        public override void receiveAsync(int timeout)
        {
            ManagedThread.dispatch(new VirtualTcpSocket.ReceiveAction(this, timeout));
        }

        /// <summary>
        /// Binds only when the local address is null or empty, using a null address and port 0. A
        /// failed bind becomes a "No ports available." exception. So accept, connect, send and
        /// receive can bind implicitly.
        /// </summary>
        private void verifyBound()
        {
            if (StringExtensions.isNullOrEmpty(getLocalIPAddress()))
            {
                int addressInUse = 0;
                BooleanHolder booleanHolder = new BooleanHolder((addressInUse != 0));
                int bound = (bind(booleanHolder) ? 1 : 0);
                addressInUse = (booleanHolder.getValue() ? 1 : 0);
                if (bound == 0)
                {
                    java.lang.Exception exception = new java.lang.Exception("No ports available.");
                    throw new java.lang.RuntimeException(exception);
                }
            }
        }

        /// <summary>
        /// A listening server socket (server flag set, not produced by accept) always fails here.
        /// Any other socket needs the remote address set by connect or accept.
        /// </summary>
        private void verifyConnected()
        {
            if (getServer() && __acceptSocket == null)
            {
                java.lang.Exception exception = new java.lang.Exception("Accepting server socket cannot be connected.");
                throw new java.lang.RuntimeException(exception);
            }
            if (__remoteIPAddress == null)
            {
                java.lang.Exception exception1 = new java.lang.Exception("Socket is not connected.");
                throw new java.lang.RuntimeException(exception1);
            }
        }

        public override bool send(DataBuffer buffer)
        {
            return send(buffer, -1);
        }

        /// <summary>
        /// Blocks until the peer's receive returns a DataAck from the remote endpoint, or until the
        /// timeout. It returns false if the adapter refuses the Data packet or no ack arrives. A
        /// send with timeout -1 therefore waits on the peer calling receive.
        /// </summary>
        public virtual bool send(DataBuffer buffer, int timeout)
        {
            verifyBound();
            verifyConnected();
            VirtualPacket virtualPacket = new VirtualPacket();
            virtualPacket.setType(VirtualPacketType.Data);
            virtualPacket.setProtocolType(ProtocolType.Tcp);
            virtualPacket.setSourceIPAddress(getLocalIPAddress());
            virtualPacket.setSourcePort(getLocalPort());
            virtualPacket.setDestinationIPAddress(getRemoteIPAddress());
            virtualPacket.setDestinationPort(getRemotePort());
            virtualPacket.setPayload(buffer.copy());
            if (!_virtualAdapter.send(virtualPacket))
            {
                return false;
            }
            if (_virtualAdapter.receive(getLocalPort(), getRemoteIPAddress(), getRemotePort(), ProtocolType.Tcp, timeout, VirtualPacketType.DataAck) == null)
            {
                return false;
            }
            return true;
        }

        public override void sendAsync(DataBuffer buffer, int timeout, IAction0 onSuccess, IAction2 onFailure)
        {
            // keep is paired with the free in SendAction's finally block, so the buffer stays held
            // until the dispatched send ends.
            buffer.keep();
            VirtualTcpSocket.SendAction sendAction = new VirtualTcpSocket.SendAction(this, buffer, onSuccess, onFailure);
            // Timeout is set through the field because the constructor does not take it. The field
            // defaults to -1.
            sendAction.timeout = timeout;
            ManagedThread.dispatch(sendAction);
        }

        public virtual void setLocalHostname(string value)
        {
            _localHostname = value;
        }

        public virtual void setSendDelay(int value)
        {
            _sendDelay = value;
        }

        public override string toString()
        {
            if (!StringExtensions.isNullOrEmpty(getRemoteIPAddress()))
            {
                return StringExtensions.format("{0}:{1} -> {2}:{3}", new object[] { getLocalIPAddress(), IntegerExtensions.toString(java.lang.Integer.valueOf(getLocalPort())), getRemoteIPAddress(), IntegerExtensions.toString(java.lang.Integer.valueOf(getRemotePort())) });
            }
            return StringExtensions.format("{0}:{1}", (object)getLocalIPAddress(), (object)IntegerExtensions.toString(java.lang.Integer.valueOf(getLocalPort())));
        }

        /// <summary>
        /// Runs a single blocking accept(-1) for acceptAsync.
        /// </summary>
        internal class AcceptAction : java.lang.Object, IAction0
        {
            internal VirtualTcpSocket socket;

            internal IAction0 onSuccess;

            internal IAction1 onFailure;

            internal IAction1 onSocket;

            public virtual void invoke()
            {
                try
                {
                    StreamSocket streamSocket = socket.accept(-1);
                    // Success is raised even when accept returns null after rejecting a Connect.
                    // onSocket fires only for a real socket.
                    socket.raiseAcceptSuccess(onSuccess);
                    if (streamSocket != null)
                    {
                        socket.raiseAcceptSocket(onSocket, streamSocket);
                    }
                }
                catch (Exception exception2)
                {
                    // The caught .NET exception is mapped to a java.lang.Exception. If no mapping
                    // exists it is rethrown unchanged; otherwise it goes to the failure callback.
                    java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(exception2, ByteCodeHelper.MapFlags.None);
                    if (exception == null)
                    {
                        throw;
                    }
                    socket.raiseAcceptFailure(onFailure, exception);
                }
            }

            internal AcceptAction(VirtualTcpSocket virtualTcpSocket, IAction0 onSuccess, IAction1 onSocket, IAction1 onFailure)
            {
                socket = virtualTcpSocket;
                this.onSuccess = onSuccess;
                this.onSocket = onSocket;
                this.onFailure = onFailure;
            }
        }

        /// <summary>
        /// Carries connectAsync's arguments to a dispatched thread and turns a false connect into a
        /// "Connect failed." failure.
        /// </summary>
        internal class ConnectAction : java.lang.Object, IAction0
        {
            internal VirtualTcpSocket socket;

            internal string hostname;

            internal string ipAddress;

            internal int port;

            internal int timeout;

            internal IAction0 onSuccess;

            internal IAction2 onFailure;

            public virtual void invoke()
            {
                try
                {
                    if (socket.connect(hostname, ipAddress, port, timeout))
                    {
                        socket.raiseConnectSuccess(onSuccess);
                    }
                    else
                    {
                        // The false flag marks this as a non-timeout failure, even when the
                        // ConnectAck wait ran out.
                        socket.raiseConnectFailure(onFailure, new java.lang.Exception("Connect failed."), false);
                    }
                }
                catch (Exception exception1)
                {
                    java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(exception1, ByteCodeHelper.MapFlags.None);
                    if (exception == null)
                    {
                        throw;
                    }
                    socket.raiseConnectFailure(onFailure, exception, false);
                }
            }

            internal ConnectAction(VirtualTcpSocket virtualTcpSocket, string hostname, string ipAddress, int port, int timeout, IAction0 onSuccess, IAction2 onFailure)
            {
                socket = virtualTcpSocket;
                this.hostname = hostname;
                this.ipAddress = ipAddress;
                this.port = port;
                this.timeout = timeout;
                this.onSuccess = onSuccess;
                this.onFailure = onFailure;
            }
        }

        internal class ReceiveAction : java.lang.Object, IAction0
        {
            internal VirtualTcpSocket socket;

            internal int timeout;

            /// <summary>
            /// A null packet is split into two outcomes by the closed flag: "Socket closed." with
            /// flag false, or "Receive timed out." with flag true. Only a timeout passes true.
            /// </summary>
            public virtual void invoke()
            {
                try
                {
                    VirtualPacket virtualPacket = socket.receive(timeout);
                    if (virtualPacket != null)
                    {
                        socket.raiseReceiveSuccess(socket.getOnReceiveSuccess(), virtualPacket.getPayload());
                    }
                    else if (VirtualTcpSocket.accessIsClosed(socket))
                    {
                        socket.raiseReceiveFailure(socket.getOnReceiveFailure(), new java.lang.Exception("Socket closed."), false);
                    }
                    else
                    {
                        socket.raiseReceiveFailure(socket.getOnReceiveFailure(), new java.lang.Exception("Receive timed out."), true);
                    }
                }
                catch (Exception exception2)
                {
                    java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(exception2, ByteCodeHelper.MapFlags.None);
                    if (exception == null)
                    {
                        throw;
                    }
                    // Thrown errors, such as from verifyConnected, are reported with flag false.
                    socket.raiseReceiveFailure(socket.getOnReceiveFailure(), exception, false);
                }
            }

            internal ReceiveAction(VirtualTcpSocket virtualTcpSocket, int timeout)
            {
                socket = virtualTcpSocket;
                this.timeout = timeout;
            }
        }

        /// <summary>
        /// Runs send on a dispatched thread and owns the buffer kept by sendAsync until invoke
        /// finishes.
        /// </summary>
        internal class SendAction : java.lang.Object, IAction0
        {
            internal DataBuffer buffer;

            internal int timeout = -1;

            internal VirtualTcpSocket socket;

            internal IAction0 onSuccess;

            internal IAction2 onFailure;

            /// <summary>
            /// Any false return from send, whether a refused packet or a missing DataAck, is
            /// reported as "Send failed." with flag false.
            /// </summary>
            public virtual void invoke()
            {
                try
                {
                    if (socket.send(buffer, timeout))
                    {
                        socket.raiseSendSuccess(onSuccess);
                    }
                    else
                    {
                        socket.raiseSendFailure(onFailure, new java.lang.Exception("Send failed."), false);
                    }
                }
                catch (Exception exception2)
                {
                    java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(exception2, ByteCodeHelper.MapFlags.None);
                    if (exception == null)
                    {
                        throw;
                    }
                    socket.raiseSendFailure(onFailure, exception, false);
                }
                finally
                {
                    // Runs after either callback or a rethrow, balancing the keep in sendAsync
                    // exactly once.
                    buffer.free();
                }
            }

            internal SendAction(VirtualTcpSocket virtualTcpSocket, DataBuffer buffer, IAction0 onSuccess, IAction2 onFailure)
            {
                socket = virtualTcpSocket;
                this.buffer = buffer;
                this.onSuccess = onSuccess;
                this.onFailure = onFailure;
            }
        }
    }
}
