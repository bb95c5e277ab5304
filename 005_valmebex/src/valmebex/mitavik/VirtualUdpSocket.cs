/*
 * Makes a UDP-style datagram socket whose traffic goes through a VirtualAdapter. Every bind
 * overload reduces to the three-argument bind, which lets the adapter choose or confirm the local
 * address and port and then stores them. send and receive first call verifyBound, so a socket that
 * was never bound binds itself on first use. receiveAsync hands a ReceiveAsyncAction to
 * ManagedThread.dispatch. That action runs the blocking receive and reports the outcome through
 * the raiseReceiveSuccess or raiseReceiveFailure callbacks. close releases the port in the adapter
 * and sets the closed flag, which the async path reads to tell a closed socket from a timeout.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
namespace valmebex.mitavik
{
    /// <summary>
    /// Datagram socket over a VirtualAdapter instead of the network. Every bind, send, receive and
    /// unbind goes through the adapter with ProtocolType.Udp.
    /// </summary>
    internal class VirtualUdpSocket : DatagramSocket
    {
        /// <summary>
        /// Set only by close; read by getIsClosed and by the nested receive action through
        /// accessIsClosed.
        /// </summary>
        private bool __isClosed;
        private string __localIPAddress;
        private int __localPort;
        /// <summary>
        /// Only stored and returned here; nothing in this class enforces it as a limit.
        /// </summary>
        private int _maxQueuedPackets;
        /// <summary>
        /// Passed to each VirtualPacket constructor in send, so every outgoing packet carries the
        /// delay that is current when it is sent.
        /// </summary>
        private int _sendDelay;
        private VirtualAdapter _virtualAdapter;
        [LineNumberTable(97), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual VirtualPacket receive()
        {
            // Passes -1 as the timeout and leaves its meaning to the adapter; the async path
            // treats a null result as either closed or timed out.
            return this.receive(-1);
        }
        [Modifiers(Modifiers.Synthetic | Modifiers.Static), LineNumberTable(3)]
        internal static bool accessIsClosed(VirtualUdpSocket socket)
        {
            // Lets the nested ReceiveAsyncAction read the private closed flag.
            return socket.__isClosed;
        }
        [LineNumberTable(new byte[]
		{
			159,
			137,
			66,
			107
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool bind(int port, BooleanHolder addressInUse)
        {
            int result = this.bind((string)null, port, addressInUse) ? 1 : 0;
            return result != 0;
        }
        [LineNumberTable(new byte[]
		{
			159,
			130,
			162,
			109,
			109,
			119,
			114,
			109
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public override bool bind(string ipAddress, int port, BooleanHolder addressInUse)
        {
            // The holders start with the current local address and port, so the adapter sees any
            // earlier binding and can overwrite the values as output.
            Holder localIPAddressHolder = new Holder(__localIPAddress);
            var localPortHolder = new IntegerHolder(__localPort);
            int result = (this._virtualAdapter.bind(ProtocolType.Udp, ipAddress, port, addressInUse, localIPAddressHolder, localPortHolder) ? 1 : 0);
            // The fields are updated from the holders whether or not the bind succeeded.
            __localIPAddress = (string)localIPAddressHolder.getValue();
            __localPort = localPortHolder.getValue();
            return result != 0;
        }
        [LineNumberTable(new byte[]
		{
			159,
			136,
			98,
			107
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool bind(string ipAddress, BooleanHolder addressInUse)
        {
            // Port 0 is passed as is; what the adapter does with it is up to the adapter.
            int result = this.bind(ipAddress, 0, addressInUse) ? 1 : 0;
            return result != 0;
        }
        [LineNumberTable(new byte[]
		{
			159,
			135,
			130,
			111
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool bind(BooleanHolder addressInUse)
        {
            int result = this.bind((string)null, addressInUse) ? 1 : 0;
            return result != 0;
        }
        [LineNumberTable(new byte[]
		{
			159,
			117,
			98,
			103
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual VirtualPacket receive(int timeout)
        {
            this.verifyBound();
            // Receives on this socket's local port with no address or port filter, accepting only
            // Data packets.
            return this._virtualAdapter.receive(this.getLocalPort(), null, 0, ProtocolType.Udp, timeout, VirtualPacketType.Data);
        }
        [LineNumberTable(new byte[]
		{
			159,
			104,
			98,
			110,
			99,
			104,
			105,
			104,
			100,
			182
		}), MethodImpl(MethodImplOptions.NoInlining)]
        private void verifyBound()
        {
            // A null or empty local address counts as unbound, and only the address is checked,
            // not the port.
            if (StringExtensions.isNullOrEmpty(this.getLocalIPAddress()))
            {
                int addressInUse = 0;
                var addressInUseHolder = new BooleanHolder(addressInUse != 0);
                // Binds through bind(BooleanHolder), which ends up calling the adapter with a null
                // address and port 0.
                int result = (this.bind(addressInUseHolder) ? 1 : 0);
                addressInUse = (addressInUseHolder.getValue() ? 1 : 0);
                if (result == 0)
                {
                    // A failed implicit bind becomes a RuntimeException wrapping this message, so
                    // send and receive throw instead of going on unbound.
                    Exception ex = new Exception("No ports available.");
                    throw new RuntimeException(ex);
                }
            }
        }
        [LineNumberTable(85)]
        public override int getLocalPort()
        {
            return this.__localPort;
        }
        [LineNumberTable(93)]
        public virtual int getSendDelay()
        {
            return this._sendDelay;
        }
        [LineNumberTable(81)]
        public override string getLocalIPAddress()
        {
            return this.__localIPAddress;
        }
        [LineNumberTable(new byte[]
		{
			159,
			139,
			66,
			99,
			104,
			106,
			104
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool bind(int port)
        {
            int addressInUse = 0;
            var addressInUseHolder = new BooleanHolder(addressInUse != 0);
            // The address-in-use result is read back but not returned; callers who need it use
            // bind(int, BooleanHolder).
            int result = (this.bind(port, addressInUseHolder) ? 1 : 0);
            addressInUse = (addressInUseHolder.getValue() ? 1 : 0);
            return result != 0;
        }
        [LineNumberTable(new byte[]
		{
			159,
			134,
			162,
			99,
			104,
			105,
			104
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool bind()
        {
            int addressInUse = 0;
            var addressInUseHolder = new BooleanHolder(addressInUse != 0);
            int result = (this.bind(addressInUseHolder) ? 1 : 0);
            addressInUse = (addressInUseHolder.getValue() ? 1 : 0);
            return result != 0;
        }
        [LineNumberTable(new byte[]
		{
			159,
			132,
			162,
			99,
			104,
			106,
			104
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool bind(string ipAddress)
        {
            int addressInUse = 0;
            var addressInUseHolder = new BooleanHolder(addressInUse != 0);
            int result = (this.bind(ipAddress, addressInUseHolder) ? 1 : 0);
            addressInUse = (addressInUseHolder.getValue() ? 1 : 0);
            return result != 0;
        }
        [LineNumberTable(new byte[]
		{
			159,
			127,
			66,
			99,
			104,
			107,
			104
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool bind(string ipAddress, int port)
        {
            int addressInUse = 0;
            var addressInUseHolder = new BooleanHolder(addressInUse != 0);
            int result = (this.bind(ipAddress, port, addressInUseHolder) ? 1 : 0);
            addressInUse = (addressInUseHolder.getValue() ? 1 : 0);
            return result != 0;
        }
        [LineNumberTable(new byte[]
		{
			159,
			125,
			66,
			120,
			104
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public override void close()
        {
            // Unbinds by port only, then marks the socket closed; a pending receive that then
            // returns null is reported as "Socket closed." by the async action.
            this._virtualAdapter.unbind(ProtocolType.Udp, this.__localPort);
            this.__isClosed = true;
        }
        [LineNumberTable(73)]
        public override bool getIPv6()
        {
            // Virtual sockets always report IPv4.
            return false;
        }
        [LineNumberTable(77)]
        public override bool getIsClosed()
        {
            return this.__isClosed;
        }
        [LineNumberTable(89)]
        public override int getMaxQueuedPackets()
        {
            return this._maxQueuedPackets;
        }
        [LineNumberTable(new byte[]
		{
			159,
			116,
			130,
			240,
			83
		}), MethodImpl(MethodImplOptions.NoInlining), Signature("(Lfm/mitavik/IAction3<Lfm/mitavik/DataBuffer;Ljava/lang/String;Ljava/lang/Integer;>;Lfm/mitavik/IAction1<Ljava/lang/Exception;>;)V")]
        public override void receiveAsync(IAction3 onSuccess, IAction1 onFailure)
        {
            // Returns immediately; the receive and both callbacks run inside the dispatched
            // action.
            ManagedThread.dispatch(new VirtualUdpSocket.ReceiveAsyncAction(this, onFailure, onSuccess));
        }
        [LineNumberTable(new byte[]
		{
			159,
			110,
			66,
			103,
			109,
			108,
			109,
			109,
			104,
			104,
			109,
			110
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public override int send(DataBuffer buffer, string ipAddress, int port)
        {
            // May bind implicitly, so the source address and port set below are filled in before
            // the packet is built.
            this.verifyBound();
            VirtualPacket virtualPacket = new VirtualPacket(this.getSendDelay());
            virtualPacket.setProtocolType(ProtocolType.Udp);
            virtualPacket.setSourceIPAddress(this.getLocalIPAddress());
            virtualPacket.setSourcePort(this.getLocalPort());
            virtualPacket.setDestinationIPAddress(ipAddress);
            virtualPacket.setDestinationPort(port);
            // The packet gets the result of buffer.copy() rather than the caller's buffer object.
            virtualPacket.setPayload(buffer.copy());
            this._virtualAdapter.send(virtualPacket);
            // Reports the whole buffer length as sent; the adapter's send gives no count back
            // here.
            return buffer.getLength();
        }
        [LineNumberTable(new byte[]
		{
			159,
			107,
			98,
			104
		})]
        public override void setMaxQueuedPackets(int value)
        {
            this._maxQueuedPackets = value;
        }
        [LineNumberTable(new byte[]
		{
			159,
			106,
			98,
			104
		})]
        public virtual void setSendDelay(int value)
        {
            this._sendDelay = value;
        }
        [LineNumberTable(149), MethodImpl(MethodImplOptions.NoInlining)]
        public override string toString()
        {
            // Formats as address, colon, port; for example, a socket bound to port 5000 yields its
            // address followed by ":5000".
            return StringExtensions.format("{0}:{1}", this.getLocalIPAddress(), IntegerExtensions.toString(Integer.valueOf(this.getLocalPort())));
        }
        [LineNumberTable(new byte[]
		{
			159,
			101,
			98,
			105,
			104
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public VirtualUdpSocket(VirtualAdapter adapter)
        {
            // Only the adapter is stored; the socket stays unbound until a bind call or its first
            // send or receive.
            this._virtualAdapter = adapter;
        }
        /// <summary>
        /// Runs one blocking receive on the dispatched thread and turns the result into exactly the
        /// success or the failure callback path.
        /// </summary>
        [EnclosingMethod(null, "receiveAsync", "(Lfm.mitavik.IAction3;Lfm.mitavik.IAction1;)V"), SpecialName]
        internal class ReceiveAsyncAction : Object, IAction0
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal IAction1 onFailure;
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal IAction3 onSuccess;
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal VirtualUdpSocket socket;
            /// <summary>
            /// The parameter order is socket, failure, success, which is the reverse of the
            /// callback order in receiveAsync.
            /// </summary>
            [LineNumberTable(106), MethodImpl(MethodImplOptions.NoInlining)]
            internal ReceiveAsyncAction(VirtualUdpSocket paramOuterUdpSocket, IAction1 paramIAction1, IAction3 paramIAction2)
            {
                this.socket = paramOuterUdpSocket;
                this.onFailure = paramIAction1;
                this.onSuccess = paramIAction2;
            }
            [LineNumberTable(new byte[]
			{
				159,
				115,
				98,
				109,
				100,
				110,
				158,
				190,
				255,
				28,
				69,
				3,
				98,
				147
			}), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke()
            {
                Exception ex;
                try
                {
                    // Uses the parameterless receive, so this waits with the -1 timeout.
                    VirtualPacket virtualPacket = this.socket.receive();
                    if (virtualPacket == null)
                    {
                        // A null packet after close is reported as closed; otherwise the same null
                        // is taken as a timeout.
                        if (VirtualUdpSocket.accessIsClosed(this.socket))
                        {
                            this.socket.raiseReceiveFailure(this.onFailure, new Exception("Socket closed."));
                        }
                        else
                        {
                            this.socket.raiseReceiveFailure(this.onFailure, new Exception("Receive timed out."));
                        }
                    }
                    else
                    {
                        // Passes the payload together with the sender's address and port so the
                        // handler can reply.
                        this.socket.raiseReceiveSuccess(this.onSuccess, virtualPacket.getPayload(), virtualPacket.getSourceIPAddress(), virtualPacket.getSourcePort());
                    }
                }
                catch (System.Exception ex2) when ((ex = ByteCodeHelper.MapException<Exception>(ex2, ByteCodeHelper.MapFlags.None)) != null)
                {
                    // Any exception mapped from the try block goes to onFailure, including one
                    // thrown from inside raiseReceiveSuccess.
                    this.socket.raiseReceiveFailure(this.onFailure, ex);
                }
            }
        }
    }
}
