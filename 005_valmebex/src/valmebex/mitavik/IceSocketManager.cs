/*
 * Runs ICE candidate gathering on one socket and keeps the state that gathering shares: a state
 * machine guarded by a lock object passed in, local candidates keyed by their string form, relayed
 * candidates keyed by TURN server, and a per-address count of STUN requests. Subclasses own the
 * actual socket and supply the close, start, send and address members. serverBind and
 * serverAllocate build STUN Binding and TURN Allocate requests and hand them to the transaction
 * manager as scheduled items, and removeTransaction moves Started to Gathered once none are left
 * active. stop moves to Closing and asks open relayed candidates to stop. finalise runs once every
 * relayed candidate reports Closed or Failed, or at once if none are open.
 */
using System;
using valmebex.mitavik.stun;
using valmebex.mitavik.stun.turn;

namespace valmebex.mitavik
{
    internal abstract class IceSocketManager : java.lang.Object
    {
        #region Fields

        /// <summary>
        /// Current gathering state; setState changes it and refuses every change once it is Closed
        /// or Failed.
        /// </summary>
        public IceGatheringState __state;
        private Error _error;
        private IceGatherOptions _gatherOptions;
        private String _id;
        /// <summary>
        /// Maps each candidate's toString() to the candidate, so two candidates with the same
        /// string form are treated as one.
        /// </summary>
        public java.util.HashMap _localCandidates;
        private int _localPreference;
        /// <summary>
        /// Relayed candidates keyed by their TURN server's toString(); used by stop and
        /// verifyAllRelayedCandidatesStopped to decide when the socket can be closed.
        /// </summary>
        internal java.util.HashMap _localRelayedCandidates;
        /// <summary>
        /// Lock object supplied by the constructor; state changes and candidate map updates run
        /// under it.
        /// </summary>
        private Object _lock;
        private IAction1 _onAllocationMismatchException;
        private IAction3 _onIncomingData;
        private IAction1 _onLocalCandidate;
        private IAction1 _onStateChange;
        private IAction3 _onStunRequest;
        private ProtocolType _protocol;
        private IceServer _server;
        internal IceTransactionManager _transactionManager;
        /// <summary>
        /// Per-instance hash code taken from a fresh GUID, so hashCode stays fixed whatever the
        /// fields hold later.
        /// </summary>
        private int _hashCode;

        /// <summary>
        /// Counts requests sent to each IP address string; serverBind and serverAllocate both add
        /// one per call.
        /// </summary>
        private java.util.HashMap __numberOfStunRequests;

        #endregion


        #region Constructors

        /// <summary>
        /// The maps and the lock are set before the null check, so a null manager throws a
        /// RuntimeException with no manager stored. The id and the hash code come from two separate
        /// GUIDs.
        /// </summary>
        protected internal IceSocketManager(Object lockObject, IceTransactionManager manager)
        {
            __numberOfStunRequests = new java.util.HashMap();
            __state = IceGatheringState.Initial;
            _localCandidates = new java.util.HashMap();
            _localRelayedCandidates = new java.util.HashMap();
            // Hyphens are stripped so the id is one unbroken token in log lines.
            setId(Guid.newGuid().toString().Replace("-", ""));
            setLock(lockObject);
            if (manager == null) throw new java.lang.RuntimeException(new java.lang.Exception("Transaction manager cannot be null."));
            _transactionManager = manager;
            _hashCode = Guid.newGuid().hashCode();
        }

        #endregion


        #region Properties

        protected internal virtual Object getLock()
        {
            return _lock;
        }

        public virtual IceGatheringState getState()
        {
            return __state;
        }

        public virtual String getId()
        {
            return _id;
        }

