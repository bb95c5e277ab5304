/*
 * Manages a local ICE candidate whose address is a relayed allocation on a TURN server. It keeps
 * that allocation alive by registering Refresh transactions with the shared IceTransactionManager,
 * tracks when the allocation expires and the round-trip time to the relay, and tears the
 * allocation down with a zero-lifetime Refresh. Each scheduled item carries an IceSendMessageArgs
 * as its state, and small nested action classes route the manager's send, response, failure and
 * timeout callbacks back to private handlers here. Every relay state change goes through
 * setRelayState, which fires the state-changed callback and moves the base candidate state. The
 * usual order is: construct with a positive lifetime, call startScheduleRefreshTransactions, and
 * later call stopRelayTransactions.
 */
using System;
using valmebex.mitavik.stun;
using valmebex.mitavik.stun.turn;
using Attribute = valmebex.mitavik.stun.Attribute;

namespace valmebex.mitavik
{
    /// <summary>
    /// Locking uses getLock() from the base candidate. C# locks are reentrant, so a method that
    /// already holds the lock can call setRelayState, which locks again, without deadlocking
    /// itself.
    /// </summary>
    internal class IceLocalRelayedCandidate : IceCandidate
    {
        /// <summary>
        /// Shuts the relay down locally without sending anything to the server. The candidate is
        /// handed as a whole to the manager's remove, unlike other paths that remove one item or
        /// id. Both ids are then cleared, so _RefreshScheduled reads false afterwards. The state
        /// moves to Closed even when there is no manager.
        /// </summary>
        internal virtual void processDSMFailure()
        {
            lock (getLock())
            {
                if (__transactionManager != null)
                {
                    __transactionManager.remove(this);
                    __refreshItemId = null;
                    __deallocateItemId = null;
                }
                setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Closed);
            }
        }

        /// <summary>
        /// The relay address given at construction; every refresh, deallocate and permission
        /// message from this class is addressed to it.
        /// </summary>
        public virtual TransportAddress getTurnServer()
        {
            return __turnServer;
        }

        public virtual IceLocalRelayedCandidateState getRelayState()
        {
            return __relayState;
        }

        /// <summary>
        /// Written only from processRefreshResponse, and only when the manager reports a positive
        /// instantaneous RTT for a refresh reply.
        /// </summary>
        internal virtual void setLastRelayServerRoundTripTime(int value)
        {
            _lastRelayServerRoundTripTime = value;
        }

        public virtual int getLastRelayServerRoundTripTime()
        {
            return _lastRelayServerRoundTripTime;
        }

        /// <summary>
        /// Starts at -1 from the constructor, which means no sample has been folded in yet. The
        /// current value is passed back into calculateSmoothedRtt as the previous estimate.
        /// </summary>
        public virtual int getSmoothedRelayServerRoundTripTime()
        {
            return __smoothedRelayServerRoundTripTime;
        }

        public virtual void setSmoothedRelayServerRoundTripTime(int value)
        {
            __smoothedRelayServerRoundTripTime = value;
        }

        /// <summary>
        /// Replaced when the server answers with a stale-nonce error. Later requests read it
        /// through getNonce when they are built, so only messages built after the change carry the
        /// new nonce.
        /// </summary>
        internal virtual void setNonce(string value)
        {
            _nonce = value;
        }

        /// <summary>
        /// Builds a CreatePermissionRequest for the given peer IP but does not send it; the caller
        /// submits it. The peer port is 0 because TURN permissions cover an IP address only. The
        /// XOR-peer-address is encoded with the request's own transaction id, so the request must
        /// exist before the attribute is built. The message also carries username, realm, the
        /// current nonce and an integrity key derived from the long-term credentials.
        /// </summary>
        internal virtual valmebex.mitavik.stun.turn.CreatePermissionRequest generatePermissionRequest(string ipAddress)
        {
            valmebex.mitavik.stun.turn.CreatePermissionRequest request = new valmebex.mitavik.stun.turn.CreatePermissionRequest();
            request.setXorPeerAddress(new valmebex.mitavik.stun.turn.XorPeerAddressAttribute(ipAddress, 0, request.getTransactionId()));
            request.setUsername(new valmebex.mitavik.stun.UsernameAttribute(__turnUsername));
            request.setRealm(new valmebex.mitavik.stun.RealmAttribute(__turnRealm));
            request.setNonce(new valmebex.mitavik.stun.NonceAttribute(getNonce()));
            request.setMessageIntegrity(new valmebex.mitavik.stun.MessageIntegrityAttribute(valmebex.mitavik.stun.Utility.createLongTermKey(__turnUsername, __turnRealm, __turnPassword)));
            return request;
        }

