/*
 * Runs a TURN relay over its STUN base server. process and processBuffer split incoming bytes into
 * ChannelData frames and STUN messages, then send Allocate, Refresh, CreatePermission, ChannelBind
 * and Send messages to their handlers; peer traffic comes back through allocation callbacks to
 * onPacketDataReceived. Allocations sit in two maps, one by client address and one by relayed
 * port, kept in step under _allocationsLock. Reserved next-port sockets sit in a third map under
 * _reservationsLock until they are redeemed or time out. Each request must pass a rotating nonce,
 * callback authentication and an owner check. stop tears down what a successful start set up.
 */
#pragma warning disable 108
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 439
#pragma warning disable 1522
#pragma warning disable 1570
#pragma warning disable 1572
#pragma warning disable 1573
#pragma warning disable 1574
#pragma warning disable 1587
#pragma warning disable 1589
#pragma warning disable 1591
#pragma warning disable 1592
namespace valmebex.mitavik {
    using System;
    
    
    /// <summary>
    /// Adds relaying to StunServer. An instance is built with an authentication callback, set up
    /// through the setters, then started. After that its handlers are reached from process and
    /// processBuffer, from the callbacks each allocation holds, and from the nonce and reservation
    /// timers.
    /// </summary>
    public class TurnServer : StunServer {
        
        /// <summary>
        /// Highest relayed UDP port handed out. tryAllocateUdpSocket wraps back to the minimum once
        /// its counter passes this value. The constructor sets it to 65535, while
        /// setAllocationPortMax accepts only 1 through 65534.
        /// </summary>
        private int __allocationPortMax;
        
        /// <summary>
        /// Lowest relayed UDP port, 49152 from the constructor. It is the first port tried while
        /// _nextUdpPort is still zero and the port the counter wraps back to. start throws if this
        /// is greater than the maximum.
        /// </summary>
        private int __allocationPortMin;
        
        /// <summary>
        /// Lifetime given to a new allocation when the request has no LIFETIME or when
        /// _forceDefaultAllocateLifetime is set. It starts at 600, and setDefaultAllocateLifetime
        /// clamps it between 600 and the maximum in force at that moment.
        /// </summary>
        private long __defaultAllocateLifetime;
        
        /// <summary>
        /// Refresh lifetime used when a refresh request has no LIFETIME or when
        /// _forceDefaultRefreshLifetime is set. The refresh debug log reports it in seconds. It
        /// starts at 600, and setDefaultRefreshLifetime clamps it.
        /// </summary>
        private long __defaultRefreshLifetime;
        
        /// <summary>
        /// Upper bound for requested allocate lifetimes, 3600 from the constructor.
        /// setMaxAllocateLifetime never lets it fall below the fixed floor of 600.
        /// </summary>
        private long __maxAllocateLifetime;
        
        /// <summary>
        /// Upper bound for requested refresh lifetimes, 3600 from the constructor. Its setter never
        /// lets it fall below 600.
        /// </summary>
        private long __maxRefreshLifetime;
        
        /// <summary>
        /// Allocations keyed by the client's TransportAddress.toString(). Each entry has a twin in
        /// _allocationsByLocalPort. processAllocateRequest writes both and removeAllocation deletes
        /// both, and both do so under _allocationsLock, so a change to one map without the other
        /// breaks peer lookups.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Lfm/mitavik/TurnAllocation;>;")]
        private global::java.util.HashMap _allocationsByClientAddress;
        
        /// <summary>
        /// The same allocations keyed by their relayed local port. tryGetAllocationByServerAddress
        /// uses it to tell whether a peer address is another allocation on this server. The key
        /// holds only the port, so the IP is compared after the lookup.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/Integer;Lfm/mitavik/TurnAllocation;>;")]
        private global::java.util.HashMap _allocationsByLocalPort;
        
        /// <summary>
        /// Guards both allocation maps. Some methods take it again while it is already held, such
        /// as tryGetAllocationByClientAddress and removeAllocation. C# locks are reentrant, so this
        /// nesting does not block. processAllocateRequest takes _reservationsLock while it holds
        /// this lock.
        /// </summary>
        private object _allocationsLock;
        