        /// <summary>
        /// Setting the current value does nothing. Once the state is Closed or Failed, later calls
        /// are ignored and raise no callback. Entering Failed closes the socket, reports the error
        /// to each candidate, leaves the transaction manager and empties both maps. Entering
        /// Closing stops each candidate.
        /// </summary>
        protected internal virtual void setState(IceGatheringState value)
        {
            lock (getLock())
            {
                if (!Object.Equals(__state, value))
                {
                    // The handler is read before the change, and stop() clears it before closing
                    // from Initial, so that path raises no callback.
                    IAction1 stateChange = getOnStateChange();
                    if (!Object.Equals(__state, IceGatheringState.Closed) && !Object.Equals(__state, IceGatheringState.Failed))
                    {
                        __state = value;
                        if (Object.Equals(__state, IceGatheringState.Failed))
                        {
                            try
                            {
                                closeSocket();
                            }
                            catch (System.Exception ex)
                            {
                                // Only Java-mapped exceptions are swallowed, so candidates are
                                // still told of the error when the close fails. Any other
                                // exception propagates and skips the cleanup below.
                                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception)) throw;
                            }
                            // toArray takes a snapshot, so a candidate's handler can change the
                            // map without breaking the loop, and the maps are cleared only after
                            // every candidate is notified.
                            foreach (IceCandidate item in HashMapExtensions.getValues(_localCandidates).toArray())
                                item.notifyOfSocketError(getError());
                            if (_transactionManager != null) _transactionManager.remove(this);
                            _localCandidates.clear();
                            _localRelayedCandidates.clear();
                        }
                        else
                        {
                            if (Object.Equals(__state, IceGatheringState.Closing))
                            {
                                foreach (IceCandidate item in HashMapExtensions.getValues(_localCandidates).toArray())
                                    item.stop();
                            }
                        }
                        // The handler runs while the lock is held, so it must not wait on another
                        // thread that needs the same lock.
                        if (stateChange != null) stateChange.invoke(this);
                    }
                }
            }
        }

        private void setId(String value)
        {
            _id = value;
        }

        protected internal virtual void setLock(Object value)
        {
            _lock = value;
        }

        #endregion


        #region Methods

        /// <summary>
        /// An empty relayed map counts as all stopped, so finalise runs at once. One candidate in
        /// any state other than Closed or Failed delays it.
        /// </summary>
        protected internal virtual void verifyAllRelayedCandidatesStopped()
        {
            lock (getLock())
            {
                bool allStopped = true;
                foreach (IceLocalRelayedCandidate relayedCandidate in HashMapExtensions.getValues(_localRelayedCandidates).toArray())
                {
                    if (!Object.Equals(relayedCandidate.getRelayState(), IceLocalRelayedCandidateState.Closed) && !Object.Equals(relayedCandidate.getRelayState(), IceLocalRelayedCandidateState.Failed))
                    {
                        allStopped = false;
                    }
                }
                if (allStopped) finalise();
            }
        }

        public virtual IAction1 getOnLocalCandidate()
        {
            return _onLocalCandidate;
        }

        /// <summary>
        /// Gathering lasts as long as the transaction manager has any active transaction for this
        /// manager.
        /// </summary>
        protected internal virtual bool getIsGathering()
        {
            return _transactionManager.hasActiveTransactions(this);
        }

        protected internal virtual java.util.HashMap getNumberOfStunRequests()
        {
            return __numberOfStunRequests;
        }

        protected internal virtual IceGatherOptions getGatherOptions()
        {
            return _gatherOptions;
        }

        public virtual IAction1 getOnStateChange()
        {
            return _onStateChange;
        }

        public virtual Error getError()
        {
            return _error;
        }

        public virtual void setOnLocalCandidate(IAction1 value)
        {
            _onLocalCandidate = value;
        }

        public virtual void setOnStateChange(IAction1 value)
        {
            _onStateChange = value;
        }

        internal virtual void setOnIncomingData(IAction3 value)
        {
            _onIncomingData = value;
        }

        public virtual void setOnAllocationMismatchException(IAction1 value)
        {
            _onAllocationMismatchException = value;
        }

        /// <summary>
        /// Detaches from the transaction manager and empties both maps, then closes the socket and
        /// moves to Closed unless already Closed. From Failed, closeSocket runs again but setState
        /// leaves Failed unchanged. If closeSocket throws a Java exception, setState is skipped and
        /// the failure is only logged.
        /// </summary>
        private void finalise()
        {
            lock (getLock())
            {
                if (_transactionManager != null) _transactionManager.remove(this);
                _localCandidates.clear();
                _localRelayedCandidates.clear();
                if (Object.Equals(getState(), IceGatheringState.Closed))
                {
                    Log.debug(new java.lang.StringBuilder().append("Socket manager ").append(getId()).append(" is already closed while finalising. This is OK.").toString());
                }
                else
                {
                    try
                    {
                        closeSocket();
                        setState(IceGatheringState.Closed);
                        Log.debug(new java.lang.StringBuilder().append("Closed socket manager ").append(getId()).append(".").toString());
                    }
                    catch (System.Exception exception)
                    {
                        var ex = ikvm.runtime.Util.mapException(exception);
                        if (!(ex is java.lang.Exception)) throw;
                        Log.debug(new java.lang.StringBuilder().append("Closed socket manager ").append(getId()).append(". ").append(ex).toString());
                    }
                }
            }
        }

        internal virtual bool getIsTerminatingOrTerminated()
        {
            // True for Closing, Closed and Failed, the three states from which stop() does not
            // start a new shutdown.
            return Object.Equals(getState(), IceGatheringState.Closing) || Object.Equals(getState(), IceGatheringState.Closed) || Object.Equals(getState(), IceGatheringState.Failed);
        }

        public virtual int getLocalPreference()
        {
            return _localPreference;
        }

        public virtual IAction1 getOnAllocationMismatchException()
        {
            return _onAllocationMismatchException;
        }

        internal virtual IAction3 getOnIncomingData()
        {
            return _onIncomingData;
        }

        internal virtual IAction3 getOnStunRequest()
        {
            return _onStunRequest;
        }

        public virtual ProtocolType getProtocol()
        {
            return _protocol;
        }

        internal virtual IceServer getServer()
        {
            return _server;
        }

        protected internal abstract void closeSocket();

        public override int hashCode()
        {
            return this._hashCode;
        }

        /// <summary>
        /// Relayed state changes matter only while Closing. A candidate reaching Closed or Failed
        /// triggers a recheck that may finalise the manager.
        /// </summary>
        protected internal virtual void processRelayedCandidateStateChanged(IceLocalRelayedCandidateState candidateState)
        {
            lock (getLock())
            {
                if (Object.Equals(getState(), IceGatheringState.Closing))
                {
                    if (Object.Equals(candidateState, IceLocalRelayedCandidateState.Closed) || Object.Equals(candidateState, IceLocalRelayedCandidateState.Failed))
                    {
                        verifyAllRelayedCandidatesStopped();
                    }
                }
            }
        }

        /// <summary>
        /// A candidate whose string form is already registered is dropped. A duplicate relayed
        /// candidate has its relay transactions stopped with false, and no callback is raised. A
        /// new candidate is stored, relayed ones are also indexed by TURN server, and only then is
        /// the handler told.
        /// </summary>
        protected internal virtual void raiseLocalCandidate(IceCandidate localCandidate)
        {
            String key = localCandidate.toString();
            lock (getLock())
            {
                if (_localCandidates.containsKey(key))
                {
                    if (Object.Equals(localCandidate.getType(), CandidateType.Relayed))
                    {
                        ((IceLocalRelayedCandidate)localCandidate).stopRelayTransactions(false);
                    }
                    return;
                }
                HashMapExtensions.set(HashMapExtensions.getItem(_localCandidates), localCandidate.toString(), localCandidate);

                if (Object.Equals(localCandidate.getType(), CandidateType.Relayed))
                {
                    IceLocalRelayedCandidate relayedCandidate = (IceLocalRelayedCandidate)localCandidate;
                    String serverKey = relayedCandidate.getTurnServer().toString();
                    HashMapExtensions.add(_localRelayedCandidates, serverKey, relayedCandidate);
                }
            }
            // The handler is invoked after the lock is released, unlike the state change handler.
            IAction1 onLocalCandidate = getOnLocalCandidate();
            if (onLocalCandidate != null)
                onLocalCandidate.invoke(localCandidate);
        }

        /// <summary>
        /// Returns the candidate already registered under the same string form, or stores the given
        /// one, raises it to the handler and returns it. Callers should use the returned instance.
        /// </summary>
        internal virtual IceCandidate registerLocalPeerReflexiveCandidate(IceLocalReflexiveCandidate candidate)
        {
            IceCandidate registeredCandidate = null;
            lock (getLock())
            {
                String key = ((IceCandidate)candidate).toString();
                Holder holder = new Holder(null);
                bool found = HashMapExtensions.tryGetValue(_localCandidates, key, holder);
                registeredCandidate = (IceCandidate)holder.getValue();
                if (!found)
                {
                    HashMapExtensions.set(HashMapExtensions.getItem(_localCandidates), key, candidate);
                }
            }
            // Null means nothing was registered under this key, so the new candidate is announced
            // outside the lock.
            if (registeredCandidate == null)
            {
                IAction1 onLocalCandidate = getOnLocalCandidate();
                if (onLocalCandidate != null) onLocalCandidate.invoke(candidate);
                return candidate;
            }
            return registeredCandidate;
        }

        /// <summary>
        /// The transaction is removed before taking the lock. Only a manager in Started moves to
        /// Gathered when its last active transaction goes, so Initial or terminating states are
        /// left as they are.
        /// </summary>
        protected internal virtual void removeTransaction(ScheduledItem item)
        {
            _transactionManager.remove(item, this);
            lock (getLock())
            {
                if (!getIsGathering() && Object.Equals(getState(), IceGatheringState.Started))
                {
                    setState(IceGatheringState.Gathered);
                }
            }
        }

        /// <summary>
        /// Builds a TURN Allocate request for a UDP relay with EVEN-PORT false and the username,
        /// and queues it as a scheduled item with a backoff multiplier of 2. Gather options must
        /// already be set, since they supply the request timeout. raiseStun is passed on so the
        /// response handling can also raise server reflexive candidates.
        /// </summary>
        protected internal virtual void serverAllocate(String username, String password, String ipAddress, int port, bool raiseStun, String nonce, String realm, IAction1 sendMessage, IAction1 onResponse, IAction1 onTimeout)
        {
            int raiseStunValue = (raiseStun) ? 1 : 0;
            // The first request to an address stores 1; each later one adds 1 to the stored count.
            if (getNumberOfStunRequests().containsKey(ipAddress))
            {
                HashMapExtensions.set(HashMapExtensions.getItem(getNumberOfStunRequests()), ipAddress, java.lang.Integer.valueOf(((java.lang.Integer)HashMapExtensions.getItem(getNumberOfStunRequests()).get(ipAddress)).intValue() + 1));
            }
            else
            {
                HashMapExtensions.set(HashMapExtensions.getItem(getNumberOfStunRequests()), ipAddress, java.lang.Integer.valueOf(1));
            }
            AllocateRequest request = new AllocateRequest();
            request.setRequestedTransport(new RequestedTransportAttribute(RequestedTransportAttribute.getUdpProtocol()));
            request.setEvenPort(new EvenPortAttribute(false));
            request.setUsername(new UsernameAttribute(username));
            int has_realm = 0;
            if (!StringExtensions.isNullOrEmpty(realm))
            {
                has_realm = 1;
                request.setRealm(new RealmAttribute(realm));
            }
            int has_nonce = 0;
            if (!StringExtensions.isNullOrEmpty(nonce))
            {
                has_nonce = 1;
                request.setNonce(new NonceAttribute(nonce));
            }
            // MESSAGE-INTEGRITY is added only when both realm and nonce are known. A first
            // Allocate sent without them carries no integrity, and a retry with the values the
            // server returned is signed.
            if (has_realm != 0 && has_nonce != 0)
            {
                // The long-term credential key is derived from username, realm and password, as in
                // the STUN long-term credential mechanism.
                request.setMessageIntegrity(new MessageIntegrityAttribute(valmebex.mitavik.stun.Utility.createLongTermKey(username, realm, password)));
            }
            // An IPv6 server address makes the request ask for an IPv6 relay; otherwise the
            // attribute is left out.
            if (Object.Equals(LocalNetwork.getAddressType(ipAddress), AddressType.Ipv6))
            {
                request.setRequestedAddressFamily(new RequestedAddressFamilyAttribute((int)valmebex.mitavik.stun.AddressFamily.getIPv6()));
            }
            TransportAddress address = new TransportAddress(ipAddress, port);
            IceSendMessageArgs args = new IceSendMessageArgs(request, address);
            args.setRelayPassword(password);
            args.setRaiseServerReflexiveCandidates(raiseStunValue != 0);
            args.setOnResponse(onResponse);
            ScheduledItem item = new ScheduledItem(sendMessage, 0, 100, getGatherOptions().getStunRequestTimeout(), ScheduledItem.getUnset());
            item.setState(args);
            item.setIntervalBackoffMultiplier(2f);
            item.setTimeoutCallback(onTimeout);
            // Only Allocate transactions record detailed invocation times; serverBind does not set
            // this.
            item.setRecordDetailedInvocationTimes(true);
            _transactionManager.addTransaction(item, this);
        }

        /// <summary>
        /// Sends a STUN Binding request to the given address with an optional nonce and no message
        /// integrity. It uses the same retry schedule, backoff and timeout source as
        /// serverAllocate.
        /// </summary>
        protected internal virtual void serverBind(TransportAddress address, String nonce, IAction1 sendMessage, IAction1 onResponse, IAction1 onTimeout)
        {
            var ipAddress = address.getIPAddress();
            // Seeding 0 and then adding 1 gives the same count as serverAllocate: 1 for the first
            // request, then +1 each time.
            if (!getNumberOfStunRequests().containsKey(ipAddress))
            {
                HashMapExtensions.set(HashMapExtensions.getItem(getNumberOfStunRequests()), ipAddress, java.lang.Integer.valueOf(0));
            }
            HashMapExtensions.set(HashMapExtensions.getItem(getNumberOfStunRequests()), ipAddress, java.lang.Integer.valueOf(((java.lang.Integer)HashMapExtensions.getItem(getNumberOfStunRequests()).get(ipAddress)).intValue() + 1));
            BindingRequest request = new BindingRequest();
            if (!StringExtensions.isNullOrEmpty(nonce))
            {
                request.setNonce(new NonceAttribute(nonce));
            }
            IceSendMessageArgs args = new IceSendMessageArgs(request, address);
            args.setOnResponse(onResponse);
            ScheduledItem item = new ScheduledItem(sendMessage, 0, 100, getGatherOptions().getStunRequestTimeout(), ScheduledItem.getUnset());
            item.setState(args);
            item.setIntervalBackoffMultiplier(2f);
            item.setTimeoutCallback(onTimeout);
            _transactionManager.addTransaction(item, this);
        }
        protected internal virtual void setError(Error value)
        {
            _error = value;
        }

        protected internal virtual void setGatherOptions(IceGatherOptions value)
        {
            _gatherOptions = value;
        }

        public virtual void setLocalPreference(int value)
        {
            _localPreference = value;
        }

        protected internal virtual void setNumberOfStunRequests(java.util.HashMap value)
        {
            __numberOfStunRequests = value;
        }

        internal virtual void setOnStunRequest(IAction3 value)
        {
            _onStunRequest = value;
        }

        public virtual void setProtocol(ProtocolType value)
        {
            _protocol = value;
        }

        internal virtual void setServer(IceServer value)
        {
            _server = value;
        }

        #endregion

        /// <summary>
        /// Returns true when a shutdown is under way or done by this call, and false when the
        /// manager was already Closed or Failed. From Initial, handlers are cleared and the state
        /// moves straight to Closed without calling closeSocket. Otherwise the state moves to
        /// Closing and open relayed candidates are asked to stop.
        /// </summary>
        public virtual bool stop()
        {
            lock (getLock())
            {
                Log.debug(new java.lang.StringBuilder().append("Closing socket manager ").append(getId()).append(".").toString());
                if (Object.Equals(getState(), IceGatheringState.Closing))
                {
                    Log.debug(new java.lang.StringBuilder().append("Socket manager ").append(getId()).append(" is already closing.").toString());
                    return true;
                }
                if (Object.Equals(getState(), IceGatheringState.Closed) || Object.Equals(getState(), IceGatheringState.Failed))
                {
                    String str = (!Object.Equals(getState(), IceGatheringState.Closed)) ? "failed" : "closed";
                    Log.debug(new java.lang.StringBuilder().append("Socket manager ").append(getId()).append(" is already ").append(str).append(".").toString());
                    return false;
                }
                if (Object.Equals(getState(), IceGatheringState.Initial))
                {
                    setOnLocalCandidate(null);
                    setOnStateChange(null);
                    setOnIncomingData(null);
                    setOnAllocationMismatchException(null);
                    setState(IceGatheringState.Closed);
                    Log.debug(new java.lang.StringBuilder().append("Closed socket manager ").append(getId()).append(".").toString());
                    return true;
                }
                // Entering Closing already stops every local candidate through setState, before
                // the relayed candidates below are handled.
                setState(IceGatheringState.Closing);
                var relayedCandidates = new java.util.ArrayList();
                foreach (IceLocalRelayedCandidate item in HashMapExtensions.getValues(_localRelayedCandidates).toArray())
                {
                    // Only open relayed candidates are counted. Ones already closed do not hold up
                    // finalise here, though verifyAllRelayedCandidatesStopped later checks every
                    // entry's relay state.
                    if (item.getOpen()) relayedCandidates.add(item);
                }
                if (ArrayListExtensions.getCount(relayedCandidates) == 1)
                {

                    Log.debug(new java.lang.StringBuilder().append("Will shut down 1 relay candidate while shutting down socket manager "+getId() + ".").toString());                    
                }
                else if (ArrayListExtensions.getCount(relayedCandidates) > 1)
                {

                    Log.debug(new java.lang.StringBuilder().append("Will shut down ").append(java.lang.Integer.valueOf(ArrayListExtensions.getCount(relayedCandidates)).toString().ToString()).append(" relay candidates while shutting down socket manager ").append(getId()).append(".").toString());
                }
                foreach (IceLocalRelayedCandidate item in relayedCandidates)
                {
                    item.stopRelayTransactions(true);
                }
                // With no open relays the manager finalises now. Otherwise closing finishes when
                // processRelayedCandidateStateChanged sees every relayed candidate Closed or
                // Failed.
                if (ArrayListExtensions.getCount(relayedCandidates) == 0) finalise();
                return true;
            }
        }

        protected internal abstract void sendApplicationData(DataBuffer db, IceCandidate ic, TransportAddress ta);

        /// <summary>
        /// With a relay, the payload is wrapped in a TURN Send indication whose XOR-PEER-ADDRESS is
        /// the real destination. The indication is written into a buffer sized to its length and
        /// addressed to the relay. Without a relay, buffer and address pass through unchanged.
        /// Results go out through the two holders.
        /// </summary>
        protected internal virtual void turnPreProcess(DataBuffer buffer, TransportAddress address, TransportAddress relay, Holder newBuffer, Holder newAddress)
        {
            if (relay != null)
            {
                valmebex.mitavik.stun.turn.SendIndication indication = new SendIndication();
                // The peer address is XOR-encoded with the indication's own transaction id, which
                // the STUN XOR encoding needs for IPv6 addresses.
                indication.setXorPeerAddress(new XorPeerAddressAttribute(address.getIPAddress(), address.getPort(), indication.getTransactionId()));
                indication.setData(new DataAttribute(buffer));
                newBuffer.setValue(DataBuffer.allocate(indication.getLength()));
                indication.writeTo((DataBuffer)newBuffer.getValue());
                newAddress.setValue(relay);
            }
            else
            {
                newBuffer.setValue(buffer);
                newAddress.setValue(address);
            }
        }
        public abstract bool start(IceGatherOptions igo);

        internal abstract long getAdapterSpeed();

        internal abstract String getLocalIpAddress();

        internal abstract int getLocalPort();
    }
}