        /// <summary>
        /// Behaviour depends on whether a refresh is registered. With none registered, an Allocated
        /// relay is closed locally with no server message, Refreshing raises a RuntimeException out
        /// of the lock, and other states are left unchanged. With a refresh registered, that
        /// transaction is removed first so it cannot fire during teardown. Then the relay is either
        /// deallocated on the server or closed locally.
        /// </summary>
        public virtual void stopRelayTransactions(bool deallocate)
        {
            lock (getLock())
            {
                if (!_RefreshScheduled)
                {
                    if (object.Equals(getRelayState(), valmebex.mitavik.IceLocalRelayedCandidateState.Allocated))
                    {
                        setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Closed);
                    }
                    else
                    {
                        if (object.Equals(getRelayState(), valmebex.mitavik.IceLocalRelayedCandidateState.Refreshing))
                        {
                            throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Inconsistent state {0} of the local relayed candidate when stop request received.", getRelayState().toString())));
                        }
                    }
                }
                else
                {
                    // Removing the id before deallocating matters. It makes _RefreshScheduled
                    // false, so any refresh reply that arrives late no longer extends the lifetime
                    // or reports a failure.
                    if (__transactionManager != null && !StringExtensions.isNullOrEmpty(__refreshItemId))
                    {
                        __transactionManager.remove(__refreshItemId, this);
                        __refreshItemId = null;
                    }

                    if (deallocate)
                    {
                        this.deallocate();
                    }
                    else
                    {
                        // Stepping through Closing before Closed fires the state-changed callback
                        // twice. Listeners therefore see the same two states as on the deallocate
                        // path.
                        setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Closing);
                        setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Closed);
                    }
                }
            }
        }

        /// <summary>
        /// Only Allocated and Refreshing count as open; Closing, Closed and Failed do not.
        /// </summary>
        public virtual bool getOpen()
        {
            return object.Equals(__relayState, valmebex.mitavik.IceLocalRelayedCandidateState.Allocated) || object.Equals(__relayState, valmebex.mitavik.IceLocalRelayedCandidateState.Refreshing);
        }

        /// <summary>
        /// The hash is fixed per instance from a Guid generated in the constructor. Two candidates
        /// with the same address and port therefore hash differently.
        /// </summary>
        public override int hashCode()
        {
            return __hashCode;
        }

        /// <summary>
        /// The lifetime is in seconds and expiry is kept in scheduler milliseconds. For example, a
        /// lifetime of 600 gives an expiry 600000 after the current time. A lifetime of 0 or less
        /// starts the relay Closed. No callback fires here, because _onRelayStateChanged is still
        /// null when the state is first set.
        /// </summary>
        public IceLocalRelayedCandidate(object lockObject, string foundation, ProtocolType protocol, string address, int port, string relatedAddress, int relatedPort, long lifetime, string turnUserName, string turnPassword, string nonce, string turnRealm, TransportAddress server, IceTransactionManager manager, int stunRequestTimeout)
            : base(lockObject, foundation, protocol, address, port, CandidateType.Relayed, relatedAddress, relatedPort)
        {
            __stunRequestTimeout = valmebex.mitavik.ScheduledItem.getUnset();
            __smoothedRelayServerRoundTripTime = -1;
            __expires = (valmebex.mitavik.Scheduler.getCurrentTime() + (lifetime * 1000));
            if (lifetime > 0)
            {
                setRelayState(IceLocalRelayedCandidateState.Allocated);
            }
            else
            {
                setRelayState(IceLocalRelayedCandidateState.Closed);
            }
            __turnServer = server;
            __turnUsername = turnUserName;
            __turnPassword = turnPassword;
            setNonce(nonce);
            __turnRealm = turnRealm;
            __transactionManager = manager;
            // The hash is fixed here once and returned by hashCode for the object's whole
            // lifetime.
            __hashCode = valmebex.mitavik.Guid.newGuid().hashCode();
            // This timeout is used only for deallocate items; refresh items use a fixed 15000
            // instead.
            __stunRequestTimeout = stunRequestTimeout;
        }

        /// <summary>
        /// Read at build time by every request this class creates. A stale-nonce error changes what
        /// later builds see.
        /// </summary>
        internal virtual string getNonce()
        {
            return _nonce;
        }

        /// <summary>
        /// The callback is invoked inside the candidate lock with the new state. It should not
        /// block for long, because other threads waiting on the same lock will stall.
        /// </summary>
        public virtual void setOnRelayStateChanged(valmebex.mitavik.IAction1 value)
        {
            _onRelayStateChanged = value;
        }

        public virtual valmebex.mitavik.IAction1 getOnRelayStateChanged()
        {
            return _onRelayStateChanged;
        }

        /// <summary>
        /// Schedules the first refresh only when the relay is Allocated. Its first run is placed 60
        /// seconds before expiry by generateAllocationRefreshScheduledItem. Storing the returned id
        /// is what makes _RefreshScheduled true. A call while a refresh is already registered and
        /// the relay is open does nothing.
        /// </summary>
        public virtual void startScheduleRefreshTransactions()
        {
            lock (getLock())
            {
                if (!_RefreshScheduled || !getOpen())
                {
                    lock (getLock())
                    {
                        if (object.Equals(getRelayState(), valmebex.mitavik.IceLocalRelayedCandidateState.Allocated))
                        {
                            valmebex.mitavik.ScheduledItem si = generateAllocationRefreshScheduledItem();
                            __refreshItemId = __transactionManager.addTransaction(si, this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a reply to a refresh. Replies that are not a RefreshResponse are ignored. A
        /// valid reply moves the expiry forward. A stale nonce or allocation mismatch leads to a
        /// retry within the remaining time budget. Any other error is reported as a refresh
        /// failure.
        /// </summary>
        private void processRefreshResponse(valmebex.mitavik.IceSendRequestSuccessArgs e)
        {
            if (e.getResponse() is valmebex.mitavik.stun.turn.RefreshResponse)
            {
                valmebex.mitavik.ScheduledItem item = e.getItem();
                valmebex.mitavik.IceSendMessageArgs message = (valmebex.mitavik.IceSendMessageArgs)item.getState();
                // This is the time budget left for retries: the item's invocation lifetime limit
                // plus its original send time, minus now. For example, a 15000 limit first sent at
                // T, read at T+4000, leaves 11000.
                int invocationLifetimeLimitLeft = (int)((item.getInvocationLifetimeLimit() + item.getOriginalInvocationTime()) - valmebex.mitavik.Scheduler.getCurrentTime());
                valmebex.mitavik.Error error = valmebex.mitavik.IceDatagramSocketManager.validateResponse(message, e.getResponse(), e.getRemoteAddress());
                {
                    // RTT is recorded even when validation fails below, because an error reply
                    // still measures the trip to the relay.
                    int rtt = __transactionManager.calculateInstantaneousRtt(e, true);
                    if (rtt > 0)
                    {
                        setLastRelayServerRoundTripTime(__transactionManager.calculateInstantaneousRtt(e, true));
                        setSmoothedRelayServerRoundTripTime(IceTransactionManager.calculateSmoothedRtt(rtt, getSmoothedRelayServerRoundTripTime()));
                    }
                }
                if (error == null)
                {
                    valmebex.mitavik.stun.turn.LifetimeAttribute l = e.getResponse().getLifetime();
                    // A reply without a lifetime attribute, or one arriving after the refresh was
                    // stopped, leaves the expiry as it is.
                    if (l != null && _RefreshScheduled)
                    {
                        if (Log.getIsDebugEnabled())
                        {
                            Log.debug(StringExtensions.format("Allocation extended by {0} seconds for {1}.", LongExtensions.toString(java.lang.Long.valueOf(l.getLifetime())), this.toString()));
                        }
                        // The lifetime is in seconds. For example, 600 sets expiry to now+600000,
                        // and setExpires then registers a new refresh due 540000 from now under a
                        // new id. The answered item is removed just after.
                        setExpires(Scheduler.getCurrentTime() + (l.getLifetime() * 1000));
                    }
                    __transactionManager.remove(item, this);
                }
                else
                {
                    if (object.Equals(error.getErrorCode(), ErrorCode.StaleNonce))
                    {
                        StaleNonceError sn = (valmebex.mitavik.stun.StaleNonceError)error;
                        // The new nonce is stored here so the retry built below carries it.
                        setNonce(((NonceAttribute)sn.getNonce()).getValue());
                    }
                    else if (object.Equals(error.getErrorCode(), ErrorCode.AllocationMismatch))
                    {
                        // OK
                    }
                    else
                    {
                        // Any other error is final. The refresh stops and the relay moves to
                        // Failed with an AllocationFailure error.
                        string desc = StringExtensions.format("Refresh request failed for {0}. {1}", this.toString(), error.getDescription());
                        Error err = new Error(ErrorCode.AllocationFailure, new java.lang.Exception(desc));
                        Log.error(StringExtensions.format(desc));
                        processRefreshFailure(err);
                        return;
                    }
                    // A retry happens only while budget remains and the refresh is still
                    // registered; otherwise the attempt is handled as a timeout.
                    if (invocationLifetimeLimitLeft > 0 && _RefreshScheduled)
                    {
                        __transactionManager.remove(item, this);
                        valmebex.mitavik.ScheduledItem si = generateAllocationRefreshScheduledItem();
                        // The retry inherits only the remaining budget, so all attempts together
                        // stay within the original window. It starts after 100.
                        si.setInvocationLifetimeLimit(invocationLifetimeLimitLeft);
                        si.setDelay(100);
                        lock (getLock())
                        {
                            // This check stops a retry from being registered when the relay was
                            // closed by another path while this reply was being handled.
                            if (!object.Equals(getRelayState(), valmebex.mitavik.IceLocalRelayedCandidateState.Closed))
                            {
                                __refreshItemId = __transactionManager.addTransaction(si, this);
                            }
                        }
                    }
                    else
                    {
                        processRefreshTimedout(item);
                    }
                }
            }
        }

        /// <summary>
        /// Called by the refresh item's timeout callback, or directly when a retry has no budget
        /// left. It removes the item, logs the target and local address, and fails the refresh with
        /// ResponseTimeout.
        /// </summary>
        private void processRefreshTimedout(valmebex.mitavik.ScheduledItem item)
        {
            valmebex.mitavik.IceSendMessageArgs message = (valmebex.mitavik.IceSendMessageArgs)item.getState();
            __transactionManager.remove(item, this);
            TransportAddress localAddress = getTransportAddress();
            // The local address can be null, so an empty string is logged in its place.
            string localTransportAddress = localAddress != null ? localAddress.toString() : StringExtensions.empty;
            // The format arguments are out of order: {2} is the local address, {0} the server IP
            // and {1} the server port.
            string description = StringExtensions.format("Refresh request request from {2} to {0}:{1} timed out.", message.getAddress().getIPAddress(), IntegerExtensions.toString(java.lang.Integer.valueOf(message.getAddress().getPort())), localTransportAddress);
            Log.error(description);
            valmebex.mitavik.Error error = new valmebex.mitavik.Error(ErrorCode.ResponseTimeout, new java.lang.Exception(description));
            processRefreshFailure(error);
        }

        /// <summary>
        /// The error from the manager may be null. In that case the log gets an empty detail, and
        /// the null is passed on to processRefreshFailure and then to setError.
        /// </summary>
        private void processRefreshExecutionFailed(valmebex.mitavik.IceSendRequestFailureArgs e)
        {
            Error error = e.getError();
            string errorDetails = (error == null) ? "" : error.getDescription();
            Log.error(StringExtensions.format(StringExtensions.format("Refresh request failed for {0}. {1}", (object)this.toString(), (object)errorDetails)));
            processRefreshFailure(error);
        }

        /// <summary>
        /// Moves the relay to Closing, then sends a Refresh with lifetime 0, which in TURN deletes
        /// the allocation. The reply, failure and timeout handlers below finish the move to Closed.
        /// The method takes no lock itself; stopRelayTransactions calls it while holding the lock.
        /// </summary>
        public virtual void deallocate()
        {
            setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Closing);
            valmebex.mitavik.stun.turn.RefreshRequest refreshRequest = new valmebex.mitavik.stun.turn.RefreshRequest();
            refreshRequest.setLifetime(new valmebex.mitavik.stun.turn.LifetimeAttribute(0));
            refreshRequest.setUsername(new valmebex.mitavik.stun.UsernameAttribute(__turnUsername));
            refreshRequest.setRealm(new valmebex.mitavik.stun.RealmAttribute(__turnRealm));
            refreshRequest.setNonce(new valmebex.mitavik.stun.NonceAttribute(getNonce()));
            refreshRequest.setMessageIntegrity(new valmebex.mitavik.stun.MessageIntegrityAttribute(valmebex.mitavik.stun.Utility.createLongTermKey(__turnUsername, __turnRealm, __turnPassword)));
            valmebex.mitavik.IceSendMessageArgs stuff = new IceSendMessageArgs(refreshRequest, getTurnServer());
            stuff.setRelayPassword(__turnPassword);
            stuff.setOnResponse(new DeallocateResponseAction(this));
            stuff.setOnFailure(new DeallocateFailureAction(this));
            // The item starts with delay 0, so the first attempt goes out at once. It uses the
            // same 100 setting as refresh items, but its limit comes from the constructor's
            // stunRequestTimeout.
            valmebex.mitavik.ScheduledItem si = new valmebex.mitavik.ScheduledItem(new DeallocateSendAction(this), 0, 100, __stunRequestTimeout, valmebex.mitavik.ScheduledItem.getUnset());
            si.setState(stuff);
            // Retransmissions back off with a multiplier of 2, as refresh items do.
            si.setIntervalBackoffMultiplier(2F);
            si.setTimeoutCallback(new DeallocateTimeoutAction(this));
            __deallocateItemId = __transactionManager.addTransaction(si, this);
        }

        /// <summary>
        /// Handles a reply to the deallocate request. Success closes the relay. A stale nonce or
        /// allocation mismatch resubmits the same item within the remaining budget. An unexpected
        /// nonce or any other error closes the relay at once.
        /// </summary>
        private void processDeallocateResponse(valmebex.mitavik.IceSendRequestSuccessArgs e)
        {
            if (e.getResponse() is valmebex.mitavik.stun.turn.RefreshResponse)
            {
                valmebex.mitavik.ScheduledItem item = e.getItem();
                valmebex.mitavik.IceSendMessageArgs message = (valmebex.mitavik.IceSendMessageArgs)item.getState();
                // The budget is computed as in processRefreshResponse: limit plus original send
                // time, minus now.
                int invocationLifetimeLimitLeft = (int)((item.getInvocationLifetimeLimit() + item.getOriginalInvocationTime()) - Scheduler.getCurrentTime());
                valmebex.mitavik.Error error = valmebex.mitavik.IceDatagramSocketManager.validateResponse(message, e.getResponse(), e.getRemoteAddress());
                if (error == null)
                {
                    __transactionManager.remove(item, this);
                    Log.debug(StringExtensions.format("Local relayed candidate {0} was successfully deallocated on the relay server.", this.ToString()));
                    __deallocateItemId = null;
                    setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Closed);
                }
                else
                {
                    if (object.Equals(error.getErrorCode(), ErrorCode.StaleNonce))
                    {
                        StaleNonceError sn = (valmebex.mitavik.stun.StaleNonceError)error;
                        setNonce(((NonceAttribute)sn.getNonce()).getValue());
                        // Unlike the refresh path, the same message is patched in place with the
                        // new nonce. The same item is then resubmitted instead of a new one being
                        // built.
                        IceSendMessageArgs args = (valmebex.mitavik.IceSendMessageArgs)item.getState();
                        args.getMessage().setNonce(new valmebex.mitavik.stun.NonceAttribute(getNonce()));
                    }
                    else if (object.Equals(error.getErrorCode(), ErrorCode.AllocationMismatch))
                    {
                        // OK
                    }
                    else if (object.Equals(error.getErrorCode(), ErrorCode.UnexpectedNonce))
                    {
                        // An unexpected-nonce error is handled like success: the item is dropped
                        // and the relay is closed.
                        __transactionManager.remove(item, this);
                        __deallocateItemId = null;
                        setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Closed);
                        return;
                    }
                    else
                    {
                        if (Log.getIsDebugEnabled())
                        {
                            Log.debug(StringExtensions.format("Deallocate failed for {0}. {1}", this.ToString(), error.getDescription()));
                        }
                        __deallocateItemId = null;
                        __transactionManager.remove(item, this);
                        setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Closed);
                        return;
                    }

                    // Once the budget is used up, the relay is closed after a warning and no
                    // further attempt is made.
                    if (invocationLifetimeLimitLeft <= 0)
                    {
                        if (Log.getIsWarnEnabled())
                        {
                            Log.warn(StringExtensions.format("Deallocate failed for {0} after several attempts. {1}", this.ToString(), error.getDescription()));
                        }
                        lock (getLock())
                        {
                            setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Closed);
                        }
                    }
                    else
                    {
                        // The item is removed and added again so the manager sees its new budget
                        // and its 100 delay.
                        __transactionManager.remove(item, this);
                        item.setInvocationLifetimeLimit(invocationLifetimeLimitLeft);
                        item.setDelay(100);
                        __transactionManager.addTransaction(item, this);
                    }
                }
            }
        }

        /// <summary>
        /// Timeout callback for the deallocate item. The relay is closed anyway and no error is
        /// stored on the candidate.
        /// </summary>
        private void processDeallocateTimedout(valmebex.mitavik.ScheduledItem item)
        {
            if (Log.getIsWarnEnabled())
            {
                Log.warn(StringExtensions.format("Deallocate timed out for {0} after several attempts.", this.ToString()));
            }
            __transactionManager.remove(item, this);
            setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Closed);
        }

        /// <summary>
        /// Send failure for the deallocate. The transaction is removed by its stored id when one
        /// exists, then the relay is closed.
        /// </summary>
        private void processDeallocateExecutionFailed(valmebex.mitavik.IceSendRequestFailureArgs e)
        {
            if (Log.getIsWarnEnabled())
            {
                Log.warn(StringExtensions.format("Deallocate timed out for {0}.", this.ToString()));
            }
            if (__transactionManager != null && !StringExtensions.isNullOrEmpty(__deallocateItemId))
            {
                __transactionManager.remove(__deallocateItemId, this);
                __deallocateItemId = null;
            }
            setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Closed);
        }

        /// <summary>
        /// Central state setter; setting the current value again is a no-op. The callback fires
        /// before the base state changes, and both happen inside the lock. Closing and Closed close
        /// the base candidate, and Failed fails it, but only while the base is Ready. Allocated and
        /// Refreshing never touch the base state.
        /// </summary>
        private void setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState value)
        {
            lock (getLock())
            {
                if (!object.Equals(value, __relayState))
                {
                    __relayState = value;
                    valmebex.mitavik.IAction1 ev = getOnRelayStateChanged();
                    if (ev != null)
                    {
                        ev.invoke(__relayState);
                    }
                    if (object.Equals(__relayState, valmebex.mitavik.IceLocalRelayedCandidateState.Closing) || object.Equals(__relayState, valmebex.mitavik.IceLocalRelayedCandidateState.Closed))
                    {
                        if (object.Equals(base.getState(), valmebex.mitavik.IceLocalCandidateState.Ready))
                        {
                            base.setState(valmebex.mitavik.IceLocalCandidateState.Closed);
                        }
                    }
                    else if (object.Equals(__relayState, IceLocalRelayedCandidateState.Failed))
                    {
                        if (object.Equals(getState(), IceLocalCandidateState.Ready))
                        {
                            base.setState(valmebex.mitavik.IceLocalCandidateState.Failed);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The absolute scheduler time, in milliseconds, when the allocation runs out. The first
        /// refresh is scheduled 60000 before it.
        /// </summary>
        private long __expires;

        /// <summary>
        /// Acts only while a refresh is registered. A failure that arrives after
        /// stopRelayTransactions or another failure is therefore ignored. It removes the refresh,
        /// stores the error on the base candidate, and moves the relay to Failed, which fails the
        /// base candidate if it is Ready.
        /// </summary>
        private void processRefreshFailure(valmebex.mitavik.Error error)
        {
            lock (getLock())
            {
                if (_RefreshScheduled)
                {
                    if (__transactionManager != null)
                    {
                        __transactionManager.remove(__refreshItemId, this);
                        __refreshItemId = null;
                    }
                    base.setError(error);
                    setRelayState(valmebex.mitavik.IceLocalRelayedCandidateState.Failed);
                }
            }
        }

        /// <summary>
        /// A refresh counts as scheduled exactly when __refreshItemId is non-empty.
        /// </summary>
        private bool _RefreshScheduled
        {
            get { return !StringExtensions.isNullOrEmpty(__refreshItemId); }
        }

        private long getExpires()
        {
            return __expires;
        }

        /// <summary>
        /// An unchanged value is ignored. Otherwise the pending refresh is swapped for one timed
        /// against the new expiry, so only one refresh stays registered.
        /// </summary>
        private void setExpires(long value)
        {
            if (value != __expires)
            {
                lock (getLock())
                {
                    __expires = value;
                    if (!StringExtensions.isNullOrEmpty(__refreshItemId))
                    {
                        __transactionManager.remove(__refreshItemId, this);
                    }
                    valmebex.mitavik.ScheduledItem si = generateAllocationRefreshScheduledItem();
                    __refreshItemId = __transactionManager.addTransaction(si, this);
                }
            }
        }

        /// <summary>
        /// Builds a refresh item that is not yet registered. The request has no lifetime attribute,
        /// unlike the zero sent by deallocate. It is sent through sendStunAndInsertAttemptMessage,
        /// while deallocate uses sendStunMessage.
        /// </summary>
        private valmebex.mitavik.ScheduledItem generateAllocationRefreshScheduledItem()
        {
            valmebex.mitavik.stun.turn.RefreshRequest refreshRequest = new valmebex.mitavik.stun.turn.RefreshRequest();
            refreshRequest.setUsername(new valmebex.mitavik.stun.UsernameAttribute(__turnUsername));
            refreshRequest.setRealm(new valmebex.mitavik.stun.RealmAttribute(__turnRealm));
            refreshRequest.setNonce(new valmebex.mitavik.stun.NonceAttribute(getNonce()));
            refreshRequest.setMessageIntegrity(new valmebex.mitavik.stun.MessageIntegrityAttribute(valmebex.mitavik.stun.Utility.createLongTermKey(__turnUsername, __turnRealm, __turnPassword)));
            IceSendMessageArgs stuff = new IceSendMessageArgs(refreshRequest, getTurnServer());
            stuff.setRelayPassword(__turnPassword);
            stuff.setOnResponse(new RefreshResponseAction(this));
            stuff.setOnFailure(new RefreshFailureAction(this));

            // The delay is expiry minus now minus 60000, floored at 0. For example, 600000 left
            // gives a delay of 540000, and 30000 left gives 0, which means the refresh is sent at
            // once.
            valmebex.mitavik.ScheduledItem si = new valmebex.mitavik.ScheduledItem(new RefreshSendAction(this), MathAssistant.max(0, (int)(getExpires() - valmebex.mitavik.Scheduler.getCurrentTime() - 60000)), 100, 15000, valmebex.mitavik.ScheduledItem.getUnset());
            si.setState(stuff);
            si.setIntervalBackoffMultiplier(2F);
            si.setTimeoutCallback(new RefreshTimeoutAction(this));
            return si;
        }

        /// <summary>
        /// Adapter that passes the manager's success callback for a deallocate to
        /// processDeallocateResponse. Like all the nested actions, it holds a back reference to the
        /// candidate.
        /// </summary>
        private class DeallocateResponseAction : IActionDelegate1
        {
            internal IceLocalRelayedCandidate InstanceField;

            public virtual void invoke(IceSendRequestSuccessArgs e)
            {
                InstanceField.processDeallocateResponse(e);
            }

            internal DeallocateResponseAction(IceLocalRelayedCandidate arg0)
            {
                InstanceField = arg0;
            }

            public virtual string getId()
            {
                return "fm.mitavik.IceLocalRelayedCandidate.processDeallocateResponse";
            }

            /// <summary>
            /// The untyped entry point casts its argument. Anything other than
            /// IceSendRequestSuccessArgs throws InvalidCastException.
            /// </summary>
            public virtual void invoke(object obj)
            {
                invoke(((valmebex.mitavik.IceSendRequestSuccessArgs)obj));
            }
        }

        /// <summary>
        /// Adapter that passes the deallocate failure callback to processDeallocateExecutionFailed.
        /// </summary>
        private class DeallocateFailureAction : IActionDelegate1
        {
            internal IceLocalRelayedCandidate InstanceField;

            public virtual void invoke(IceSendRequestFailureArgs e)
            {
                InstanceField.processDeallocateExecutionFailed(e);
            }

            internal DeallocateFailureAction(IceLocalRelayedCandidate arg0)
            {
                InstanceField = arg0;
            }

            public virtual string getId()
            {
                return "fm.mitavik.IceLocalRelayedCandidate.processDeallocateExecutionFailed";
            }

            public virtual void invoke(object obj)
            {
                invoke(((valmebex.mitavik.IceSendRequestFailureArgs)obj));
            }
        }

        /// <summary>
        /// Send action for the deallocate item; it transmits the item's message through the base
        /// class's sendStunMessage.
        /// </summary>
        private class DeallocateSendAction : IActionDelegate1
        {
            internal IceLocalRelayedCandidate InstanceField;

            public virtual void invoke(ScheduledItem item)
            {
                InstanceField.sendStunMessage(item);
            }

            internal DeallocateSendAction(IceLocalRelayedCandidate arg0)
            {
                InstanceField = arg0;
            }

            public virtual string getId()
            {
                return "fm.mitavik.IceCandidate.sendStunMessage";
            }

            public virtual void invoke(object obj)
            {
                invoke(((valmebex.mitavik.ScheduledItem)obj));
            }
        }

        /// <summary>
        /// Adapter that passes the deallocate item's timeout to processDeallocateTimedout.
        /// </summary>
        private class DeallocateTimeoutAction : IActionDelegate1
        {
            internal IceLocalRelayedCandidate InstanceField;

            public virtual void invoke(ScheduledItem item)
            {
                InstanceField.processDeallocateTimedout(item);
            }

            internal DeallocateTimeoutAction(IceLocalRelayedCandidate arg0)
            {
                InstanceField = arg0;
            }

            public virtual string getId()
            {
                return "fm.mitavik.IceLocalRelayedCandidate.processDeallocateTimedout";
            }

            public virtual void invoke(object obj)
            {
                invoke(((valmebex.mitavik.ScheduledItem)obj));
            }
        }

        /// <summary>
        /// Adapter that passes refresh replies to processRefreshResponse.
        /// </summary>
        private class RefreshResponseAction : IActionDelegate1
        {
            internal IceLocalRelayedCandidate InstanceField;

            public virtual void invoke(IceSendRequestSuccessArgs e)
            {
                InstanceField.processRefreshResponse(e);
            }

            internal RefreshResponseAction(IceLocalRelayedCandidate arg0)
            {
                InstanceField = arg0;
            }

            public virtual string getId()
            {
                return "fm.mitavik.IceLocalRelayedCandidate.processRefreshResponse";
            }

            public virtual void invoke(object obj)
            {
                invoke(((valmebex.mitavik.IceSendRequestSuccessArgs)obj));
            }
        }

        /// <summary>
        /// Adapter that passes refresh send failures to processRefreshExecutionFailed.
        /// </summary>
        private class RefreshFailureAction : IActionDelegate1
        {
            internal IceLocalRelayedCandidate InstanceField;

            public virtual void invoke(IceSendRequestFailureArgs e)
            {
                InstanceField.processRefreshExecutionFailed(e);
            }

            internal RefreshFailureAction(IceLocalRelayedCandidate arg0)
            {
                InstanceField = arg0;
            }

            public virtual string getId()
            {
                return "fm.mitavik.IceLocalRelayedCandidate.processRefreshExecutionFailed";
            }

            public virtual void invoke(object obj)
            {
                invoke(((valmebex.mitavik.IceSendRequestFailureArgs)obj));
            }
        }

        /// <summary>
        /// Send action for refresh items; it goes through the base class's
        /// sendStunAndInsertAttemptMessage.
        /// </summary>
        private class RefreshSendAction : IActionDelegate1
        {
            internal IceLocalRelayedCandidate InstanceField;

            public virtual void invoke(ScheduledItem item)
            {
                InstanceField.sendStunAndInsertAttemptMessage(item);
            }

            internal RefreshSendAction(IceLocalRelayedCandidate arg0)
            {
                InstanceField = arg0;
            }

            public virtual string getId()
            {
                return "fm.mitavik.IceCandidate.sendStunAndInsertAttemptMessage";
            }

            public virtual void invoke(object obj)
            {
                invoke(((valmebex.mitavik.ScheduledItem)obj));
            }
        }

        /// <summary>
        /// Adapter that passes the refresh item's timeout to processRefreshTimedout.
        /// </summary>
        private class RefreshTimeoutAction : IActionDelegate1
        {
            internal IceLocalRelayedCandidate InstanceField;

            public virtual void invoke(ScheduledItem item)
            {
                InstanceField.processRefreshTimedout(item);
            }

            internal RefreshTimeoutAction(IceLocalRelayedCandidate arg0)
            {
                InstanceField = arg0;
            }

            public virtual string getId()
            {
                return "fm.mitavik.IceLocalRelayedCandidate.processRefreshTimedout";
            }

            public virtual void invoke(object obj)
            {
                invoke(((valmebex.mitavik.ScheduledItem)obj));
            }
        }

        /// <summary>
        /// The id of the pending deallocate transaction; it is cleared when the deallocate
        /// completes, fails or is dropped.
        /// </summary>
        private string __deallocateItemId;
        private int __hashCode;
        /// <summary>
        /// The id of the registered refresh transaction. It is non-empty only while refreshing is
        /// active, and _RefreshScheduled depends on it.
        /// </summary>
        private string __refreshItemId;
        private IceLocalRelayedCandidateState __relayState;
        private int __smoothedRelayServerRoundTripTime;
        private int __stunRequestTimeout;
        private IceTransactionManager __transactionManager;
        /// <summary>
        /// Used to derive each message's integrity key, and also passed as the relay password on
        /// outgoing refresh and deallocate args.
        /// </summary>
        private string __turnPassword;
        private string __turnRealm;
        private TransportAddress __turnServer;
        private string __turnUsername;
        private int _lastRelayServerRoundTripTime;
        private string _nonce;
        private IAction1 _onRelayStateChanged;
    }
}