        /// <summary>
        /// Maps a TurnAuthArgs of username, realm and operation to a TurnAuthResult, which holds
        /// either a password or ready long-term key bytes. When this is null, tryAuthenticate fails
        /// every request that carries credentials.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Lfm/mitavik/IFunction1<Lfm/mitavik/TurnAuthArgs;Lfm/mitavik/TurnAuthResult;>;" +
            "")]
        private global::valmebex.mitavik.IFunction1 _authCallback;
        
        /// <summary>
        /// When true, sendDataToPeer always sends over the sending allocation's socket, even when
        /// the peer address is another allocation on this server.
        /// </summary>
        private bool _disableBypass;
        
        /// <summary>
        /// When true, a requested allocate lifetime is ignored and __defaultAllocateLifetime is
        /// used.
        /// </summary>
        private bool _forceDefaultAllocateLifetime;
        
        /// <summary>
        /// When true, a requested refresh lifetime is ignored and __defaultRefreshLifetime is used.
        /// A LIFETIME of zero still deletes the allocation, because the zero test does not read
        /// this flag.
        /// </summary>
        private bool _forceDefaultRefreshLifetime;
        
        /// <summary>
        /// Next candidate relayed port. Zero means no port has been picked yet, and
        /// tryAllocateUdpSocket replaces it with the minimum. It moves up by one on every attempt,
        /// whether or not the bind then succeeds.
        /// </summary>
        private int _nextUdpPort;
        
        /// <summary>
        /// Static, so port selection is serialized across all TurnServer instances, although each
        /// instance keeps its own counter.
        /// </summary>
        private static object _nextUdpPortLock;
        
        /// <summary>
        /// Current nonce: the Base64 text of fresh GUID bytes. processNonce replaces it at start
        /// and again on each timer run. It stays null until start.
        /// </summary>
        private string _nonce;
        
        /// <summary>
        /// Timer that starts the next nonce rotation. processNonce replaces it on every run, and
        /// stop stops the one stored last.
        /// </summary>
        private global::valmebex.mitavik.TimeoutTimer _nonceTimer;
        
        /// <summary>
        /// Realm sent with 401 and 438 error responses. The constructor fills it with a
        /// 16-character random string, and setRealm can replace it.
        /// </summary>
        private string _realm;
        
        /// <summary>
        /// Mask for the first byte of an incoming buffer in processBuffer. The constructor sets it
        /// to 192, which keeps only the top two bits. The value left tells ChannelData (64) apart
        /// from STUN messages (0).
        /// </summary>
        private byte _requestBitmask;
        
        /// <summary>
        /// UDP sockets held for reservation tokens, keyed by the token's Base64 text. An entry
        /// leaves the map when an allocate request redeems its token or when its reservation timer
        /// fires. stop closes and clears whatever is left.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Lfm/mitavik/DatagramSocket;>;")]
        private global::java.util.HashMap _reservations;
        
        /// <summary>
        /// Guards _reservations. The expiry timer takes only this lock, while
        /// processAllocateRequest takes it inside _allocationsLock.
        /// </summary>
        private object _reservationsLock;
        
        /// <summary>
        /// When false, checkNonce accepts every request whether or not it has a nonce, and the
        /// nonce rotation info log stays quiet.
        /// </summary>
        private bool _staleNonceSecurity;
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static void ensureInitialized() {
        }
        
        /// <summary>
        /// Static forwarder that calls the private onUdpDataReceived on the given server.
        /// </summary>
        [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTableAttribute(8)]
        internal static void accessOnUdpDataReceived(global::valmebex.mitavik.TurnServer server, global::valmebex.mitavik.TurnUdpAllocation allocation, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.DataBuffer buffer) {
            server.onUdpDataReceived(allocation, remoteAddress, buffer);
            return;
        }
        
        /// <summary>
        /// Timer callback for a reservation that was never redeemed. state holds the Base64 token
        /// key that tryAllocateUdpSocketReservation stored the socket under.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 100, 66, 109, 99, 110, 104, 112, 109, 101, 
                142, 118, 135, 250, 69, 104, 145, 232, 61, 104, 
                243, 60, 163, 104, 211})]
        private void expireReservedUdpSocket(object state) {
            string udpPortKey = ((string)(((string)(state))));
            global::valmebex.mitavik.DatagramSocket reservedSocket = default(global::valmebex.mitavik.DatagramSocket);
            // The entry is removed under the lock, but the socket is closed only after the lock is
            // released, so the close does not run while allocate requests wait on
            // _reservationsLock. If an allocate request already redeemed the token, the lookup
            // misses, reservedSocket stays null, and nothing is closed or logged.
            lock (this._reservationsLock) {
                global::valmebex.mitavik.Holder holder = new global::valmebex.mitavik.Holder(null);
                bool removeReservation = global::valmebex.mitavik.HashMapExtensions.tryGetValue(this._reservations, udpPortKey, holder);
                reservedSocket = ((global::valmebex.mitavik.DatagramSocket)(holder.getValue()));
                if (removeReservation) {
                    global::valmebex.mitavik.HashMapExtensions.remove(this._reservations, udpPortKey);
                }
            }
            if ((reservedSocket != null)) {
                try {
                    reservedSocket.close();
                }
                catch (global::System.Exception caught) {
                    // Errors from close that map to java.lang.Exception are swallowed, so the
                    // warning below is still logged. Throwables that do not map are rethrown.
                    if ((global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null)) {
                        throw;
                    }
                }
                if (global::valmebex.mitavik.Log.getIsWarnEnabled()) {
                    global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("UDP socket reservation {0} has expired and been removed.", ((object)(udpPortKey))));
                }
            }
        }
        
        /// <summary>
        /// Called by NonceTimerCallback when the nonce timer fires. It ignores state and rotates
        /// the nonce, which also schedules the next rotation.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 45, 66, 105})]
        private void nonceTimerCallback(object state) {
            this.processNonce();
        }
        
        /// <summary>
        /// Reached through the allocation-expired callbacks, with the client address the allocation
        /// was created for.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 44, 66, 110, 99, 104, 116, 109, 100, 104, 
                104, 182, 112})]
        private void onAllocationExpired(global::valmebex.mitavik.TransportAddress remoteAddress) {
            // The map is read directly here, not through tryGetAllocationByClientAddress, because
            // that method would drop an expired entry by itself and report a miss. If no entry is
            // found, the allocation was already removed and nothing is done.
            lock (this._allocationsLock) {
                global::valmebex.mitavik.TurnAllocation allocation = null;
                global::valmebex.mitavik.Holder holder = new global::valmebex.mitavik.Holder(null);
                bool removeAllocation = global::valmebex.mitavik.HashMapExtensions.tryGetValue(this._allocationsByClientAddress, remoteAddress.toString(), holder);
                allocation = ((global::valmebex.mitavik.TurnAllocation)(holder.getValue()));
                if (removeAllocation) {
                    this.removeAllocation(allocation);
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Socket allocation for {0} has expired and been removed.", ((object)(remoteAddress.toString()))));
                    }
                }
            }
        }
        
        /// <summary>
        /// Entry point for packets that arrive from a peer on an allocation's relayed socket,
        /// reached through the data-received callbacks. It hands them to onPacketDataReceived.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 30, 162, 108})]
        private void onUdpDataReceived(global::valmebex.mitavik.TurnUdpAllocation allocation, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.DataBuffer buffer) {
            this.onPacketDataReceived(allocation, remoteAddress, buffer);
        }
        
        /// <summary>
        /// Makes one attempt to bind a relayed UDP socket and, when EVEN-PORT asks for it, a
        /// reserved socket on the next port. It returns false, with the reservation holder set to
        /// null, when either bind fails. allocateUdpSocket calls it again until it succeeds.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/ServerAddress;Lfm/mitavik/stun/turn/EvenPortAttribute;Lfm/mitavik/" +
            "TransportAddress;Lfm/mitavik/Holder<Lfm/mitavik/DatagramSocket;>;Lfm/mitavik/Hold" +
            "er<Lfm/mitavik/DataBuffer;>;)Z")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 95, 66, 99, 109, 105, 141, 119, 143, 111, 
                141, 104, 111, 112, 127, 1, 106, 105, 131, 104, 
                159, 2, 108, 105, 131, 123})]
        private bool tryAllocateUdpSocket(global::valmebex.mitavik.ServerAddress localAddress, global::valmebex.mitavik.stun.turn.EvenPortAttribute evenPort, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.Holder socket, global::valmebex.mitavik.Holder reservation) {
            int udpPort = 0;
            // Only port selection runs under the static lock. Socket creation below runs outside
            // it, so two requests can bind at once on different ports.
            lock (global::valmebex.mitavik.TurnServer._nextUdpPortLock) {
                if ((this._nextUdpPort == 0)) {
                    this._nextUdpPort = this.getAllocationPortMin();
                }
                // When EVEN-PORT is present, an odd counter is moved up by one. Example: counter
                // 49153 becomes 49154, which is used, and the counter is left at 49155.
                if ((evenPort != null)) {
                    if (((int)(this._nextUdpPort) % 2 != 0)) {
                        this._nextUdpPort = (this._nextUdpPort + 1);
                    }
                }
                // The wrap test runs after the even-port bump. With max 65535, a counter of 65535
                // under EVEN-PORT becomes 65536 and is reset to the minimum, 49152 by default.
                if ((this._nextUdpPort > this.getAllocationPortMax())) {
                    this._nextUdpPort = this.getAllocationPortMin();
                }
                // The chosen port is copied out before the counter moves on, so the code outside
                // the lock uses a port no other attempt picked in the same pass through the range.
                udpPort = this._nextUdpPort;
                this._nextUdpPort = (this._nextUdpPort + 1);
            }
            // Binds on the chosen port, using the listening address's IP and public IP.
            this.createUdpSocket(new global::valmebex.mitavik.ServerAddress(localAddress.getIPAddress(), udpPort, localAddress.getPublicIPAddress()), socket);
            // A failed bind, which createUdpSocket has already logged, ends this attempt. The
            // counter has already moved on, so the retry tries the next port.
            if ((socket.getValue() == null)) {
                reservation.setValue(null);
                return false;
            }
            if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("UDP socket allocated on port {0} for {1}.", ((object)(global::valmebex.mitavik.IntegerExtensions.toString(global::java.lang.Integer.valueOf(udpPort)))), ((object)(remoteAddress.toString()))));
            }
            // No reservation is made when EVEN-PORT is absent or its reserve-next-higher flag is
            // clear.
            if (((evenPort == null) 
                        || !evenPort.getReserveNextHigher())) {
                reservation.setValue(null);
                return true;
            }
            // Reserves udpPort + 1; for example, an allocation on 49154 reserves 49155. The result
            // of that reservation is the result of this attempt.
            return this.tryAllocateUdpSocketReservation(localAddress, remoteAddress, (udpPort + 1), ((global::valmebex.mitavik.DatagramSocket)(socket.getValue())), reservation);
        }
        
        /// <summary>
        /// Checks long-term credentials. missingCredentials reports whether username, realm or
        /// message integrity was absent. longTermKeyBytes receives the key derived for this user,
        /// which process later uses to sign the response.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/stun/Message;Lfm/mitavik/TurnAuthOperation;Lfm/mitavik/BooleanHold" +
            "er;Lfm/mitavik/Holder<[B>;)Z")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 79, 98, 104, 104, 104, 106, 104, 105, 131, 
                104, 104, 103, 117, 112, 101, 105, 131, 106, 159, 
                3, 143, 150, 105})]
        internal virtual bool tryAuthenticate(global::valmebex.mitavik.stun.Message request, global::valmebex.mitavik.TurnAuthOperation operation, global::valmebex.mitavik.BooleanHolder missingCredentials, global::valmebex.mitavik.Holder longTermKeyBytes) {
            global::valmebex.mitavik.stun.UsernameAttribute requestUsername = request.getUsername();
            global::valmebex.mitavik.stun.RealmAttribute requestRealm = request.getRealm();
            global::valmebex.mitavik.stun.MessageIntegrityAttribute requestMessageIntegrity = request.getMessageIntegrity();
            // All three attributes are required. If any is absent, missingCredentials is set, and
            // authenticate uses it to skip its failure warning.
            if (((requestUsername == null) 
                        || ((requestRealm == null) 
                        || (requestMessageIntegrity == null)))) {
                missingCredentials.setValue(true);
                longTermKeyBytes.setValue(null);
                return false;
            }
            // Cleared before the callback runs, so every path below reports the credentials as
            // present.
            missingCredentials.setValue(false);
            global::valmebex.mitavik.TurnAuthArgs authArgs;
            global::valmebex.mitavik.TurnAuthResult result;
            // Read once into a local so the null check and the call use the same reference.
            global::valmebex.mitavik.IFunction1 authCallback = this._authCallback;
            if ((authCallback != null)) {
                authArgs = new global::valmebex.mitavik.TurnAuthArgs(requestUsername.getValue(), requestRealm.getValue(), operation);
                // The callback gets the username, the realm and the operation, so it can treat
                // Allocate, Refresh, CreatePermission and ChannelBind differently.
                result = ((global::valmebex.mitavik.TurnAuthResult)(authCallback.invoke(authArgs)));
                // A null result means the callback does not accept this user. No key is returned.
                if ((result == null)) {
                    longTermKeyBytes.setValue(null);
                    return false;
                }
                // A password takes priority and the key is built from username, realm and
                // password. The callback's ready key bytes are used only when the password is
                // null.
                if ((result.getPassword() != null)) {
                    longTermKeyBytes.setValue(global::valmebex.mitavik.stun.Utility.createLongTermKey(requestUsername.getValue(), requestRealm.getValue(), result.getPassword()));
                }
                else {
                    longTermKeyBytes.setValue(result.getLongTermKeyBytes());
                }
                // The result depends only on whether the request's MESSAGE-INTEGRITY verifies
                // under the key just set.
                return requestMessageIntegrity.isValid(((byte[])(longTermKeyBytes.getValue())));
            }
            // With no callback there is no way to get a key, so authentication fails.
            longTermKeyBytes.setValue(null);
            return false;
        }
        
        /// <summary>
        /// Maps an operation to the name used in log messages.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 55, 98, 99, 137, 135, 137, 135, 137, 167})]
        private string getOperationName(global::valmebex.mitavik.TurnAuthOperation operation) {
            if (global::valmebex.mitavik.Global.equals(operation, global::valmebex.mitavik.TurnAuthOperation.Allocate)) {
                return "Allocate";
            }
            if (global::valmebex.mitavik.Global.equals(operation, global::valmebex.mitavik.TurnAuthOperation.CreatePermission)) {
                return "Create-Permission";
            }
            if (global::valmebex.mitavik.Global.equals(operation, global::valmebex.mitavik.TurnAuthOperation.Refresh)) {
                return "Refresh";
            }
            // Any operation not listed above maps to Unknown; ChannelBind is one of them.
            return "Unknown";
        }
        
        /// <summary>
        /// Set by setStaleNonceSecurity. The lower-level checkNonce reads it first.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(384)]
        public virtual bool getStaleNonceSecurity() {
            return this._staleNonceSecurity;
        }
        
        [IKVM.Attributes.LineNumberTableAttribute(345)]
        public virtual string getNonce() {
            return this._nonce;
        }
        
        /// <summary>
        /// Lower-level nonce test. With stale-nonce security off it always passes. Otherwise the
        /// request must carry a nonce equal to the current one, and missingNonce tells an absent
        /// nonce apart from a wrong one.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 126, 130, 105, 104, 131, 104, 100, 104, 131, 
                104})]
        internal virtual bool checkNonce(global::valmebex.mitavik.stun.Message request, global::valmebex.mitavik.BooleanHolder missingNonce) {
            if ((this.getStaleNonceSecurity() == false)) {
                missingNonce.setValue(false);
                return true;
            }
            global::valmebex.mitavik.stun.NonceAttribute nonce = request.getNonce();
            // An absent NONCE is reported separately, so the caller can answer with an
            // unauthorized error instead of a stale-nonce error.
            if ((nonce == null)) {
                missingNonce.setValue(true);
                return false;
            }
            missingNonce.setValue(false);
            // Only the current nonce matches. Once processNonce rotates it, requests that still
            // carry the old value fail as stale until the client takes the new nonce from the
            // stale-nonce error reply.
            return global::valmebex.mitavik.Global.equals(nonce.getValue(), this.getNonce());
        }
        
        [IKVM.Attributes.LineNumberTableAttribute(372)]
        public virtual string getRealm() {
            return this._realm;
        }
        
        /// <summary>
        /// Rotates the nonce and schedules the next rotation. start calls it once, and after that
        /// each timer run calls it again through nonceTimerCallback.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 181, 162, 109, 112, 150, 243, 73, 223, 9, 
                3, 98, 140})]
        private void processNonce() {
            this.setNonce(this.generateNonce());
            // Logged only when stale-nonce security is on, since the nonce is not checked
            // otherwise.
            if ((global::valmebex.mitavik.Log.getIsInfoEnabled() && this.getStaleNonceSecurity())) {
                global::valmebex.mitavik.Log.info(global::valmebex.StringExtensions.format("Nonce updated. ({0})", ((object)(this.getNonce()))));
            }
            // A new TimeoutTimer is made for each rotation. The field always refers to the latest
            // one, which is the one stop stops.
            this._nonceTimer = new global::valmebex.mitavik.TimeoutTimer(new global::valmebex.mitavik.TurnServer.NonceTimerCallback(this), null);
            try {
                // The timer is given 3600000 as its timeout.
                this._nonceTimer.start(3600000);
            }
            catch (global::System.Exception caught) {
                // If the timer cannot start, the failure is logged, not thrown. The current nonce
                // stays valid, but no further rotation is scheduled.
                global::java.lang.Exception e = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if ((e == null)) {
                    throw;
                }
                global::valmebex.mitavik.Log.error("Could not start nonce timer.", e);
            }
        }
        
        /// <summary>
        /// Removes an allocation from both maps and closes it. Both keys are read from the
        /// allocation itself, so it must be the object stored under those keys.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 154, 162, 110, 120, 152, 187, 49, 130, 118})]
        private void removeAllocation(global::valmebex.mitavik.TurnAllocation allocation) {
            // Taken even when the caller already holds it, so this method can also be called on
            // its own.
            lock (this._allocationsLock) {
                global::valmebex.mitavik.HashMapExtensions.remove(this._allocationsByClientAddress, allocation.getClientAddress().toString());
                global::valmebex.mitavik.HashMapExtensions.remove(this._allocationsByLocalPort, global::java.lang.Integer.valueOf(allocation.getLocalPort()));
                // Close errors that map to java.lang.Exception are swallowed. The map entries are
                // already gone even when close throws.
                try {
                    allocation.close();
                }
                catch (global::System.Exception caught) {
                    if ((global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null)) {
                        throw;
                    }
                }
            }
        }
        
        /// <summary>
        /// Delivers data that arrived from remoteAddress, a peer, to the allocation's client. A
        /// peer with a channel binding gets a ChannelData frame; otherwise a peer whose IP has a
        /// permission gets a Data indication. Data from any other peer is dropped without a log.
        /// The data goes out on whichever server socket the allocation was made with.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 41, 162, 104, 104, 105, 103, 106, 100, 111, 
                102, 168, 111, 107, 112, 106, 100, 159, 3, 100, 
                177, 105, 102, 114, 104, 127, 6, 110, 106, 111, 
                107, 100, 159, 3, 100, 177, 169})]
        private void onPacketDataReceived(global::valmebex.mitavik.TurnUdpAllocation allocation, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.DataBuffer buffer) {
            global::valmebex.mitavik.DatagramSocket udpServerSocket = allocation.getUdpServerSocket();
            global::valmebex.mitavik.StreamSocket tcpServerSocket = allocation.getTcpServerSocket();
            // hasChannelBindingAddress returns the bound channel number; zero means there is no
            // binding.
            int channelNumber = allocation.hasChannelBindingAddress(remoteAddress);
            if ((channelNumber != 0)) {
                // A frame is a four-byte header, holding the channel number and then the payload
                // length at 16 bits each, followed by the payload.
                int channelDataLength = (4 + buffer.getLength());
                // Over TCP the frame is padded up to a multiple of four. Example: a 13-byte
                // payload gives 17, 17 % 4 is 1, so 3 bytes are added for a total of 20. The
                // length field at offset 2 still says 13.
                if ((tcpServerSocket != null)) {
                    int paddingLeft = ((int)(channelDataLength) % 4);
                    if ((paddingLeft > 0)) {
                        channelDataLength = (channelDataLength + (4 - paddingLeft));
                    }
                }
                // A pooled buffer of the padded size is used, and it is returned to the pool after
                // the send.
                global::valmebex.mitavik.DataBuffer channelData = global::valmebex.mitavik.DataBufferPool.getInstance().take(channelDataLength, false);
                channelData.write16(channelNumber, 0);
                channelData.write16(buffer.getLength(), 2);
                channelData.write(buffer, 4);
                // UDP is used when both sockets are set, and the frame goes to the client's
                // address. For TCP, sendAsync gets the base server's stream send timeout and no
                // callbacks.
                if ((udpServerSocket != null)) {
                    udpServerSocket.send(channelData, allocation.getClientAddress().getIPAddress(), allocation.getClientAddress().getPort());
                }
                else {
                    if ((tcpServerSocket != null)) {
                        tcpServerSocket.sendAsync(channelData, this.getStreamSendTimeout(), null, null);
                    }
                }
                channelData.free();
            }
            else {
                // Permissions are checked by IP only, so any port on a permitted host is relayed.
                if (allocation.hasPermission(remoteAddress.getIPAddress())) {
                    global::valmebex.mitavik.stun.turn.DataIndication indication = new global::valmebex.mitavik.stun.turn.DataIndication();
                    // The indication's transaction id is passed to the XOR-peer-address attribute,
                    // which uses it in its encoding.
                    indication.setXorPeerAddress(new global::valmebex.mitavik.stun.turn.XorPeerAddressAttribute(remoteAddress.getIPAddress(), remoteAddress.getPort(), indication.getTransactionId()));
                    indication.setData(new global::valmebex.mitavik.stun.turn.DataAttribute(buffer));
                    int dataIndicationLength = indication.getLength();
                    // The buffer is sized from the indication's computed length before writeTo
                    // fills it from offset 0.
                    global::valmebex.mitavik.DataBuffer dataIndicationBytes = global::valmebex.mitavik.DataBufferPool.getInstance().take(dataIndicationLength);
                    indication.writeTo(dataIndicationBytes, 0);
                    if ((udpServerSocket != null)) {
                        udpServerSocket.send(dataIndicationBytes, allocation.getClientAddress().getIPAddress(), allocation.getClientAddress().getPort());
                    }
                    else {
                        if ((tcpServerSocket != null)) {
                            tcpServerSocket.sendAsync(dataIndicationBytes, this.getStreamSendTimeout(), null, null);
                        }
                    }
                    // Freed after the send call on either path. When neither socket is set, the
                    // buffer is built and freed without being sent.
                    dataIndicationBytes.free();
                }
            }
        }
        
        /// <summary>
        /// Handles a Send indication by relaying its DATA to its XOR-PEER-ADDRESS through the
        /// sender's allocation. It returns the allocation used, or null when an attribute is
        /// missing or no live allocation exists. Indications get no reply either way.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 160, 162, 99, 104, 104, 109, 110, 105, 108, 
                110, 101, 131, 112, 100, 127, 7, 131, 104, 182})]
        internal virtual global::valmebex.mitavik.TurnAllocation processSendIndication(global::valmebex.mitavik.stun.turn.SendIndication indication, global::valmebex.mitavik.TransportAddress remoteAddress) {
            global::valmebex.mitavik.TurnAllocation allocation = null;
            global::valmebex.mitavik.stun.turn.XorPeerAddressAttribute xorPeerAddress = indication.getXorPeerAddress();
            global::valmebex.mitavik.stun.turn.DataAttribute data = indication.getData();
            // An indication that lacks either attribute is ignored without a log.
            if (((xorPeerAddress != null) 
                        && (data != null))) {
                // Only the lookup runs under the lock. The send happens after the lock is
                // released.
                lock (this._allocationsLock) {
                    global::valmebex.mitavik.Holder allocationHolder = new global::valmebex.mitavik.Holder(null);
                    bool getAllocation = this.tryGetAllocationByClientAddress(remoteAddress, allocationHolder);
                    allocation = ((global::valmebex.mitavik.TurnAllocation)(allocationHolder.getValue()));
                    if ((getAllocation == false)) {
                        allocation = null;
                    }
                }
                if ((allocation != null)) {
                    global::valmebex.mitavik.DataBuffer peerDataBuffer = data.getData();
                    // channel=false only picks the wording of the failure warning in
                    // sendDataToPeer. No nonce or credential check is made for indications.
                    this.sendDataToPeer(peerDataBuffer, new global::valmebex.mitavik.TransportAddress(xorPeerAddress.getIPAddress(), xorPeerAddress.getPort()), allocation, remoteAddress, false);
                    return allocation;
                }
                if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Could not send data for {0} - no allocation.", ((object)(remoteAddress.toString()))));
                }
            }
            // Null here means the indication was missing an attribute. The no-allocation case also
            // ends here with null.
            return allocation;
        }
        
        /// <summary>
        /// Overload for callers that do not need the allocation back. It passes a holder that is
        /// then dropped.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/stun/turn/AllocateRequest;Lfm/mitavik/ProtocolType;Lfm/mitavik/Dat" +
            "agramSocket;Lfm/mitavik/StreamSocket;Lfm/mitavik/ServerAddress;Lfm/mitavik/Trans" +
            "portAddress;Lfm/mitavik/Holder<[B>;)Lfm/mitavik/stun/Message;")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 230, 98, 99, 104, 116, 109})]
        private global::valmebex.mitavik.stun.Message processAllocateRequest(global::valmebex.mitavik.stun.turn.AllocateRequest request, global::valmebex.mitavik.ProtocolType protocolType, global::valmebex.mitavik.DatagramSocket udpServerSocket, global::valmebex.mitavik.StreamSocket tcpServerSocket, global::valmebex.mitavik.ServerAddress localAddress, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.Holder longTermKeyBytes) {
            global::valmebex.mitavik.Holder allocationHolder = new global::valmebex.mitavik.Holder(null);
            return this.processAllocateRequest(request, protocolType, udpServerSocket, tcpServerSocket, localAddress, remoteAddress, longTermKeyBytes, allocationHolder);
        }
        
        /// <summary>
        /// Handles a Refresh request. After nonce, credential and owner checks, it deletes the
        /// allocation when the LIFETIME is zero or extends it otherwise, and replies with the
        /// lifetime now in effect. longTermKeyBytes carries the key out so process can sign the
        /// reply.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/stun/turn/RefreshRequest;Lfm/mitavik/TransportAddress;Lfm/mitavik" +
            "/Holder<[B>;)Lfm/mitavik/stun/Message;")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 175, 66, 99, 99, 104, 111, 100, 139, 112, 
                99, 100, 139, 104, 116, 100, 143, 105, 108, 111, 
                101, 115, 105, 108, 136, 157, 108, 115, 105, 104, 
                136, 144, 101, 104, 150, 137, 123, 104, 105, 108, 
                159, 2, 104, 159, 3, 139, 116, 101, 155, 143})]
        internal virtual global::valmebex.mitavik.stun.Message processRefreshRequest(global::valmebex.mitavik.stun.turn.RefreshRequest request, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.Holder longTermKeyBytes) {
            global::valmebex.mitavik.stun.Error error = null;
            // Cleared first, so a nonce failure leaves no key and the error reply is not signed.
            longTermKeyBytes.setValue(null);
            // The nonce is checked before credentials, so a missing or stale nonce is answered
            // before the auth callback is called.
            error = this.checkNonce(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, global::valmebex.mitavik.TurnAuthOperation.Refresh);
            if ((error != null)) {
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, error);
            }
            // On success the holder keeps the derived key even when a later check returns an
            // error. Those error replies are then signed too.
            error = this.authenticate(request, remoteAddress, global::valmebex.mitavik.TurnAuthOperation.Refresh, longTermKeyBytes);
            if ((error != null)) {
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, error);
            }
            global::valmebex.mitavik.stun.turn.LifetimeAttribute requestLifetime = request.getLifetime();
            // A LIFETIME of exactly 0 asks for deletion. A request with no LIFETIME refreshes with
            // the default.
            bool free = ((requestLifetime != null) 
                        && (requestLifetime.getLifetime() == 0));
            global::valmebex.mitavik.TurnAllocation allocation = null;
            // The lookup, the owner check and a deletion all happen under one lock, so the
            // allocation cannot be removed between these steps.
            lock (this._allocationsLock) {
                global::valmebex.mitavik.Holder allocationHolder = new global::valmebex.mitavik.Holder(null);
                int gettingAllocation = ((int)(this.tryGetAllocationByClientAddress(remoteAddress, allocationHolder) ? 1 : 0));
                allocation = ((global::valmebex.mitavik.TurnAllocation)(allocationHolder.getValue()));
                // For a delete, a missing allocation still gets the mismatch error but is not
                // logged, so repeated deletes do not fill the log.
                if ((gettingAllocation == 0)) {
                    string errorMessage = global::valmebex.StringExtensions.format("Could not process refresh request for {0} - allocation does not exist (mismatch).", ((object)(remoteAddress.toString())));
                    error = new global::valmebex.mitavik.stun.turn.AllocationMismatchError(errorMessage);
                    if ((free == false)) {
                        if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                            global::valmebex.mitavik.Log.debug(errorMessage);
                        }
                    }
                    return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(((global::valmebex.mitavik.stun.turn.AllocationMismatchError)(error)))));
                }
                // The requester's username and realm must match those the allocation was created
                // with. Credentials that are valid but belong to another user fail here.
                if ((this.authorize(allocation, request) == false)) {
                    string errorMessage = global::valmebex.StringExtensions.format("Could not process refresh request for {0} - authorization failed.", ((object)(remoteAddress.toString())));
                    error = new global::valmebex.mitavik.stun.turn.WrongCredentialsError(errorMessage);
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(errorMessage);
                    }
                    return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(((global::valmebex.mitavik.stun.turn.WrongCredentialsError)(error)))));
                }
                // The allocation is closed and removed from both maps before the reply is built.
                if (free) {
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Deallocating socket for {0} by request.", ((object)(remoteAddress.toString()))));
                    }
                    this.removeAllocation(allocation);
                }
            }
            // Example with min 600 and max 3600: a request for 120 gives max(600,120)=600, one for
            // 7200 gives min(3600,7200)=3600, and one for 1800 stays 1800.
            if ((free == false)) {
                long lifetime = ((long)(this.getDefaultRefreshLifetime()));
                if (((requestLifetime != null) 
                            && !this.getForceDefaultRefreshLifetime())) {
                    // The requested value is narrowed to int and then widened back to long before
                    // the clamp.
                    lifetime = global::valmebex.mitavik.MathAssistant.min(this.getMaxRefreshLifetime(), global::valmebex.mitavik.MathAssistant.max(this.getMinRefreshLifetime(), ((long)(((int)(requestLifetime.getLifetime()))))));
                }
                if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Extending allocation expiration for {0} by {1} seconds.", ((object)(remoteAddress.toString())), ((object)(global::valmebex.mitavik.LongExtensions.toString(global::java.lang.Long.valueOf(lifetime))))));
                }
                // Runs after the lock is released. allocation cannot be null here, because a
                // missing one already returned above.
                allocation.refresh(lifetime);
            }
            // The reply reports getLastLifetime, so it shows what refresh applied, or 0 after a
            // deletion.
            global::valmebex.mitavik.stun.turn.RefreshResponse refreshResponse = new global::valmebex.mitavik.stun.turn.RefreshResponse(request.getTransactionId(), true);
            if ((free == false)) {
                refreshResponse.setLifetime(new global::valmebex.mitavik.stun.turn.LifetimeAttribute(allocation.getLastLifetime()));
            }
            else {
                refreshResponse.setLifetime(new global::valmebex.mitavik.stun.turn.LifetimeAttribute(0L));
            }
            return refreshResponse;
        }
        
        /// <summary>
        /// Handles CreatePermission: it adds or renews a permission on the client's allocation for
        /// the IP of each XOR-PEER-ADDRESS in the request.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/stun/turn/CreatePermissionRequest;Lfm/mitavik/TransportAddress;Lf" +
            "m/mitavik/Holder<[B>;)Lfm/mitavik/stun/Message;")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 196, 98, 99, 99, 104, 111, 100, 139, 112, 
                99, 100, 139, 103, 126, 116, 20, 233, 69, 105, 
                104, 150, 143, 100, 143, 105, 108, 111, 101, 115, 
                105, 104, 136, 157, 108, 115, 105, 104, 136, 144, 
                127, 4, 113, 104, 191, 17, 104, 191, 15, 102, 
                123})]
        internal virtual global::valmebex.mitavik.stun.Message processCreatePermissionRequest(global::valmebex.mitavik.stun.turn.CreatePermissionRequest request, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.Holder longTermKeyBytes) {
            global::valmebex.mitavik.stun.Error error = null;
            longTermKeyBytes.setValue(null);
            error = this.checkNonce(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, global::valmebex.mitavik.TurnAuthOperation.CreatePermission);
            if ((error != null)) {
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, error);
            }
            error = this.authenticate(request, remoteAddress, global::valmebex.mitavik.TurnAuthOperation.CreatePermission, longTermKeyBytes);
            if ((error != null)) {
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, error);
            }
            // Every XOR-PEER-ADDRESS is collected, not just the first, so one request can permit
            // several peers.
            global::java.util.ArrayList peerAddresses = new global::java.util.ArrayList();
            global::valmebex.mitavik.stun.Attribute[] requestAttributes = request.getAttributes();
            int requestAttributeCount = requestAttributes.Length;
            for (int attributeIndex = 0; (attributeIndex < requestAttributeCount); attributeIndex = (attributeIndex + 1)) {
                global::valmebex.mitavik.stun.Attribute requestAttribute = requestAttributes[attributeIndex];
                // The class is compared exactly, so an attribute of a subclass of
                // XorPeerAddressAttribute would not be collected.
                if (global::valmebex.mitavik.Global.equals(global::java.lang.Object.instancehelper_getClass(requestAttribute), ikvm.@internal.ClassLiteral<global::valmebex.mitavik.stun.turn.XorPeerAddressAttribute>.Value)) {
                    peerAddresses.add(((global::valmebex.mitavik.stun.turn.XorPeerAddressAttribute)(((global::valmebex.mitavik.stun.turn.XorPeerAddressAttribute)(requestAttribute)))));
                }
            }
            // A request with no peer address is a bad request. This is checked before the
            // allocation lookup, so it is reported even when the client has no allocation.
            if ((global::valmebex.mitavik.ArrayListExtensions.getCount(peerAddresses) == 0)) {
                if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Could not process create-permission request for {0} - no peer addresses.", ((object)(remoteAddress.toString()))));
                }
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(new global::valmebex.mitavik.stun.BadRequestError())));
            }
            global::valmebex.mitavik.TurnAllocation allocation = null;
            // The allocation lookup, the owner check and every permission change run under one
            // lock.
            lock (this._allocationsLock) {
                global::valmebex.mitavik.Holder allocationHolder = new global::valmebex.mitavik.Holder(null);
                int gettingAllocation = ((int)(this.tryGetAllocationByClientAddress(remoteAddress, allocationHolder) ? 1 : 0));
                allocation = ((global::valmebex.mitavik.TurnAllocation)(allocationHolder.getValue()));
                if ((gettingAllocation == 0)) {
                    string errorMessage = global::valmebex.StringExtensions.format("Could not process create-permission request for {0} - allocation does not exist (mismatch).", ((object)(remoteAddress.toString())));
                    error = new global::valmebex.mitavik.stun.turn.AllocationMismatchError(errorMessage);
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(errorMessage);
                    }
                    return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(((global::valmebex.mitavik.stun.turn.AllocationMismatchError)(error)))));
                }
                if ((this.authorize(allocation, request) == false)) {
                    string errorMessage = global::valmebex.StringExtensions.format("Could not process create-permission request for {0} - authorization failed.", ((object)(remoteAddress.toString())));
                    error = new global::valmebex.mitavik.stun.turn.WrongCredentialsError(errorMessage);
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(errorMessage);
                    }
                    return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(((global::valmebex.mitavik.stun.turn.WrongCredentialsError)(error)))));
                }
                // Each peer is applied in the order listed. Duplicate IPs in one request do no
                // harm: the second is simply logged as extending.
                global::java.util.Iterator peerAddressIterator = peerAddresses.iterator();
                for (; peerAddressIterator.hasNext(); ) {
                    global::valmebex.mitavik.stun.turn.XorPeerAddressAttribute peerAddress = ((global::valmebex.mitavik.stun.turn.XorPeerAddressAttribute)(peerAddressIterator.next()));
                    // A true result is logged as adding a permission and false as extending one.
                    // The port appears only in the log, because permissions hold the IP alone.
                    if (allocation.addPermission(peerAddress.getIPAddress())) {
                        if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                            global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Adding {0}:{1} allocation permission for {2}.", ((object)(peerAddress.getIPAddress())), ((object)(global::valmebex.mitavik.IntegerExtensions.toString(global::java.lang.Integer.valueOf(peerAddress.getPort())))), ((object)(remoteAddress.toString()))));
                        }
                    }
                    else {
                        if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                            global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Extending {0}:{1} allocation permission for {2}.", ((object)(peerAddress.getIPAddress())), ((object)(global::valmebex.mitavik.IntegerExtensions.toString(global::java.lang.Integer.valueOf(peerAddress.getPort())))), ((object)(remoteAddress.toString()))));
                        }
                    }
                }
            }
            return new global::valmebex.mitavik.stun.turn.CreatePermissionResponse(request.getTransactionId(), true);
        }
        
        /// <summary>
        /// Handles ChannelBind by binding a channel number to a peer address on the client's
        /// allocation. The checks run in order: nonce, credentials, peer attribute, channel-number
        /// attribute, number range, allocation, owner, and then whatever addChannelBinding reports.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/stun/turn/ChannelBindRequest;Lfm/mitavik/TransportAddress;Lfm/icel" +
            "ink/Holder<[B>;)Lfm/mitavik/stun/Message;")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 218, 98, 99, 104, 111, 100, 139, 112, 99, 
                100, 139, 104, 100, 104, 150, 143, 104, 100, 104, 
                150, 143, 123, 104, 150, 143, 100, 143, 105, 108, 
                111, 101, 115, 105, 104, 136, 157, 108, 115, 105, 
                104, 136, 157, 127, 7, 100, 149, 127, 2})]
        internal virtual global::valmebex.mitavik.stun.Message processChannelBindRequest(global::valmebex.mitavik.stun.turn.ChannelBindRequest request, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.Holder longTermKeyBytes) {
            global::valmebex.mitavik.stun.Error error = null;
            longTermKeyBytes.setValue(null);
            error = this.checkNonce(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, global::valmebex.mitavik.TurnAuthOperation.ChannelBind);
            if ((error != null)) {
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, error);
            }
            error = this.authenticate(request, remoteAddress, global::valmebex.mitavik.TurnAuthOperation.ChannelBind, longTermKeyBytes);
            if ((error != null)) {
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, error);
            }
            // Only the single peer address the request carries is used here, unlike
            // CreatePermission.
            global::valmebex.mitavik.stun.turn.XorPeerAddressAttribute peerAddress = request.getXorPeerAddress();
            if ((peerAddress == null)) {
                if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Could not process channel-bind request for {0} - no peer addresses.", ((object)(remoteAddress.toString()))));
                }
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(new global::valmebex.mitavik.stun.BadRequestError())));
            }
            global::valmebex.mitavik.stun.turn.ChannelNumberAttribute channelNumber = request.getChannelNumber();
            if ((channelNumber == null)) {
                if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Could not process channel-bind request for {0} - no channel number.", ((object)(remoteAddress.toString()))));
                }
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(new global::valmebex.mitavik.stun.BadRequestError())));
            }
            // Accepted numbers run from 16384 to 32766 inclusive. 16383 and 32767 are both bad
            // requests.
            if (((channelNumber.getChannelNumber() < 16384) 
                        || (channelNumber.getChannelNumber() > 32766))) {
                if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Could not process channel-bind request for {0} - invalid channel number.", ((object)(remoteAddress.toString()))));
                }
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(new global::valmebex.mitavik.stun.BadRequestError())));
            }
            // Lookup, owner check and binding happen under one lock.
            global::valmebex.mitavik.TurnAllocation allocation = null;
            lock (this._allocationsLock) {
                global::valmebex.mitavik.Holder allocationHolder = new global::valmebex.mitavik.Holder(null);
                int gettingAllocation = ((int)(this.tryGetAllocationByClientAddress(remoteAddress, allocationHolder) ? 1 : 0));
                allocation = ((global::valmebex.mitavik.TurnAllocation)(allocationHolder.getValue()));
                if ((gettingAllocation == 0)) {
                    string errorMessage = global::valmebex.StringExtensions.format("Could not process channel-bind request for {0} - allocation does not exist (mismatch).", ((object)(remoteAddress.toString())));
                    error = new global::valmebex.mitavik.stun.turn.AllocationMismatchError(errorMessage);
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(errorMessage);
                    }
                    return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(((global::valmebex.mitavik.stun.turn.AllocationMismatchError)(error)))));
                }
                if ((this.authorize(allocation, request) == false)) {
                    string errorMessage = global::valmebex.StringExtensions.format("Could not process channel-bind request for {0} - authorization failed.", ((object)(remoteAddress.toString())));
                    error = new global::valmebex.mitavik.stun.turn.WrongCredentialsError(errorMessage);
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(errorMessage);
                    }
                    return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(((global::valmebex.mitavik.stun.turn.WrongCredentialsError)(error)))));
                }
                // addChannelBinding returns an Error when it rejects the binding, and that error
                // is sent back as is. Null means the binding is in place.
                error = allocation.addChannelBinding(new global::valmebex.mitavik.TransportAddress(peerAddress.getIPAddress(), peerAddress.getPort()), channelNumber.getChannelNumber(), remoteAddress);
                if ((error != null)) {
                    return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, error);
                }
            }
            return new global::valmebex.mitavik.stun.turn.ChannelBindResponse(request.getTransactionId(), true);
        }
        
        /// <summary>
        /// Builds an error reply through the base class. For codes 401 and 438 it adds the current
        /// nonce and realm when they are set, so the client gets the values the next checkNonce and
        /// tryAuthenticate compare against.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 112, 130, 107, 104, 145, 105, 151, 105, 247, 
                69})]
        protected internal override global::valmebex.mitavik.stun.Message createExceptionResponse(global::valmebex.mitavik.stun.Message request, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.stun.Error error) {
            global::valmebex.mitavik.stun.Message response = base.createExceptionResponse(request, remoteAddress, error);
            int errorCode = error.getStunErrorCode();
            // Other error codes, such as bad request or allocation mismatch, get no nonce or
            // realm.
            if (((errorCode == 401) 
                        || (errorCode == 438))) {
                if ((this.getNonce() != null)) {
                    response.setNonce(new global::valmebex.mitavik.stun.NonceAttribute(this.getNonce()));
                }
                if ((this.getRealm() != null)) {
                    response.setRealm(new global::valmebex.mitavik.stun.RealmAttribute(this.getRealm()));
                }
            }
            return response;
        }
        
        /// <summary>
        /// Turns the nonce test into an Error for the request handlers. It returns null when the
        /// check passes, an unauthorized error when the nonce is missing, and a stale-nonce error
        /// when it does not match.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 122, 66, 99, 104, 106, 104, 100, 100, 104, 
                157, 137, 104, 157, 137})]
        internal virtual global::valmebex.mitavik.stun.Error checkNonce(global::valmebex.mitavik.stun.Message request, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.TurnAuthOperation operation) {
            int missingNonce = 0;
            global::valmebex.mitavik.BooleanHolder missingNonceHolder = new global::valmebex.mitavik.BooleanHolder((missingNonce != 0));
            // Both the result and the missing flag come back from the lower-level overload; the
            // flag only matters when the check fails.
            int nonceCheckPassed = ((int)(this.checkNonce(request, missingNonceHolder) ? 1 : 0));
            missingNonce = ((int)(missingNonceHolder.getValue() ? 1 : 0));
            if ((nonceCheckPassed == 0)) {
                // A missing nonce gets the same unauthorized error as missing credentials, so the
                // client receives a nonce and realm in one reply.
                if ((missingNonce != 0)) {
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Could not process {0} request for {1} - missing nonce.", ((object)(this.getOperationName(operation))), ((object)(remoteAddress.toString()))));
                    }
                    return new global::valmebex.mitavik.stun.UnauthorizedStunError();
                }
                if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Could not process {0} request for {1} - stale nonce.", ((object)(this.getOperationName(operation))), ((object)(remoteAddress.toString()))));
                }
                // A nonce that is present but does not match is answered as stale.
                return new global::valmebex.mitavik.stun.StaleNonceError();
            }
            return null;
        }
        
        /// <summary>
        /// Turns tryAuthenticate into an Error: null on success, an unauthorized error otherwise.
        /// longTermKeyBytes is passed straight through, so the handler's holder receives the key.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/stun/Message;Lfm/mitavik/TransportAddress;Lfm/mitavik/TurnAuthOpe" +
            "ration;Lfm/mitavik/Holder<[B>;)Lfm/mitavik/stun/Error;")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 132, 130, 99, 104, 109, 104, 100, 107, 157, 
                137})]
        internal virtual global::valmebex.mitavik.stun.Error authenticate(global::valmebex.mitavik.stun.Message request, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.TurnAuthOperation operation, global::valmebex.mitavik.Holder longTermKeyBytes) {
            int missingCredentials = 0;
            global::valmebex.mitavik.BooleanHolder missingCredentialsHolder = new global::valmebex.mitavik.BooleanHolder((missingCredentials != 0));
            // tryAuthenticate fills both holders on every path, so the flag read below is always
            // current.
            int authenticationPassed = ((int)(this.tryAuthenticate(request, operation, missingCredentialsHolder, longTermKeyBytes) ? 1 : 0));
            missingCredentials = ((int)(missingCredentialsHolder.getValue() ? 1 : 0));
            if ((authenticationPassed == 0)) {
                // A warning is logged only when credentials were present but did not verify. A
                // request that simply lacks them is not logged.
                if ((missingCredentials == 0)) {
                    if (global::valmebex.mitavik.Log.getIsWarnEnabled()) {
                        global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("Could not process {0} request for {1} - authentication failed.", ((object)(this.getOperationName(operation))), ((object)(remoteAddress.toString()))));
                    }
                }
                // Missing and wrong credentials both produce the same unauthorized error.
                return new global::valmebex.mitavik.stun.UnauthorizedStunError();
            }
            return null;
        }
        
        /// <summary>
        /// Finds the live allocation for a client address. An expired entry is removed on the spot
        /// and reported as not found, so callers never get an expired allocation.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/TransportAddress;Lfm/mitavik/Holder<Lfm/mitavik/TurnAllocation;>;)Z" +
            "")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 72, 130, 110, 116, 103, 115, 114, 104, 159, 
                6, 104, 139, 139, 122, 104})]
        private bool tryGetAllocationByClientAddress(global::valmebex.mitavik.TransportAddress clientAddress, global::valmebex.mitavik.Holder allocation) {
            // Callers often hold this lock already; taking it again is allowed because the lock is
            // reentrant.
            lock (this._allocationsLock) {
                int getAllocation = ((int)(global::valmebex.mitavik.HashMapExtensions.tryGetValue(this._allocationsByClientAddress, clientAddress.toString(), allocation) ? 1 : 0));
                if ((getAllocation != 0)) {
                    // Expiry is checked on every lookup, so an allocation whose expiry callback
                    // has not run yet is still treated as gone.
                    if (((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())).getIsExpired()) {
                        this.removeAllocation(((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())));
                        if (global::valmebex.mitavik.Log.getIsWarnEnabled()) {
                            global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("Socket allocation for {0} has expired and been removed.", ((object)(((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())).getClientAddress().toString()))));
                        }
                        // The holder is cleared so the caller does not get the removed allocation.
                        allocation.setValue(null);
                        return false;
                    }
                    return true;
                }
            }
            // Reached on a miss, where the holder is reset to null.
            allocation.setValue(null);
            return false;
        }
        
        /// <summary>
        /// Builds the success reply for a new allocation or for a retransmitted request that
        /// created one.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/stun/turn/AllocateRequest;Lfm/mitavik/TurnAllocation;Lfm/mitavik/" +
            "TransportAddress;)Lfm/mitavik/stun/turn/AllocateResponse;")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 117, 66, 115, 120, 104, 121, 119, 105, 151, 
                127, 4, 125})]
        private global::valmebex.mitavik.stun.turn.AllocateResponse createAllocateResponse(global::valmebex.mitavik.stun.turn.AllocateRequest request, global::valmebex.mitavik.TurnAllocation allocation, global::valmebex.mitavik.TransportAddress remoteAddress) {
            global::valmebex.mitavik.stun.turn.AllocateResponse allocateResponse = new global::valmebex.mitavik.stun.turn.AllocateResponse(request.getTransactionId(), true);
            // The relayed address shows the public IP when one is set, otherwise the local bind
            // IP, together with the allocation's local port.
            string reflexiveLocalAddress = ((allocation.getPublicIPAddress() == null) 
                        ? allocation.getLocalIPAddress() : allocation.getPublicIPAddress());
            int reflexiveLocalPort = allocation.getLocalPort();
            allocateResponse.setXorRelayedAddress(new global::valmebex.mitavik.stun.turn.XorRelayedAddressAttribute(reflexiveLocalAddress, reflexiveLocalPort, request.getTransactionId()));
            allocateResponse.setLifetime(new global::valmebex.mitavik.stun.turn.LifetimeAttribute(allocation.getLastLifetime()));
            // A RESERVATION-TOKEN is added only when this allocation reserved the next port.
            if ((allocation.getReservation() != null)) {
                allocateResponse.setReservationToken(new global::valmebex.mitavik.stun.turn.ReservationTokenAttribute(allocation.getReservation()));
            }
            // The client's address is added in both the XOR-mapped and the plain mapped form.
            allocateResponse.setXorMappedAddress(new global::valmebex.mitavik.stun.XorMappedAddressAttribute(remoteAddress.getIPAddress(), remoteAddress.getPort(), request.getTransactionId()));
            allocateResponse.setMappedAddress(new global::valmebex.mitavik.stun.MappedAddressAttribute(remoteAddress.getIPAddress(), remoteAddress.getPort()));
            return allocateResponse;
        }
        
        /// <summary>
        /// Returned as stored; setDefaultAllocateLifetime has already clamped it.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(240)]
        public virtual long getDefaultAllocateLifetime() {
            return this.__defaultAllocateLifetime;
        }
        
        /// <summary>
        /// Read by processAllocateRequest before it clamps a requested lifetime.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(273)]
        public virtual bool getForceDefaultAllocateLifetime() {
            return this._forceDefaultAllocateLifetime;
        }
        
        /// <summary>
        /// Upper end of the allocate clamp.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(305)]
        public virtual long getMaxAllocateLifetime() {
            return this.__maxAllocateLifetime;
        }
        
        /// <summary>
        /// Fixed floor for allocate lifetimes, used by the setters and by the request clamp.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(326)]
        public virtual long getMinAllocateLifetime() {
            return 600;
        }
        
        /// <summary>
        /// Calls tryAllocateUdpSocket until one attempt binds. Each failed attempt has already
        /// moved the port counter on, so the loop walks through the port range.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/ServerAddress;Lfm/mitavik/stun/turn/EvenPortAttribute;Lfm/mitavik/" +
            "TransportAddress;Lfm/mitavik/Holder<Lfm/mitavik/DatagramSocket;>;Lfm/mitavik/Hold" +
            "er<Lfm/mitavik/DataBuffer;>;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 134, 130, 111, 100, 130})]
        private void allocateUdpSocket(global::valmebex.mitavik.ServerAddress localAddress, global::valmebex.mitavik.stun.turn.EvenPortAttribute evenPort, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.Holder socket, global::valmebex.mitavik.Holder reservation) {
            // No retry limit is applied; the loop ends only when an attempt succeeds.
            for (; ; ) {
                if (this.tryAllocateUdpSocket(localAddress, evenPort, remoteAddress, socket, reservation)) {
                    break;
                }
            }
        }
        
        /// <summary>
        /// Handles Allocate. After nonce and credential checks, under _allocationsLock, it either
        /// answers a retransmission of the request that made the client's allocation, or checks the
        /// request, binds or redeems a UDP socket, registers the new allocation in both maps and
        /// starts it receiving.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/stun/turn/AllocateRequest;Lfm/mitavik/ProtocolType;Lfm/mitavik/Dat" +
            "agramSocket;Lfm/mitavik/StreamSocket;Lfm/mitavik/ServerAddress;Lfm/mitavik/Trans" +
            "portAddress;Lfm/mitavik/Holder<[B>;Lfm/mitavik/Holder<Lfm/mitavik/TurnAllocation;" +
            ">;)Lfm/mitavik/stun/Message;")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 6, 162, 99, 105, 105, 112, 100, 140, 114, 
                99, 100, 140, 104, 104, 105, 105, 105, 105, 104, 
                175, 100, 105, 109, 111, 104, 117, 116, 104, 136, 
                105, 158, 106, 104, 159, 4, 106, 154, 100, 104, 
                151, 157, 110, 116, 104, 136, 159, 0, 104, 104, 
                151, 157, 105, 109, 159, 1, 100, 103, 110, 111, 
                105, 114, 111, 101, 143, 252, 111, 95, 20, 233, 
                19, 100, 101, 106, 105, 113, 111, 143, 110, 255, 
                30, 80, 255, 28, 80, 127, 1, 127, 16, 104, 
                126})]
        private global::valmebex.mitavik.stun.Message processAllocateRequest(global::valmebex.mitavik.stun.turn.AllocateRequest request, global::valmebex.mitavik.ProtocolType protocolType, global::valmebex.mitavik.DatagramSocket udpServerSocket, global::valmebex.mitavik.StreamSocket tcpServerSocket, global::valmebex.mitavik.ServerAddress localAddress, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.Holder longTermKeyBytes, global::valmebex.mitavik.Holder allocation) {
            global::valmebex.mitavik.stun.Error error;
            error = null;
            // Both out values are cleared first so every early error return leaves them null.
            longTermKeyBytes.setValue(null);
            allocation.setValue(null);
            // Nonce and credentials are checked before the lock is taken, so the callback never
            // runs while _allocationsLock is held.
            error = this.checkNonce(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, global::valmebex.mitavik.TurnAuthOperation.Allocate);
            if ((error != null)) {
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, error);
            }
            error = this.authenticate(request, remoteAddress, global::valmebex.mitavik.TurnAuthOperation.Allocate, longTermKeyBytes);
            if ((error != null)) {
                return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, error);
            }
            global::valmebex.mitavik.stun.turn.RequestedTransportAttribute requestRequestedTransport = request.getRequestedTransport();
            global::valmebex.mitavik.stun.turn.ReservationTokenAttribute requestReservationToken = request.getReservationToken();
            global::valmebex.mitavik.stun.turn.EvenPortAttribute requestEvenPort = request.getEvenPort();
            global::valmebex.mitavik.stun.turn.LifetimeAttribute requestLifetime = request.getLifetime();
            global::valmebex.mitavik.stun.UsernameAttribute requestUsername = request.getUsername();
            global::valmebex.mitavik.stun.RealmAttribute requestRealm = request.getRealm();
            global::valmebex.mitavik.stun.MessageIntegrityAttribute requestMessageIntegrity = request.getMessageIntegrity();
            // The whole check-and-create runs under one lock, so two allocate requests from the
            // same client cannot both create allocations.
            lock (this._allocationsLock) {
                global::valmebex.mitavik.TurnAllocation local = null;
                global::valmebex.mitavik.Holder localHolder = new global::valmebex.mitavik.Holder(null);
                int getAllocation = ((int)(this.tryGetAllocationByClientAddress(remoteAddress, localHolder) ? 1 : 0));
                local = ((global::valmebex.mitavik.TurnAllocation)(localHolder.getValue()));
                if ((getAllocation != 0)) {
                    // The same transaction id means a retransmission: the existing allocation gets
                    // a freshly built success reply. A different id is a second allocate from a
                    // client that already has one, and it gets the mismatch error.
                    if ((local.getTransactionId().sequenceEquals(request.getTransactionId()) == false)) {
                        string errorMessage = global::valmebex.StringExtensions.format("Could not process allocate request for {0} - allocation already exists (mismatch).", ((object)(remoteAddress.toString())));
                        if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                            global::valmebex.mitavik.Log.debug(errorMessage);
                        }
                        error = new global::valmebex.mitavik.stun.turn.AllocationMismatchError(errorMessage);
                        return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(((global::valmebex.mitavik.stun.turn.AllocationMismatchError)(error)))));
                    }
                    int localPort = local.getLocalPort();
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Socket already allocated on port {0} for {1}.", ((object)(global::valmebex.mitavik.IntegerExtensions.toString(global::java.lang.Integer.valueOf(localPort)))), ((object)(remoteAddress.toString()))));
                    }
                    // The existing allocation is handed back too, so a caller sees the same result
                    // as the first time.
                    allocation.setValue(local);
                    return this.createAllocateResponse(request, local, remoteAddress);
                }
                // REQUESTED-TRANSPORT is required, and it must name UDP because only UDP relays
                // are made.
                if ((requestRequestedTransport == null)) {
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Could not process allocate request for {0} - no requested transport.", ((object)(remoteAddress.toString()))));
                    }
                    return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(new global::valmebex.mitavik.stun.BadRequestError())));
                }
                if ((requestRequestedTransport.getProtocol() != global::valmebex.mitavik.stun.turn.RequestedTransportAttribute.getUdpProtocol())) {
                    string errorMessage = global::valmebex.StringExtensions.format("Could not process allocate request for {0} - requested transport protocol is not UDP.", ((object)(remoteAddress.toString())));
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(errorMessage);
                    }
                    return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(new global::valmebex.mitavik.stun.turn.UnsupportedTransportProtocolError(errorMessage))));
                }
                // A reservation token and EVEN-PORT together are a bad request.
                if (((requestReservationToken != null) 
                            && (requestEvenPort != null))) {
                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                        global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("Could not process allocate request for {0} - reservation token cannot be sent with even-port attribute.", ((object)(remoteAddress.toString()))));
                    }
                    return this.createExceptionResponse(((global::valmebex.mitavik.stun.Message)(request)), remoteAddress, ((global::valmebex.mitavik.stun.Error)(new global::valmebex.mitavik.stun.BadRequestError())));
                }
                // Example with min 600 and max 3600: with no LIFETIME the default is used; 300 is
                // raised to 600, and 5000 is cut to 3600.
                long lifetime = ((long)(this.getDefaultAllocateLifetime()));
                if (((requestLifetime != null) 
                            && !this.getForceDefaultAllocateLifetime())) {
                    lifetime = global::valmebex.mitavik.MathAssistant.min(this.getMaxAllocateLifetime(), global::valmebex.mitavik.MathAssistant.max(this.getMinAllocateLifetime(), requestLifetime.getLifetime()));
                }
                global::valmebex.mitavik.DatagramSocket udpSocket = null;
                // Redeeming a token replaces picking a new port; the even-port path is skipped
                // because EVEN-PORT was refused together with a token above.
                if ((requestReservationToken != null)) {
                    // The token is looked up by its Base64 text, the same form
                    // tryAllocateUdpSocketReservation used as the key.
                    string udpPortKey = global::valmebex.mitavik.Base64.encodeBuffer(requestReservationToken.getToken());
                    lock (this._reservationsLock) {
                        global::valmebex.mitavik.Holder udpSocketHolder = new global::valmebex.mitavik.Holder(null);
                        bool getUdpSocket = global::valmebex.mitavik.HashMapExtensions.tryGetValue(this._reservations, udpPortKey, udpSocketHolder);
                        udpSocket = ((global::valmebex.mitavik.DatagramSocket)(udpSocketHolder.getValue()));
                        // A redeemed reservation is removed so it is used only once. Its timer
                        // will later find no entry and do nothing.
                        if ((getUdpSocket == true)) {
                            global::valmebex.mitavik.HashMapExtensions.remove(this._reservations, udpPortKey);
                        }
                    }
                }
                global::valmebex.mitavik.DataBuffer reservation = null;
                // An unknown or expired token leaves udpSocket null, and a fresh socket is bound
                // instead. reservation stays null when the socket came from a token.
                if ((udpSocket == null)) {
                    global::valmebex.mitavik.Holder udpSocketHolder = new global::valmebex.mitavik.Holder(udpSocket);
                    global::valmebex.mitavik.Holder reservationHolder = new global::valmebex.mitavik.Holder(null);
                    this.allocateUdpSocket(localAddress, requestEvenPort, remoteAddress, udpSocketHolder, reservationHolder);
                    udpSocket = ((global::valmebex.mitavik.DatagramSocket)(udpSocketHolder.getValue()));
                    reservation = ((global::valmebex.mitavik.DataBuffer)(reservationHolder.getValue()));
                }
                // The two callback pairs differ only in class: both send data to onUdpDataReceived
                // and expiry to onAllocationExpired.
                if (global::valmebex.mitavik.Global.equals(protocolType, global::valmebex.mitavik.ProtocolType.Tcp)) {
                    allocation.setValue(new global::valmebex.mitavik.TurnUdpAllocation(udpServerSocket, tcpServerSocket, request.getTransactionId(), reservation, udpSocket, remoteAddress, requestUsername.getValue(), requestRealm.getValue(), lifetime, new global::valmebex.mitavik.TurnServer.TcpDataReceivedCallback(this), new global::valmebex.mitavik.TurnServer.TcpAllocationExpiredCallback(this)));
                }
                else {
                    allocation.setValue(new global::valmebex.mitavik.TurnUdpAllocation(udpServerSocket, tcpServerSocket, request.getTransactionId(), reservation, udpSocket, remoteAddress, requestUsername.getValue(), requestRealm.getValue(), lifetime, new global::valmebex.mitavik.TurnServer.UdpDataReceivedCallback(this), new global::valmebex.mitavik.TurnServer.UdpAllocationExpiredCallback(this)));
                }
                // The allocation is registered under both keys while the lock is held, and only
                // then does startReceiving begin passing peer packets to the callbacks.
                global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(this._allocationsByClientAddress), remoteAddress.toString(), ((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())));
                global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(this._allocationsByLocalPort), global::java.lang.Integer.valueOf(((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())).getLocalPort()), ((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())));
                ((global::valmebex.mitavik.TurnUdpAllocation)(((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())))).startReceiving();
                // The reply is built from the stored allocation, so a later retransmission gets
                // the same relayed address and token.
                return this.createAllocateResponse(request, ((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())), remoteAddress);
            }
        }
        
        /// <summary>
        /// Relays a ChannelData payload from a client to the peer bound to channelNumber on that
        /// client's allocation. A missing allocation or binding is logged as a warning and the data
        /// is dropped.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 203, 162, 99, 110, 104, 106, 109, 100, 131, 
                112, 100, 106, 101, 143, 104, 189, 99, 104, 182})]
        private void processChannelData(global::valmebex.mitavik.DataBuffer buffer, int channelNumber, global::valmebex.mitavik.TransportAddress remoteAddress) {
            global::valmebex.mitavik.TurnAllocation allocation = null;
            // Only the lookup is locked; the send runs after the lock is released.
            lock (this._allocationsLock) {
                global::valmebex.mitavik.Holder allocationHolder = new global::valmebex.mitavik.Holder(null);
                int getAllocation = ((int)(this.tryGetAllocationByClientAddress(remoteAddress, allocationHolder) ? 1 : 0));
                allocation = ((global::valmebex.mitavik.TurnAllocation)(allocationHolder.getValue()));
                if ((getAllocation == 0)) {
                    allocation = null;
                }
            }
            if ((allocation != null)) {
                // hasChannelBindingNumber returns the peer address bound to the number, or null
                // when the number is not bound.
                global::valmebex.mitavik.TransportAddress peerAddress = allocation.hasChannelBindingNumber(channelNumber);
                if ((peerAddress != null)) {
                    // channel=true only changes the wording of the failure warning.
                    this.sendDataToPeer(buffer, peerAddress, allocation, remoteAddress, true);
                }
                else {
                    if (global::valmebex.mitavik.Log.getIsWarnEnabled()) {
                        global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("Could not channel-send {0} data for {1} - no channel binding.", ((object)(global::valmebex.mitavik.IntegerExtensions.toString(global::java.lang.Integer.valueOf(channelNumber)))), ((object)(remoteAddress.toString()))));
                    }
                }
            }
            else {
                if (global::valmebex.mitavik.Log.getIsWarnEnabled()) {
                    global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("Could not channel-send data for {0} - no allocation.", ((object)(remoteAddress.toString()))));
                }
            }
        }
        
        /// <summary>
        /// Checks that a request comes from the allocation's owner by comparing its username and
        /// realm with those stored at creation. It does not check message integrity; every caller
        /// has already passed authenticate.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 128, 66, 104, 104, 104, 106, 131})]
        private bool authorize(global::valmebex.mitavik.TurnAllocation allocation, global::valmebex.mitavik.stun.Message request) {
            global::valmebex.mitavik.stun.UsernameAttribute requestUsername = request.getUsername();
            global::valmebex.mitavik.stun.RealmAttribute requestRealm = request.getRealm();
            global::valmebex.mitavik.stun.MessageIntegrityAttribute requestMessageIntegrity = request.getMessageIntegrity();
            // Missing credential attributes fail here as well, although authenticate would already
            // have rejected them.
            if (((requestUsername == null) 
                        || ((requestRealm == null) 
                        || (requestMessageIntegrity == null)))) {
                return false;
            }
            // Both values must match; a matching username under another realm is refused.
            return ((global::valmebex.mitavik.Global.equals(allocation.getUsername(), requestUsername.getValue()) 
                        && global::valmebex.mitavik.Global.equals(allocation.getRealm(), requestRealm.getValue())) 
                        ? true : false);
        }
        
        /// <summary>
        /// Sends client data to a peer. If the peer address is another allocation's relayed address
        /// on this server and bypass is allowed, the data goes straight to that allocation as if it
        /// came from this allocation's relayed address. Otherwise the sending allocation sends it.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 143, 65, 68, 99, 99, 110, 105, 108, 110, 
                101, 131, 112, 127, 10, 108, 154, 105, 119, 110, 
                108, 100, 159, 1, 222})]
        private void sendDataToPeer(global::valmebex.mitavik.DataBuffer buffer, global::valmebex.mitavik.TransportAddress peerAddress, global::valmebex.mitavik.TurnAllocation allocation, global::valmebex.mitavik.TransportAddress remoteAddress, bool channel) {
            int isChannel = ((int)(channel ? 1 : 0));
            global::java.lang.Exception sendException = null;
            global::valmebex.mitavik.TurnAllocation peerAllocation = null;
            // The peer lookup drops an expired peer allocation, so such a peer is reached over the
            // network instead.
            lock (this._allocationsLock) {
                global::valmebex.mitavik.Holder peerAllocationHolder = new global::valmebex.mitavik.Holder(null);
                int getAllocation = ((int)(this.tryGetAllocationByServerAddress(peerAddress, peerAllocationHolder) ? 1 : 0));
                peerAllocation = ((global::valmebex.mitavik.TurnAllocation)(peerAllocationHolder.getValue()));
                if ((getAllocation == 0)) {
                    peerAllocation = null;
                }
            }
            // The sender's relayed address, with the public IP preferred, is what the receiving
            // allocation sees as the source. Its permission and channel checks are made against
            // that address.
            global::valmebex.mitavik.TransportAddress allocationAddress = new global::valmebex.mitavik.TransportAddress(((allocation.getPublicIPAddress() == null) 
                            ? allocation.getLocalIPAddress() : allocation.getPublicIPAddress()), allocation.getLocalPort());
            if (((this.getDisableBypass() == false) 
                        && (peerAllocation != null))) {
                // Bypass path: no socket send happens. The peer allocation's client gets a
                // ChannelData frame or a Data indication built by onPacketDataReceived.
                this.onPacketDataReceived(((global::valmebex.mitavik.TurnUdpAllocation)(((global::valmebex.mitavik.TurnAllocation)(peerAllocation)))), allocationAddress, buffer);
            }
            else {
                // sendData reports failure through its return value and leaves any exception in
                // the holder. Failures are logged, never thrown.
                global::valmebex.mitavik.Holder sendExceptionHolder = new global::valmebex.mitavik.Holder(null);
                int sendingData = ((int)(((global::valmebex.mitavik.TurnUdpAllocation)(allocation)).sendData(buffer, peerAddress, sendExceptionHolder) ? 1 : 0));
                sendException = ((global::java.lang.Exception)(sendExceptionHolder.getValue()));
                // sendException may be null; the warning is logged either way.
                if (((sendingData == 0) 
                            && global::valmebex.mitavik.Log.getIsWarnEnabled())) {
                    if ((isChannel != 0)) {
                        global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("Could not channel-send {0} data for {1}).", ((object)(peerAddress.toString())), ((object)(remoteAddress.toString()))), sendException);
                    }
                    else {
                        global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("Could not send {0} data for {1}.", ((object)(peerAddress.toString())), ((object)(remoteAddress.toString()))), sendException);
                    }
                }
            }
        }
        
        /// <summary>
        /// The nonce is the Base64 text of new GUID bytes, so each rotation gives a new value.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(193)]
        private string generateNonce() {
            byte[] nonceBytes = global::valmebex.mitavik.Guid.newGuid().toByteArray();
            return global::valmebex.mitavik.Base64.encode(nonceBytes);
        }
        
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 110, 98, 104})]
        private void setNonce(string value) {
            this._nonce = value;
        }
        
        /// <summary>
        /// Read when a refresh request has no LIFETIME or the default is forced.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(250)]
        public virtual long getDefaultRefreshLifetime() {
            return this.__defaultRefreshLifetime;
        }
        
        /// <summary>
        /// Read by processRefreshRequest before it clamps a requested lifetime.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(285)]
        public virtual bool getForceDefaultRefreshLifetime() {
            return this._forceDefaultRefreshLifetime;
        }
        
        /// <summary>
        /// Upper end of the refresh clamp.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(316)]
        public virtual long getMaxRefreshLifetime() {
            return this.__maxRefreshLifetime;
        }
        
        /// <summary>
        /// Fixed floor for refresh lifetimes.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(336)]
        public virtual long getMinRefreshLifetime() {
            return 600;
        }
        
        /// <summary>
        /// Finds the allocation whose relayed address equals serverAddress. The lookup is by port.
        /// An expired match is removed and reported as missing; a live one counts only if its
        /// public IP, or its local IP when no public one is set, equals the address's IP.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/TransportAddress;Lfm/mitavik/Holder<Lfm/mitavik/TurnAllocation;>;)Z" +
            "")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 67, 98, 110, 121, 103, 115, 114, 104, 159, 
                6, 104, 139, 114, 100, 146, 111, 171, 122, 104})]
        private bool tryGetAllocationByServerAddress(global::valmebex.mitavik.TransportAddress serverAddress, global::valmebex.mitavik.Holder allocation) {
            lock (this._allocationsLock) {
                // Only the port is used as the key; the IP is compared below.
                int getAllocation = ((int)(global::valmebex.mitavik.HashMapExtensions.tryGetValue(this._allocationsByLocalPort, global::java.lang.Integer.valueOf(serverAddress.getPort()), allocation) ? 1 : 0));
                if ((getAllocation != 0)) {
                    // An expired allocation is removed here too, the same way as in the
                    // client-address lookup.
                    if (((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())).getIsExpired()) {
                        this.removeAllocation(((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())));
                        if (global::valmebex.mitavik.Log.getIsWarnEnabled()) {
                            global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("Socket allocation for {0} has expired and been removed.", ((object)(((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())).getClientAddress().toString()))));
                        }
                        allocation.setValue(null);
                        return false;
                    }
                    // The same choice of public or local IP that createAllocateResponse
                    // advertises.
                    string allocationServerAddress = ((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())).getPublicIPAddress();
                    if ((allocationServerAddress == null)) {
                        allocationServerAddress = ((global::valmebex.mitavik.TurnAllocation)(allocation.getValue())).getLocalIPAddress();
                    }
                    // A port match on another IP falls through to the miss path, which resets the
                    // holder.
                    if (global::valmebex.mitavik.Global.equals(serverAddress.getIPAddress(), allocationServerAddress)) {
                        return true;
                    }
                }
            }
            // Both a plain miss and an IP mismatch end here.
            allocation.setValue(null);
            return false;
        }
        
        /// <summary>
        /// Read by sendDataToPeer before it looks for a local peer allocation.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(261)]
        public virtual bool getDisableBypass() {
            return this._disableBypass;
        }
        
        /// <summary>
        /// Lower bound of the port range and the reset value for the counter.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(230)]
        public virtual int getAllocationPortMin() {
            return this.__allocationPortMin;
        }
        
        /// <summary>
        /// Upper bound that triggers the counter wrap.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(219)]
        public virtual int getAllocationPortMax() {
            return this.__allocationPortMax;
        }
        
        /// <summary>
        /// Closes every reserved socket and empties the map; called from stop.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 148, 162, 110, 103, 127, 7, 105, 99, 159, 
                14, 191, 19, 54, 131, 102, 108, 112})]
        private void removeReservations() {
            lock (this._reservationsLock) {
                // Keys are copied first and the sockets closed in a second pass; the map is then
                // cleared in one step.
                global::java.util.ArrayList keysToRemove = new global::java.util.ArrayList();
                global::java.util.Iterator keyIterator = global::valmebex.mitavik.HashMapExtensions.getKeys(this._reservations).iterator();
                for (; keyIterator.hasNext(); ) {
                    string udpPortKey = ((string)(keyIterator.next()));
                    keysToRemove.add(udpPortKey);
                }
                global::java.util.Iterator removeIterator = keysToRemove.iterator();
                for (; removeIterator.hasNext(); ) {
                    string udpPortKey = ((string)(removeIterator.next()));
                    // A failing close is swallowed so the remaining sockets still get closed.
                    try {
                        ((global::valmebex.mitavik.DatagramSocket)(global::valmebex.mitavik.HashMapExtensions.getItem(this._reservations).get(udpPortKey))).close();
                    }
                    catch (global::System.Exception caught) {
                        if ((global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null)) {
                            throw;
                        }
                    }
                }
                // Clearing after the loop removes every entry. A reservation timer that fires
                // later finds nothing.
                this._reservations.clear();
            }
        }
        
        /// <summary>
        /// Removes and closes every allocation; called from stop.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 151, 162, 110, 103, 127, 7, 105, 99, 127, 
                1, 126, 99, 112})]
        private void removeAllocations() {
            lock (this._allocationsLock) {
                // Keys are copied into a list before removal begins, so the removal loop does not
                // iterate the map it changes.
                global::java.util.ArrayList keysToRemove = new global::java.util.ArrayList();
                global::java.util.Iterator keyIterator = global::valmebex.mitavik.HashMapExtensions.getKeys(this._allocationsByClientAddress).iterator();
                for (; keyIterator.hasNext(); ) {
                    string clientAddress = ((string)(keyIterator.next()));
                    keysToRemove.add(clientAddress);
                }
                global::java.util.Iterator removeIterator = keysToRemove.iterator();
                for (; removeIterator.hasNext(); ) {
                    string clientAddress = ((string)(removeIterator.next()));
                    // removeAllocation also deletes each entry's twin in the port map, so both
                    // maps end empty.
                    this.removeAllocation(((global::valmebex.mitavik.TurnAllocation)(global::valmebex.mitavik.HashMapExtensions.getItem(this._allocationsByClientAddress).get(clientAddress))));
                }
            }
        }
        
        /// <summary>
        /// Creates and binds one UDP socket. It uses the base class's datagram-socket factory when
        /// one is set and returns non-null, otherwise a UdpSocket. If the bind fails, the socket is
        /// closed, the holder is set to null, and a warning says whether the address was in use.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/ServerAddress;Lfm/mitavik/Holder<Lfm/mitavik/DatagramSocket;>;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 108, 162, 119, 104, 105, 152, 105, 141, 119, 
                99, 104, 127, 0, 104, 132, 191, 11, 35, 131, 
                104, 100, 141, 171})]
        private void createUdpSocket(global::valmebex.mitavik.ServerAddress address, global::valmebex.mitavik.Holder socket) {
            // IPv6 is decided from the address string's type and passed to whichever code makes
            // the socket.
            int addressIsIPv6 = ((int)(global::valmebex.mitavik.Global.equals(global::valmebex.mitavik.LocalNetwork.getAddressType(address.getIPAddress()), global::valmebex.mitavik.AddressType.IPv6) ? 1 : 0));
            socket.setValue(null);
            // A factory that returns null falls back to UdpSocket below.
            if ((this.getCreateDatagramSocket() != null)) {
                socket.setValue(this.getCreateDatagramSocket().invoke(new global::valmebex.mitavik.DatagramSocketCreateArgs((addressIsIPv6 != 0))));
            }
            if ((socket.getValue() == null)) {
                socket.setValue(new global::valmebex.mitavik.UdpSocket((addressIsIPv6 != 0)));
            }
            ((global::valmebex.mitavik.DatagramSocket)(socket.getValue())).setPublicIPAddress(address.getPublicIPAddress());
            int addressInUse = 0;
            global::valmebex.mitavik.BooleanHolder addressInUseHolder = new global::valmebex.mitavik.BooleanHolder((addressInUse != 0));
            // bind reports through addressInUseHolder whether the failure came from the address
            // being taken.
            int bound = ((int)(((global::valmebex.mitavik.DatagramSocket)(socket.getValue())).bind(address.getIPAddress(), address.getPort(), addressInUseHolder) ? 1 : 0));
            addressInUse = ((int)(addressInUseHolder.getValue() ? 1 : 0));
            // On failure the caller sees only a null holder; the warning text is the only record
            // of the cause.
            if ((bound == 0)) {
                try {
                    ((global::valmebex.mitavik.DatagramSocket)(socket.getValue())).close();
                }
                catch (global::System.Exception caught) {
                    if ((global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null)) {
                        throw;
                    }
                }
                socket.setValue(null);
                if ((addressInUse != 0)) {
                    global::valmebex.mitavik.Log.warn("Could not bind UDP allocation socket. Socket address is in use.");
                }
                else {
                    global::valmebex.mitavik.Log.warn("Could not bind UDP allocation socket.");
                }
            }
        }
        
        /// <summary>
        /// Binds a second socket on port, the allocation's port plus one, and parks it under a
        /// random 8-byte token. If that bind fails, it also closes the primary socket that is
        /// already bound, so the whole attempt fails and allocateUdpSocket moves on.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/ServerAddress;Lfm/mitavik/TransportAddress;ILfm/mitavik/Datagram" +
            "Socket;Lfm/mitavik/Holder<Lfm/mitavik/DataBuffer;>;)Z")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 88, 162, 99, 104, 127, 0, 109, 132, 191, 
                0, 35, 130, 105, 131, 111, 119, 116, 104, 159, 
                4, 111, 117, 113, 243, 71, 102})]
        private bool tryAllocateUdpSocketReservation(global::valmebex.mitavik.ServerAddress localAddress, global::valmebex.mitavik.TransportAddress remoteAddress, int port, global::valmebex.mitavik.DatagramSocket socket, global::valmebex.mitavik.Holder reservation) {
            global::valmebex.mitavik.DatagramSocket reservedSocket = null;
            global::valmebex.mitavik.Holder reservedSocketHolder = new global::valmebex.mitavik.Holder(null);
            // Uses the same IP and public IP as the primary socket, with only the port changed.
            this.createUdpSocket(new global::valmebex.mitavik.ServerAddress(localAddress.getIPAddress(), port, localAddress.getPublicIPAddress()), reservedSocketHolder);
            reservedSocket = ((global::valmebex.mitavik.DatagramSocket)(reservedSocketHolder.getValue()));
            // Closing the primary socket here keeps a failed attempt from leaving a bound socket
            // behind.
            if ((reservedSocket == null)) {
                try {
                    socket.close();
                }
                catch (global::System.Exception caught) {
                    if ((global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null)) {
                        throw;
                    }
                }
                reservation.setValue(null);
                return false;
            }
            // 8 random bytes from a locked randomizer. The same buffer goes back to the client as
            // its reservation token.
            reservation.setValue(global::valmebex.mitavik.DataBuffer.allocate(8, false));
            global::valmebex.mitavik.LockedRandomizer.nextBytes(((global::valmebex.mitavik.DataBuffer)(reservation.getValue())).getData());
            // The Base64 text of the token is the map key; the redeeming allocate request encodes
            // the token it receives the same way.
            string udpPortKey = global::valmebex.mitavik.Base64.encodeBuffer(((global::valmebex.mitavik.DataBuffer)(reservation.getValue())));
            if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("UDP socket reservation {0} created on port {1} for {2}.", ((object)(udpPortKey)), ((object)(global::valmebex.mitavik.IntegerExtensions.toString(global::java.lang.Integer.valueOf(port)))), ((object)(remoteAddress.toString()))));
            }
            // The socket is stored before the timer starts, so an early expiry still finds the
            // entry.
            lock (this._reservationsLock) {
                global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(this._reservations), udpPortKey, reservedSocket);
            }
            // The token key is the timer's state, so expireReservedUdpSocket knows which entry to
            // remove. The timer is given 30000. If the token is redeemed first, the callback finds
            // no entry.
            global::valmebex.mitavik.TimeoutTimer reservationTimer = new global::valmebex.mitavik.TimeoutTimer(new global::valmebex.mitavik.TurnServer.ReservationExpiryCallback(this), udpPortKey);
            reservationTimer.start(30000);
            return true;
        }
        
        /// <summary>
        /// The realm is the first 16 characters of the Base64 text of new GUID bytes.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(197)]
        private string generateRealm() {
            byte[] realmBytes = global::valmebex.mitavik.Guid.newGuid().toByteArray();
            string fullRealm = global::valmebex.mitavik.Base64.encode(realmBytes);
            return global::valmebex.StringExtensions.substring(fullRealm, 0, 16);
        }
        
        /// <summary>
        /// Replaces the generated realm. A null realm stops createExceptionResponse from adding
        /// one.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 108, 130, 104})]
        public virtual void setRealm(string value) {
            this._realm = value;
        }
        
        /// <summary>
        /// Counts the client-address map. Both maps change together, so this also counts relayed
        /// ports in use.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 91, 130, 110, 114})]
        public virtual int getAllocationCount() {
            lock (this._allocationsLock) {
                return global::valmebex.mitavik.HashMapExtensions.getCount(this._allocationsByClientAddress);
            }
        }
        
        [IKVM.Attributes.LineNumberTableAttribute(294)]
        protected internal override string getLabel() {
            return "TURN";
        }
        
        /// <summary>
        /// Handles a decoded message by type. Send indications get no reply. Allocate, Refresh,
        /// CreatePermission and ChannelBind go to their handlers, which pass back the long-term
        /// key. Any other message goes to the base server. A handler's key signs the reply, and an
        /// exception becomes a server-error reply that carries its message.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 26, 98, 105, 113, 106, 103, 132, 100, 105, 
                154, 108, 104, 153, 105, 127, 2, 111, 101, 104, 
                153, 102, 108, 104, 153, 105, 120, 111, 101, 104, 
                153, 102, 108, 104, 153, 105, 120, 111, 101, 104, 
                153, 102, 108, 104, 153, 105, 120, 111, 101, 104, 
                153, 99, 240, 70, 101, 111, 255, 7, 69, 3, 
                99, 152, 101, 105, 101, 170})]
        protected internal override global::valmebex.mitavik.stun.Message process(global::valmebex.mitavik.stun.Message request, global::valmebex.mitavik.DatagramSocket udpServerSocket, global::valmebex.mitavik.StreamSocket tcpServerSocket, global::valmebex.mitavik.ServerAddress localAddress, global::valmebex.mitavik.TransportAddress remoteAddress) {
            // With no TCP socket the message came over UDP; TLS means a secure TCP socket. These
            // values only choose the log prefix.
            int isUdp = ((int)((tcpServerSocket == null) ? 1 : 0));
            int isTls = ((int)(((isUdp == 0) 
                        && tcpServerSocket.getSecure()) ? 1 : 0));
            string prefix = this.getPrefix(isUdp != 0, isTls != 0);
            string suffix = global::valmebex.StringExtensions.empty;
            global::valmebex.mitavik.stun.Message response = null;
            byte[] hmac = null;
            try {
                // response stays null for a Send indication, so nothing is sent back.
                if ((request is global::valmebex.mitavik.stun.turn.SendIndication)) {
                    this.processSendIndication(((global::valmebex.mitavik.stun.turn.SendIndication)(((global::valmebex.mitavik.stun.turn.SendIndication)(request)))), remoteAddress);
                }
                else {
                    if ((request is global::valmebex.mitavik.stun.turn.AllocateRequest)) {
                        if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                            global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("{0}Processing UDP allocate request from {1}{2}.", ((object)(prefix)), ((object)(remoteAddress.toString())), ((object)(suffix))));
                        }
                        // Each handler clears the holder at its start and fills it only when
                        // authentication runs, so a nonce failure leaves hmac null.
                        global::valmebex.mitavik.Holder hmacHolder = new global::valmebex.mitavik.Holder(null);
                        response = this.processAllocateRequest(((global::valmebex.mitavik.stun.turn.AllocateRequest)(((global::valmebex.mitavik.stun.turn.AllocateRequest)(request)))), global::valmebex.mitavik.ProtocolType.Udp, udpServerSocket, tcpServerSocket, localAddress, remoteAddress, hmacHolder);
                        hmac = ((byte[])(hmacHolder.getValue()));
                        if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                            global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("{0}Processed UDP allocate request from {1}{2}.", ((object)(prefix)), ((object)(remoteAddress.toString())), ((object)(suffix))));
                        }
                    }
                    else {
                        if ((request is global::valmebex.mitavik.stun.turn.RefreshRequest)) {
                            if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                                global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("{0}Processing UDP refresh request from {1}{2}.", ((object)(prefix)), ((object)(remoteAddress.toString())), ((object)(suffix))));
                            }
                            global::valmebex.mitavik.Holder hmacHolder = new global::valmebex.mitavik.Holder(null);
                            response = this.processRefreshRequest(((global::valmebex.mitavik.stun.turn.RefreshRequest)(((global::valmebex.mitavik.stun.turn.RefreshRequest)(request)))), remoteAddress, hmacHolder);
                            hmac = ((byte[])(hmacHolder.getValue()));
                            if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                                global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("{0}Processed UDP refresh request from {1}{2}.", ((object)(prefix)), ((object)(remoteAddress.toString())), ((object)(suffix))));
                            }
                        }
                        else {
                            if ((request is global::valmebex.mitavik.stun.turn.CreatePermissionRequest)) {
                                if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("{0}Processing UDP create-permission request from {1}{2}.", ((object)(prefix)), ((object)(remoteAddress.toString())), ((object)(suffix))));
                                }
                                global::valmebex.mitavik.Holder hmacHolder = new global::valmebex.mitavik.Holder(null);
                                response = this.processCreatePermissionRequest(((global::valmebex.mitavik.stun.turn.CreatePermissionRequest)(((global::valmebex.mitavik.stun.turn.CreatePermissionRequest)(request)))), remoteAddress, hmacHolder);
                                hmac = ((byte[])(hmacHolder.getValue()));
                                if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                                    global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("{0}Processed UDP create-permission request from {1}{2}.", ((object)(prefix)), ((object)(remoteAddress.toString())), ((object)(suffix))));
                                }
                            }
                            else {
                                if ((request is global::valmebex.mitavik.stun.turn.ChannelBindRequest)) {
                                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                                        global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("{0}Processing UDP channel-bind request from {1}{2}.", ((object)(prefix)), ((object)(remoteAddress.toString())), ((object)(suffix))));
                                    }
                                    global::valmebex.mitavik.Holder hmacHolder = new global::valmebex.mitavik.Holder(null);
                                    response = this.processChannelBindRequest(((global::valmebex.mitavik.stun.turn.ChannelBindRequest)(((global::valmebex.mitavik.stun.turn.ChannelBindRequest)(request)))), remoteAddress, hmacHolder);
                                    hmac = ((byte[])(hmacHolder.getValue()));
                                    if (global::valmebex.mitavik.Log.getIsDebugEnabled()) {
                                        global::valmebex.mitavik.Log.debug(global::valmebex.StringExtensions.format("{0}Processed UDP channel-bind request from {1}{2}.", ((object)(prefix)), ((object)(remoteAddress.toString())), ((object)(suffix))));
                                    }
                                }
                                else {
                                    // Base-server replies get no integrity attribute here, since
                                    // hmac stays null.
                                    response = base.process(request, udpServerSocket, tcpServerSocket, localAddress, remoteAddress);
                                }
                            }
                        }
                    }
                }
                // A non-null key means the handler got far enough to derive one. The reply then
                // gets MESSAGE-INTEGRITY built from that key and a FINGERPRINT attribute.
                if ((hmac != null)) {
                    response.setMessageIntegrity(new global::valmebex.mitavik.stun.MessageIntegrityAttribute(hmac));
                    response.setFingerprint(new global::valmebex.mitavik.stun.FingerprintAttribute());
                }
            }
            catch (global::System.Exception caught) {
                // Only exceptions that map to java.lang.Exception become error replies; other
                // throwables propagate to the caller.
                global::java.lang.Exception e = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(caught, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if ((e == null)) {
                    throw;
                }
                response = this.createExceptionResponse(request, remoteAddress, ((global::valmebex.mitavik.stun.Error)(new global::valmebex.mitavik.stun.ServerError(global::java.lang.Throwable.instancehelper_getMessage(e)))));
            }
            // If the request has a transaction transmit counter, it is copied into the reply.
            if ((response != null)) {
                global::valmebex.mitavik.stun.TransactionTransmitCounterAttribute requestTransactionTransmitCounter = request.getTransactionTransmitCounter();
                if ((requestTransactionTransmitCounter != null)) {
                    response.setTransactionTransmitCounter(requestTransactionTransmitCounter);
                }
            }
            return response;
        }
        
        /// <summary>
        /// Splits raw bytes. A first byte whose top two bits are 01 starts a ChannelData frame,
        /// handled here; 00 starts a STUN message, handled by the base class. readLength reports
        /// how many bytes were used, and false with readLength 0 means none were taken.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 225, 66, 109, 113, 117, 105, 105, 101, 106, 
                114, 105, 100, 117, 102, 180, 131, 99, 100, 114, 
                196, 105})]
        protected internal override bool processBuffer(global::valmebex.mitavik.DataBuffer buffer, global::valmebex.mitavik.DatagramSocket udpServerSocket, global::valmebex.mitavik.StreamSocket tcpServerSocket, global::valmebex.mitavik.ServerAddress localAddress, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.IntegerHolder readLength) {
            if ((buffer.getLength() > 0)) {
                // Example: a first byte of 0x40, from channel 0x4000, masks to 64; a STUN first
                // byte of 0x00 or 0x01 masks to 0.
                int firstByte = ((int)(buffer.read8(0) & ((sbyte)(this._requestBitmask))));
                if (((firstByte == 64) 
                            && (buffer.getLength() >= 4))) {
                    // Header: channel number at offset 0, payload length at offset 2.
                    int channelNumber = ((int)(buffer.read16(0)));
                    int contentLength = ((int)(buffer.read16(2)));
                    int totalLength = (contentLength + 4);
                    // A frame longer than the buffer is not processed; control falls through to
                    // the zero-length return.
                    if ((totalLength <= buffer.getLength())) {
                        this.processChannelData(buffer.subset(4, contentLength), channelNumber, remoteAddress);
                        readLength.setValue(totalLength);
                        // Over TCP the bytes used include padding to a multiple of four. Example:
                        // payload 13, total 17, bytes used 20.
                        if ((tcpServerSocket != null)) {
                            int paddingLeft = ((int)(readLength.getValue()) % 4);
                            if ((paddingLeft > 0)) {
                                readLength.setValue((readLength.getValue() + (4 - paddingLeft)));
                            }
                        }
                        return true;
                    }
                }
                else {
                    // Other bit patterns (10 or 11), and a 01 byte with fewer than four bytes,
                    // report zero bytes used.
                    if ((firstByte == 0)) {
                        int processedBuffer = ((int)(base.processBuffer(buffer, udpServerSocket, tcpServerSocket, localAddress, remoteAddress, readLength) ? 1 : 0));
                        return (processedBuffer != 0);
                    }
                }
            }
            // Reached for an empty buffer, an unknown first byte, or an incomplete channel frame.
            readLength.setValue(0);
            return false;
        }
        
        /// <summary>
        /// Rejects values of 0 or less and of 65535 or more by throwing a RuntimeException that
        /// wraps a plain Exception. Only start checks the value against the minimum.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 135, 162, 109, 150, 104})]
        public virtual void setAllocationPortMax(int value) {
            if (((value <= 0) 
                        || (value >= 65535))) {
                global::java.lang.Exception e = new global::java.lang.Exception("Value must be greater than 0 and less than 65,535.");
                throw new global::java.lang.RuntimeException(e);
            }
            this.__allocationPortMax = value;
        }
        
        /// <summary>
        /// Same range rule as the maximum. A minimum above the current maximum is accepted here and
        /// refused by start.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 131, 98, 109, 150, 104})]
        public virtual void setAllocationPortMin(int value) {
            if (((value <= 0) 
                        || (value >= 65535))) {
                global::java.lang.Exception e = new global::java.lang.Exception("Value must be greater than 0 and less than 65,535.");
                throw new global::java.lang.RuntimeException(e);
            }
            this.__allocationPortMin = value;
        }
        
        /// <summary>
        /// Clamps between 600 and the maximum at the time of the call; lowering the maximum later
        /// does not clamp this default again. Example with max 3600: 100 stores 600 and 9000 stores
        /// 3600.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 128, 130, 126})]
        public virtual void setDefaultAllocateLifetime(long value) {
            this.__defaultAllocateLifetime = global::valmebex.mitavik.MathAssistant.min(this.getMaxAllocateLifetime(), global::valmebex.mitavik.MathAssistant.max(this.getMinAllocateLifetime(), value));
        }
        
        /// <summary>
        /// Clamps between 600 and the refresh maximum at the time of the call.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 125, 66, 126})]
        public virtual void setDefaultRefreshLifetime(long value) {
            this.__defaultRefreshLifetime = global::valmebex.mitavik.MathAssistant.min(this.getMaxRefreshLifetime(), global::valmebex.mitavik.MathAssistant.max(this.getMinRefreshLifetime(), value));
        }
        
        /// <summary>
        /// Takes effect on the next sendDataToPeer call; nothing is cached.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 123, 161, 67, 104})]
        public virtual void setDisableBypass(bool value) {
            this._disableBypass = value;
        }
        
        /// <summary>
        /// Read on each allocate request, so a change applies to later requests only.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 120, 161, 67, 104})]
        public virtual void setForceDefaultAllocateLifetime(bool value) {
            this._forceDefaultAllocateLifetime = value;
        }
        
        /// <summary>
        /// Read on each refresh request, so a change applies to later refreshes only.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 117, 161, 67, 104})]
        public virtual void setForceDefaultRefreshLifetime(bool value) {
            this._forceDefaultRefreshLifetime = value;
        }
        
        /// <summary>
        /// Values under 600 are raised to 600. The stored default is not clamped again.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 114, 130, 115})]
        public virtual void setMaxAllocateLifetime(long value) {
            this.__maxAllocateLifetime = global::valmebex.mitavik.MathAssistant.max(this.getMinAllocateLifetime(), value);
        }
        
        /// <summary>
        /// Values under 600 are raised to 600.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 111, 98, 115})]
        public virtual void setMaxRefreshLifetime(long value) {
            this.__maxRefreshLifetime = global::valmebex.mitavik.MathAssistant.max(this.getMinRefreshLifetime(), value);
        }
        
        /// <summary>
        /// Takes effect on the next request. Nonces keep rotating either way.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 105, 129, 67, 104})]
        public virtual void setStaleNonceSecurity(bool value) {
            this._staleNonceSecurity = value;
        }
        
        /// <summary>
        /// Checks the port range before starting the base server. The nonce and its timer start
        /// only if the base start succeeds.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 102, 130, 111, 150, 108, 103, 131})]
        public override bool start(global::valmebex.mitavik.ServerAddress[] udpAddresses, global::valmebex.mitavik.ServerAddress[] tcpAddresses, global::valmebex.mitavik.ServerAddress[] tlsAddresses) {
            // Equal bounds are allowed, and then every allocation tries that one port.
            if ((this.getAllocationPortMin() > this.getAllocationPortMax())) {
                global::java.lang.Exception e = new global::java.lang.Exception("AllocationPortMin cannot be greater than AllocationPortMax.");
                throw new global::java.lang.RuntimeException(e);
            }
            // processNonce runs only after a successful base start, so requests can arrive before
            // the first nonce is set.
            if (base.start(udpAddresses, tcpAddresses, tlsAddresses)) {
                this.processNonce();
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Stops the base server first. Only when that succeeds are the nonce timer, reservations
        /// and allocations torn down.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 98, 130, 105, 109, 103, 103, 131})]
        public override bool stop() {
            if (base.stop()) {
                // _nonceTimer is set only by processNonce, so this line depends on an earlier
                // successful start.
                this._nonceTimer.stop();
                this.removeReservations();
                this.removeAllocations();
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Stores the defaults, creates the maps and locks, and generates a random realm. The port
        /// counter starts at zero, so the first allocation begins at the minimum.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/IFunction1<Lfm/mitavik/TurnAuthArgs;Lfm/mitavik/TurnAuthResult;>;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 58, 66, 105, 104, 108, 108, 109, 109, 109, 
                109, 114, 108, 108, 108, 108, 108, 104, 102, 109, 
                104})]
        public TurnServer(global::valmebex.mitavik.IFunction1 authCallback) : 
                base() {
            this._authCallback = null;
            this.__allocationPortMin = 49152;
            this.__allocationPortMax = 65535;
            this.__defaultAllocateLifetime = 600;
            this.__maxAllocateLifetime = 3600;
            this.__defaultRefreshLifetime = 600;
            this.__maxRefreshLifetime = 3600;
            // 192 keeps the top two bits of the first byte; processBuffer uses it.
            this._requestBitmask = ((byte)(global::valmebex.mitavik.BitAssistant.castByte(192)));
            this._allocationsByLocalPort = new global::java.util.HashMap();
            this._allocationsByClientAddress = new global::java.util.HashMap();
            this._allocationsLock = new global::java.lang.Object();
            this._reservations = new global::java.util.HashMap();
            this._reservationsLock = new global::java.lang.Object();
            this._nextUdpPort = 0;
            global::valmebex.mitavik.License.checkKey();
            this.setRealm(this.generateRealm());
            // The callback is stored last, after the realm has been generated.
            this._authCallback = authCallback;
        }
        
        /// <summary>
        /// Static forwarder that calls onAllocationExpired on the given server.
        /// </summary>
        [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTableAttribute(8)]
        internal static void accessOnAllocationExpired(global::valmebex.mitavik.TurnServer server, global::valmebex.mitavik.TransportAddress remoteAddress) {
            server.onAllocationExpired(remoteAddress);
            return;
        }
        
        /// <summary>
        /// Static forwarder that calls nonceTimerCallback on the given server.
        /// </summary>
        [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTableAttribute(8)]
        internal static void accessNonceTimerCallback(global::valmebex.mitavik.TurnServer server, object state) {
            server.nonceTimerCallback(state);
            return;
        }
        
        /// <summary>
        /// Static forwarder that calls expireReservedUdpSocket on the given server.
        /// </summary>
        [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTableAttribute(8)]
        internal static void accessExpireReservedUdpSocket(global::valmebex.mitavik.TurnServer server, object state) {
            server.expireReservedUdpSocket(state);
            return;
        }
        
        /// <summary>
        /// Creates the port lock shared by all instances.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                158, 61, 130, 107})]
        static TurnServer() {
            _nextUdpPortLock = new global::java.lang.Object();
        }
        
        /// <summary>
        /// Data-received callback given to allocations made with ProtocolType.Tcp. It forwards to
        /// onUdpDataReceived, exactly like UdpDataReceivedCallback.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate3<Lfm/mitavik/TurnUdpAllocation;Lfm/i" +
            "celink/TransportAddress;Lfm/mitavik/DataBuffer;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "processAllocateRequest", "(Lfm.mitavik.stun.turn.AllocateRequest;Lfm.mitavik.ProtocolType;Lfm.mitavik.Datagra" +
            "mSocket;Lfm.mitavik.StreamSocket;Lfm.mitavik.ServerAddress;Lfm.mitavik.Transport" +
            "Address;Lfm.mitavik.Holder;Lfm.mitavik.Holder;)Lfm.mitavik.stun.Message;")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate3"})]
        internal class TcpDataReceivedCallback : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate3, global::valmebex.mitavik.IAction3 {
            
            // Server the callback forwards to, set once in the constructor.
            [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal global::valmebex.mitavik.TurnServer turnServer;
            
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    158, 239, 130, 113})]
            public virtual void invoke(global::valmebex.mitavik.TurnUdpAllocation allocation, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.DataBuffer buffer) {
                this.turnServer.onUdpDataReceived(allocation, remoteAddress, buffer);
            }
            
            [IKVM.Attributes.LineNumberTableAttribute(633)]
            internal TcpDataReceivedCallback(global::valmebex.mitavik.TurnServer server) : 
                    base() {
                this.turnServer = server;
            }
            
            // Identifier string for this callback.
            [IKVM.Attributes.LineNumberTableAttribute(635)]
            public virtual string getId() {
                return "fm.mitavik.TurnServer.onUdpDataReceived";
            }
            
            // Untyped entry point that casts its three arguments and calls the typed invoke.
            [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic | IKVM.Attributes.Modifiers.Public)]
            [IKVM.Attributes.LineNumberTableAttribute(633)]
            public virtual void invoke(object obj1, object obj2, object obj3) {
                this.invoke(((global::valmebex.mitavik.TurnUdpAllocation)(((global::valmebex.mitavik.TurnUdpAllocation)(obj1)))), ((global::valmebex.mitavik.TransportAddress)(((global::valmebex.mitavik.TransportAddress)(obj2)))), ((global::valmebex.mitavik.DataBuffer)(((global::valmebex.mitavik.DataBuffer)(obj3)))));
            }
        }
        
        /// <summary>
        /// Expiry callback for allocations made with ProtocolType.Tcp. It forwards the client
        /// address to onAllocationExpired.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/TransportAddress;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "processAllocateRequest", "(Lfm.mitavik.stun.turn.AllocateRequest;Lfm.mitavik.ProtocolType;Lfm.mitavik.Datagra" +
            "mSocket;Lfm.mitavik.StreamSocket;Lfm.mitavik.ServerAddress;Lfm.mitavik.Transport" +
            "Address;Lfm.mitavik.Holder;Lfm.mitavik.Holder;)Lfm.mitavik.stun.Message;")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class TcpAllocationExpiredCallback : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1 {
            
            [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal global::valmebex.mitavik.TurnServer turnServer;
            
            [IKVM.Attributes.LineNumberTableAttribute(640)]
            internal TcpAllocationExpiredCallback(global::valmebex.mitavik.TurnServer server) : 
                    base() {
                this.turnServer = server;
            }
            
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    158, 237, 98, 111})]
            public virtual void invoke(global::valmebex.mitavik.TransportAddress remoteAddress) {
                this.turnServer.onAllocationExpired(remoteAddress);
            }
            
            [IKVM.Attributes.LineNumberTableAttribute(642)]
            public virtual string getId() {
                return "fm.mitavik.TurnServer.onAllocationExpired";
            }
            
            [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic | IKVM.Attributes.Modifiers.Public)]
            [IKVM.Attributes.LineNumberTableAttribute(640)]
            public virtual void invoke(object obj) {
                this.invoke(((global::valmebex.mitavik.TransportAddress)(((global::valmebex.mitavik.TransportAddress)(obj)))));
            }
        }
        
        /// <summary>
        /// Data-received callback for UDP allocations. It forwards peer packets to
        /// onUdpDataReceived.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate3<Lfm/mitavik/TurnUdpAllocation;Lfm/i" +
            "celink/TransportAddress;Lfm/mitavik/DataBuffer;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "processAllocateRequest", "(Lfm.mitavik.stun.turn.AllocateRequest;Lfm.mitavik.ProtocolType;Lfm.mitavik.Datagra" +
            "mSocket;Lfm.mitavik.StreamSocket;Lfm.mitavik.ServerAddress;Lfm.mitavik.Transport" +
            "Address;Lfm.mitavik.Holder;Lfm.mitavik.Holder;)Lfm.mitavik.stun.Message;")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate3"})]
        internal class UdpDataReceivedCallback : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate3, global::valmebex.mitavik.IAction3 {
            
            [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal global::valmebex.mitavik.TurnServer turnServer;
            
            [IKVM.Attributes.LineNumberTableAttribute(649)]
            internal UdpDataReceivedCallback(global::valmebex.mitavik.TurnServer server) : 
                    base() {
                this.turnServer = server;
            }
            
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    158, 235, 130, 113})]
            public virtual void invoke(global::valmebex.mitavik.TurnUdpAllocation allocation, global::valmebex.mitavik.TransportAddress remoteAddress, global::valmebex.mitavik.DataBuffer buffer) {
                this.turnServer.onUdpDataReceived(allocation, remoteAddress, buffer);
            }
            
            [IKVM.Attributes.LineNumberTableAttribute(651)]
            public virtual string getId() {
                return "fm.mitavik.TurnServer.onUdpDataReceived";
            }
            
            [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic | IKVM.Attributes.Modifiers.Public)]
            [IKVM.Attributes.LineNumberTableAttribute(649)]
            public virtual void invoke(object obj1, object obj2, object obj3) {
                this.invoke(((global::valmebex.mitavik.TurnUdpAllocation)(((global::valmebex.mitavik.TurnUdpAllocation)(obj1)))), ((global::valmebex.mitavik.TransportAddress)(((global::valmebex.mitavik.TransportAddress)(obj2)))), ((global::valmebex.mitavik.DataBuffer)(((global::valmebex.mitavik.DataBuffer)(obj3)))));
            }
        }
        
        /// <summary>
        /// Expiry callback for UDP allocations. It forwards the client address to
        /// onAllocationExpired.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/TransportAddress;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "processAllocateRequest", "(Lfm.mitavik.stun.turn.AllocateRequest;Lfm.mitavik.ProtocolType;Lfm.mitavik.Datagra" +
            "mSocket;Lfm.mitavik.StreamSocket;Lfm.mitavik.ServerAddress;Lfm.mitavik.Transport" +
            "Address;Lfm.mitavik.Holder;Lfm.mitavik.Holder;)Lfm.mitavik.stun.Message;")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class UdpAllocationExpiredCallback : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1 {
            
            [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal global::valmebex.mitavik.TurnServer turnServer;
            
            [IKVM.Attributes.LineNumberTableAttribute(656)]
            internal UdpAllocationExpiredCallback(global::valmebex.mitavik.TurnServer server) : 
                    base() {
                this.turnServer = server;
            }
            
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    158, 233, 98, 111})]
            public virtual void invoke(global::valmebex.mitavik.TransportAddress remoteAddress) {
                this.turnServer.onAllocationExpired(remoteAddress);
            }
            
            [IKVM.Attributes.LineNumberTableAttribute(658)]
            public virtual string getId() {
                return "fm.mitavik.TurnServer.onAllocationExpired";
            }
            
            [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic | IKVM.Attributes.Modifiers.Public)]
            [IKVM.Attributes.LineNumberTableAttribute(656)]
            public virtual void invoke(object obj) {
                this.invoke(((global::valmebex.mitavik.TransportAddress)(((global::valmebex.mitavik.TransportAddress)(obj)))));
            }
        }
        
        /// <summary>
        /// Timer callback made on each rotation by processNonce. It passes state on to
        /// nonceTimerCallback, which does not use it.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Ljava/lang/Object;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "processNonce", "()V")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class NonceTimerCallback : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1 {
            
            [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal global::valmebex.mitavik.TurnServer turnServer;
            
            [IKVM.Attributes.LineNumberTableAttribute(875)]
            internal NonceTimerCallback(global::valmebex.mitavik.TurnServer server) : 
                    base() {
                this.turnServer = server;
            }
            
            [IKVM.Attributes.LineNumberTableAttribute(877)]
            public virtual string getId() {
                return "fm.mitavik.TurnServer.nonceTimerCallback";
            }
            
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    158, 178, 66, 111})]
            public virtual void invoke(object state) {
                this.turnServer.nonceTimerCallback(state);
            }
        }
        
        /// <summary>
        /// Timer callback made for each reservation. Its state is the token key that
        /// expireReservedUdpSocket removes.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Ljava/lang/Object;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute(null, "tryAllocateUdpSocketReservation", "(Lfm.mitavik.ServerAddress;Lfm.mitavik.TransportAddress;ILfm.mitavik.DatagramS" +
            "ocket;Lfm.mitavik.Holder;)Z")]
        [IKVM.Attributes.ImplementsAttribute(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class ReservationExpiryCallback : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1 {
            
            [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal global::valmebex.mitavik.TurnServer turnServer;
            
            [IKVM.Attributes.LineNumberTableAttribute(1265)]
            internal ReservationExpiryCallback(global::valmebex.mitavik.TurnServer server) : 
                    base() {
                this.turnServer = server;
            }
            
            [IKVM.Attributes.LineNumberTableAttribute(1267)]
            public virtual string getId() {
                return "fm.mitavik.TurnServer.expireReservedUdpSocket";
            }
            
            // Runs whether or not the token was redeemed; expireReservedUdpSocket handles the case
            // where it was.
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                    158, 81, 130, 111})]
            public virtual void invoke(object state) {
                this.turnServer.expireReservedUdpSocket(state);
            }
        }
    }
}
#pragma warning restore 108
#pragma warning restore 162
#pragma warning restore 219
#pragma warning restore 439
#pragma warning restore 1522
#pragma warning restore 1570
#pragma warning restore 1572
#pragma warning restore 1573
#pragma warning restore 1574
#pragma warning restore 1587
#pragma warning restore 1589
#pragma warning restore 1591
#pragma warning restore 1592
