/*
 * Runs ICE for one media component: it keeps the local and remote candidates, pairs them, paces
 * connectivity checks from a scheduler, answers incoming STUN binding requests, and turns STUN
 * responses into valid and nominated pairs. The active pair it picks carries application data in
 * both directions, and its progress drives the transport state (New, Checking, Connected,
 * Disconnected, Failed, Closed). The lock object passed to the constructor guards the candidate
 * lists, check list, valid list and pair cache, and the pairs and any RTCP transport share it.
 * Callers construct the transport, then call start with a gatherer that is past New; the gatherer
 * then pushes local candidates, STUN requests and incoming data through the handler classes. When
 * ICE is off, the remote candidate taken from the m-line is paired with the gatherer's default
 * local candidate without any checks.
 */
using System;

namespace valmebex.mitavik
{
	/// <summary>
	/// Event subscribers are held in plain lists, and each is fronted by one invoker field that
	/// stays null while its list is empty, so raising an event costs one null check.
	/// </summary>
	internal class IceTransport : Transport
	{
		#region Internal

		internal Boolean getUseIce () {
			return __useIce;
		}
		/// <summary>
		/// Only a real change has any effect: turning ICE off suspends the scheduled pair-check
		/// item and turning it on resumes it, so the check loop never runs while ICE is disabled.
		/// </summary>
		internal void setUseIce (Boolean value) {
			Boolean newValue = value;
			if (Global.equals (__useIce, newValue) == false) {
				__candidatePairCheckSI.setSuspended (!newValue);
				__useIce = newValue;
			}
		}

		internal IcePolicy getIcePolicy () {
			return __icePolicy;
		}

		/// <summary>
		/// Disabled forces ICE off and Required forces it on; Negotiated leaves the current useIce
		/// value as it is. Setting the same policy again does nothing, so it does not re-apply
		/// useIce.
		/// </summary>
		internal void setIcePolicy (IcePolicy value) {
			if (Global.equals (__icePolicy, value) == false) {
				__icePolicy = value;
				if (Global.equals (__icePolicy, IcePolicy.Disabled)) {
					setUseIce (false);
				} else if (Global.equals (__icePolicy, IcePolicy.Required)) {
					setUseIce (true);
				}
			}
		}

		/// <summary>
		/// Stores the remote candidate signalled in the m-line; a closed transport ignores it. When
		/// ICE is off, no pair is active and a gatherer exists, the candidate is paired at once
		/// with the gatherer's default local candidate. start runs the same steps, so the pair is
		/// built whichever of the two calls comes last.
		/// </summary>
		public void setRemoteCandidateFromMLine(IceCandidate value) {
			lock (__lock) {
				if (getIsClosed () == true) {
					return;
				} else {
					this.__remoteCandidateFromMLine = value;
					// With ICE on, or once a pair is active, only the stored candidate changes and
					// no pair is built.
					if (this.getUseIce () == false && this.getActiveCandidatePair() == null) {
						if (getGatherer () == null) {
							return;
						} else {
							IceCandidate localCandidate = this.getGatherer ().getDefaultLocalCandidate ();
							if (localCandidate != null) {
								var candidatePair = new IceCandidatePair(
									this.__lock,
									localCandidate,
									this.__remoteCandidateFromMLine,
									getGatherer ().getLocalParameters (),
									getRemoteParameters (),
									getRole (),
									this.__tieBreaker,
									getComponent (),
									this.__transactionManager
								);
								candidatePair.setKeepAliveInterval (getOptions ().getKeepAliveInterval ());
								candidatePair.setOnStunResponse (new StunResponseHandler (this));
								candidatePair.setOnStateChange (new CandidatePairStateChangeHandler (this));
								// The pair goes into the id-keyed cache before it is activated, so
								// lookups by pair id (stats, STUN responses) can find it.
								addCandidatePairToCache (candidatePair);
								// No connectivity checks are run on this pair, since in non-ICE
								// mode the remote side does not answer them.
								candidatePair.bypassConnectivityChecks ();
								// A relayed local candidate can only carry data once the TURN
								// server has granted permissions, so activation is deferred to
								// processGotOriginalRelayPermissionsNonIceCP; other candidate
								// types are activated right away.
								if (localCandidate.getType () == CandidateType.Relayed) {
									candidatePair.setOnOriginalRelayPermissionsObtained (new OriginalRelayPermissionsNonIceCPHandler (this));
									candidatePair.startPermissionRequests ();
								} else {
									doSetActiveCandidatePair (candidatePair);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only drops the reference to the RTCP transport, so a later createRtcpTransport can build
		/// a new one; the old transport is not stopped here.
		/// </summary>
		public void removeRtcpTransport() {
			lock (__lock) {
				this.__rtcpTransport = null;
			}
		}

		/// <summary>
		/// The flag is stored and returned, but nothing else in this class reads it.
		/// </summary>
		public void setClosingShouldNotTriggerGlobalNonGracefulShutdown (Boolean value) {
			Boolean newValue = value;
			this._closingShouldNotTriggerGlobalNonGracefulShutdown = newValue;
		}

		public Boolean getClosingShouldNotTriggerGlobalNonGracefulShutdown () {
			return this._closingShouldNotTriggerGlobalNonGracefulShutdown;
		}

		/// <returns>Whether there exists a
		/// <see cref="Transport">Transport</see> to be stopped and has been
		/// successful in doing so</returns>
		public Boolean stop() {
			lock (__lock) {
				if (
					getState () != IceTransportState.New &&
					getState () != IceTransportState.Checking &&
					getState () != IceTransportState.Failed &&
					getState () != IceTransportState.Connected &&
					getState () != IceTransportState.Disconnected
				) {
					return false;
				}
				removeRtcpTransport();
				if (__transactionManager != null) {
					__transactionManager.remove(this);
				}
				// Removing both scheduled items stops any further pair checks and any pending
				// dead-stream timeout from firing on a stopped transport.
				__scheduler.remove(__candidatePairCheckSI);
				__scheduler.remove(__transitionToFailedStateSI);
				this.removeRtcpTransport();
				__sendQueue.clear();
				__localCandidates.clear();
				__remoteCandidates.clear();
				__validList.clear();
				__checkList.clear();
				__candidatePairCache.clear();
				// A failed transport keeps the Failed state, so the failure stays visible after
				// stop, while every other state becomes Closed. start accepts only New or Closed.
				if (getState () != IceTransportState.Failed) {
					setState(IceTransportState.Closed);
				}
				var gatherer = __gatherer;
				if (gatherer != null) {
					// The gatherer gets fresh handler instances to remove. Each handler type
					// reports a fixed id from getId, which is how this class's own remove methods
					// tell that two instances stand for the same handler.
					gatherer.removeOnIncomingApplicationData(new IncomingApplicationDataHandler(this));
					gatherer.removeOnLocalCandidate(new LocalCandidateHandler(this));
					__gatherer = null;
				}
				// With remote parameters cleared, a later processStunRequest builds no response,
				// because it needs them to check the username.
				__remoteParameters = null;
				return true;
			}
		}

		/// <summary>
		/// Adds a candidate signalled by the remote peer and pairs it with each local candidate
		/// already known. A candidate that equals a known one is not added again, and a closed
		/// transport ignores the call.
		/// </summary>
		public void addRemoteCandidate(IceCandidate remoteCandidate) {
			lock (__lock) {
				if (getIsClosed () == true) {
					return;
				} else {
					IceCandidate matchingCandidate = null;
					// The scan runs to the end of the list, so if several stored candidates are
					// equal, the last one becomes the match.
					var knownIterator = __remoteCandidates.iterator ();
					while (knownIterator.hasNext ()) {
						var knownCandidate = (IceCandidate)knownIterator.next ();
						if (knownCandidate.equals (remoteCandidate)) {
							matchingCandidate = knownCandidate;
						}
					}
					// A peer-reflexive candidate learned from an earlier STUN request is now
					// confirmed by signalling, so its properties, priority included, are replaced
					// with the signalled ones instead of adding a second entry.
					if (matchingCandidate != null && matchingCandidate.getType() == CandidateType.PeerReflexive) {
						Log.debug (StringExtensions.format ("Remote peer signalled a candidate {0} but this peer is already known via ICE peer reflection. Will update this candidate's properties and change its priority from {1} to {2}. This may change active canddiate pair for ICE Transport {3}.", new object[] { remoteCandidate.toString (), LongExtensions.toString (java.lang.Long.valueOf (matchingCandidate.getPriority ())), LongExtensions.toString (java.lang.Long.valueOf (remoteCandidate.getPriority ())), this.getId () }));
						matchingCandidate.updateProperties (remoteCandidate);
					}
					// Only a new candidate is stored and paired; a duplicate returns here whether
					// or not it was updated above.
					if (matchingCandidate == null) {
						this.__remoteCandidates.add (remoteCandidate);
						var localIterator = __localCandidates.iterator ();
						while (localIterator.hasNext ()) {
							var local = (IceCandidate)localIterator.next ();
							this.addCandidatePair (local, remoteCandidate);
						}
					} else {
						return;
					}
				}
			}
		}

		public String getId() {
			return _id;
		}

		/// <summary>
		/// Everything a later call needs is built here: subscriber lists, candidate lists, pair
		/// cache, check and valid lists bound to the shared lock, and the pair-check item. The
		/// transport starts in New, with policy Negotiated, ICE on, role Controlling and component
		/// Rtp.
		/// </summary>
		public IceTransport(Object lockObject, String connectionId, Scheduler scheduler, IceTransportOptions options) {
			this.__onActiveCandidatePairChange = new java.util.ArrayList();
			this.__onReceive = new java.util.ArrayList();
			this.__onStateChange = new java.util.ArrayList();
			this._onActiveCandidatePairChange = null;
			this._onReceive = null;
			this._onStateChange = null;
			// The role is set before setRole is called below, so setRole finds no change and skips
			// walking the new, empty check list.
			this.__role = IceRole.Controlling;
			this.__remoteCandidates = new java.util.ArrayList();
			this.__localCandidates = new java.util.ArrayList();
			this.__sendQueue = new java.util.ArrayList();
			this.__candidatePairCache = new java.util.HashMap();
			this.__rtcpTransport = null;
			this.__state = IceTransportState.New;
			this.__icePolicy = IcePolicy.Negotiated;
			this.__useIce = true;
			// The id is a new GUID with its dashes removed, and it labels this transport in logs
			// and candidate-pair stats.
			this.setId(Guid.newGuid().toString().Replace("-", ""));
			// The scheduled item calls checkCandidatePair, which checks one waiting pair per run.
			// It is only handed to the scheduler in start.
			this.__candidatePairCheckSI = new ScheduledItem(
				new CheckCandidatePairHandler(this),
				0,
				20,
				ScheduledItem.getUnset(),
				ScheduledItem.getUnset()
			);
			// useIce is true at this point, so the item starts unsuspended; setUseIce suspends it
			// later if ICE is turned off.
			this.__candidatePairCheckSI.setSuspended (!getUseIce ());
			// The lock must be assigned before the check and valid lists are built and before
			// setRole runs, because each of these uses it.
			this.__lock = lockObject;
			this.__connectionId = connectionId;
			this.__checkList = new IceCheckList(this.__lock);
			this.__validList = new IceValidList(this.__lock);
			this.__scheduler = scheduler;
			this.__component = IceComponent.Rtp;
			this.__gatherer = null;
			this.__remoteParameters = null;
			this.setRole(IceRole.Controlling);
			this.__activeCandidatePair = null;
			// Options are needed from here on: every new pair reads its keep-alive interval from
			// them, and the Disconnected transition reads the dead-stream timeout.
			this.setOptions(options);
		}

		public IceTransportState getState() {
			return __state;
		}

		/// <summary>
		/// Returns -1 when no pair is active, and otherwise the active pair's own smoothed
		/// round-trip time.
		/// </summary>
		public Int32 getSmoothedRoundTripTime() {
			var activeCandidatePair = this.getActiveCandidatePair();
			if (activeCandidatePair != null) {
				return activeCandidatePair.getSmoothedRoundTripTime();
			}
			return -1;
		}

		/// <summary>
		/// A relay-server round-trip time only exists when the active pair's local candidate is
		/// relayed; in every other case the result is -1.
		/// </summary>
		public Int32 getSmoothedRelayServerRoundTripTime() {
			var activeCandidatePair = this.getActiveCandidatePair();
			if (activeCandidatePair != null && activeCandidatePair.getLocal().getType() == CandidateType.Relayed) {
				return ((IceLocalRelayedCandidate)activeCandidatePair.getLocal()).getSmoothedRelayServerRoundTripTime();
			}
			return -1;
		}

		public Error getError() {
			return _error;
		}

		public IceComponent getComponent() {
			return __component;
		}

		public IceGatherer getGatherer() {
			return __gatherer;
		}

		public IceParameters getRemoteParameters() {
			return __remoteParameters;
		}

		/// <summary>
		/// The role is read under the lock because verifyIceRole and doProcessStunResponse can
		/// change it while a request or response is being handled.
		/// </summary>
		public IceRole getRole() {
			lock (__lock) {
				return __role;
			}
		}

		/// <param name="gatherer">The gatherer which has already gathered local
		/// candidates under the same ICE parameters as the remote ICE parameters
		/// specified in this method.</param>
		/// <param name="remoteParameters">ICE parameters from the remote peer.
		/// </param>
		/// <param name="role">Whether this peer is controlling or controlled.
		/// </param>
		/// <param name="tieBreaker">This value is used to settle ICE role conflicts.
		/// If a binding request arrives from the remote peer containing an
		/// ICE role control attribute opposite from the one currently assumed
		/// by this entity, a tie-breaker determines which role should be
		/// switched. This entity sends its tie-breaker value with every binding
		/// response. If the remote peer's tie-breaker value is greater than this
		/// entity's, the local entity switches roles. Otherwise, it retains its
		/// current role and sends an error response back to the remote peer.
		/// </param>
		/// <returns>If transport cannot be started, returns false.</returns>
		public Boolean start(IceGatherer gatherer, IceParameters remoteParameters, IceRole role, Int64 tieBreaker) {
			// Only a New or Closed transport can start; any other state returns false without
			// changing anything.
			lock (__lock) {
				if (getState () != IceTransportState.New && getState () != IceTransportState.Closed) {
					return false;
				}
				// A gatherer still in New throws instead of returning false. A null gatherer fails
				// here with a null dereference.
				if (gatherer.getState () == IceGatheringState.New) {
					var excpt = new java.lang.Exception("Cannot start ICE transport: supplied gatherer is in an invalid state.");
					throw new java.lang.RuntimeException(excpt);
				}
				// RTP and RTCP each need their own gatherer, so a gatherer for the other component
				// is turned away.
				if (gatherer.getComponent () != this.getComponent()) {
					__log.error ("Components do not match.");
					return false;
				}
				// The pair-check item starts running from here, suspended or not according to
				// useIce.
				__scheduler.add (__candidatePairCheckSI);
				// The transaction manager is taken from the gatherer so that every pair built
				// later shares the gatherer's STUN transactions.
				__transactionManager = gatherer.getTransactionManager ();
				this.setState(IceTransportState.Checking);
				__gatherer = gatherer;
				__remoteParameters = remoteParameters;
				// Changing the role re-prioritises every pair already on the check list.
				this.setRole(role);
				__tieBreaker = tieBreaker;
				// Removing before adding keeps exactly one registration of each handler when a
				// transport is started again.
				__gatherer.removeOnLocalCandidate(new LocalCandidateHandler(this));
				__gatherer.addOnLocalCandidate(new LocalCandidateHandler(this));
				__gatherer.removeOnIncomingApplicationData(new IncomingApplicationDataHandler(this));
				__gatherer.addOnIncomingApplicationData(new IncomingApplicationDataHandler(this));
				__gatherer.setOnStunRequest(new StunRequestHandler(this));
				// Candidates the gatherer already holds are fed through addLocalCandidate, which
				// pairs each one with the remote candidates signalled before start. Later
				// candidates arrive through LocalCandidateHandler.
				var candidates = __gatherer.getLocalCandidates ();
				foreach (var candidate in candidates) {
					this.addLocalCandidate (candidate);
				}
				// Same non-ICE setup as setRemoteCandidateFromMLine, for the case where the m-line
				// candidate was set before start.
				if (this.getUseIce () == false && this.getActiveCandidatePair() == null && this.getRemoteCandidateFromMLine() != null) {
					var localCandidate = gatherer.getDefaultLocalCandidate ();
					if (localCandidate != null) {
						var candidatePair = new IceCandidatePair(
							this.__lock,
							localCandidate,
							this.__remoteCandidateFromMLine,
							getGatherer ().getLocalParameters (),
							getRemoteParameters (),
							getRole (),
							this.__tieBreaker,
							getComponent (),
							this.__transactionManager
						);
						candidatePair.setKeepAliveInterval (getOptions ().getKeepAliveInterval ());
						candidatePair.setOnStunResponse (new StunResponseHandler (this));
						candidatePair.setOnStateChange (new CandidatePairStateChangeHandler (this));
						addCandidatePairToCache (candidatePair);
						candidatePair.bypassConnectivityChecks ();
						if (localCandidate.getType () == CandidateType.Relayed) {
							candidatePair.setOnOriginalRelayPermissionsObtained (new OriginalRelayPermissionsNonIceCPHandler (this));
							candidatePair.startPermissionRequests ();
						} else {
							doSetActiveCandidatePair (candidatePair);
						}
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Returns null when an RTCP transport already exists, when this transport is Closed, or
		/// when it is itself the RTCP one. The new transport shares the lock, connection id,
		/// scheduler and options, and must still be started with its own gatherer.
		/// </summary>
		public IceTransport createRtcpTransport() {
			lock(__lock) {
				if (this.__rtcpTransport != null || this.getState() == IceTransportState.Closed || this.__component == IceComponent.Rtcp) {
					return null;
				}
				var rtcpTransport_ = new IceTransport(this.__lock, this.__connectionId, this.__scheduler, getOptions());
				rtcpTransport_.__component = IceComponent.Rtcp;
				// Policy is copied before useIce, so the current useIce value wins over the value
				// the policy setter forced. For example, Negotiated with ICE off gives an RTCP
				// transport with ICE off.
				rtcpTransport_.setIcePolicy(getIcePolicy());
				rtcpTransport_.setUseIce(getUseIce());
				__rtcpTransport = rtcpTransport_;
				return this.__rtcpTransport;
			}
		}

		/// <summary>
		/// Byte counters are atomic and are read without the lock. Candidates, cached pairs and the
		/// active pair are copied under the lock, and their stats are built after the lock is
		/// released, so the getStats calls do not hold it.
		/// </summary>
		public void updateStats(TransportStats stats) {
			stats.setBytesSent (_bytesSent.getValue ());
			stats.setBytesReceived (_bytesReceived.getValue ());
			IceCandidate[] localCandidates;
			IceCandidate[] remoteCandidates;
			IceCandidatePair[] candidatePairs;
			IceCandidatePair activeCandidatePair;
			lock (__lock) {
				localCandidates = this.getLocalCandidates();
				remoteCandidates = this.getRemoteCandidates();
				var candidatePairs_ = new java.util.ArrayList();
				var cacheIterator = HashMapExtensions.getValues(this.__candidatePairCache).iterator();
				while (cacheIterator.hasNext()) {
					var candidatePair = (IceCandidatePair)cacheIterator.next();
					candidatePairs_.add(candidatePair);
				}
				// The pair list comes from the id-keyed cache, so it includes pairs that are on
				// neither the check list nor the valid list, such as non-ICE pairs.
				candidatePairs = (IceCandidatePair[])candidatePairs_.toArray(new IceCandidatePair[0]);
				activeCandidatePair = this.getActiveCandidatePair();
			}
			var localCandidatesStats = new java.util.ArrayList ();
			foreach (var localCandidate in localCandidates) {
				localCandidatesStats.add (localCandidate.getStats ());
			}
			var remoteCandidatesStats = new java.util.ArrayList ();
			foreach (var remoteCandidate in remoteCandidates) {
				remoteCandidatesStats.add (remoteCandidate.getStats ());
			}
			var candidatePairsStats = new java.util.ArrayList ();
			foreach (var candidatePair in candidatePairs) {
				candidatePairsStats.add (candidatePair.getStats (getId ()));
			}
			stats.setLocalCandidates ((CandidateStats[])localCandidatesStats.toArray(new CandidateStats[0]));
			stats.setRemoteCandidates ((CandidateStats[])remoteCandidatesStats.toArray(new CandidateStats[0]));
			stats.setCandidatePairs ((CandidatePairStats[])candidatePairsStats.toArray(new CandidatePairStats[0]));
			// Stats are left without an active pair while none is selected.
			if (activeCandidatePair != null) {
				stats.setActiveCandidatePair (activeCandidatePair.getStats (getId ()));
			}
		}

		/// <summary>
		/// Returns a copy, so callers cannot change the internal list.
		/// </summary>
		public IceCandidate[] getLocalCandidates() {
			lock (__lock) {
				return (IceCandidate[])__localCandidates.toArray(new IceCandidate[0]);
			}
		}

		public IceCandidate[] getRemoteCandidates() {
			lock (__lock) {
				return (IceCandidate[])__remoteCandidates.toArray(new IceCandidate[0]);
			}
		}
		#endregion Public
		#region Private

		/// <summary>
		/// Answers a remote connectivity check that reaches one of the gatherer's local candidates.
		/// Requests are dropped when the transport is closed, has no gatherer or has no remote
		/// parameters, when USERNAME is missing or wrong, or when MESSAGE-INTEGRITY fails. A
		/// request that passes gets a binding response, and unless that response reports a role
		/// conflict, the matching pair is queued for a triggered check.
		/// </summary>
		private void processStunRequest(valmebex.mitavik.stun.Message message, IceCandidate localCandidate, TransportAddress remoteAddress) {
			IceParameters localParameters;
			if (getIsClosed () == false && this.__gatherer != null) {
				localParameters = __gatherer.getLocalParameters ();
			} else {
				return;
			}
			var remoteParameters = getRemoteParameters();
			if (remoteParameters != null) {
				var messageUsername = message.getUsername ();
				if (messageUsername == null) {
					if (__log.getIsDebugEnabled ()) {
						__log.debug (StringExtensions.format ("Ignoring request from {0}. Username required.", remoteAddress.toString ()));
					}
					return;
				}
				// The expected USERNAME is the local fragment, a colon, then the remote fragment:
				// local "ab" with remote "cd" expects "ab:cd".
				var expectedUsername = StringExtensions.format ("{0}:{1}", localParameters.getUsernameFragment (), remoteParameters.getUsernameFragment ());
				if (Global.equals (messageUsername.getValue (), expectedUsername) == false) {
					if (__log.getIsDebugEnabled()) {
						__log.debug(StringExtensions.format("Ignoring request from {0}. Username '{1}' does not match expected value '{2}'.", remoteAddress.toString(), messageUsername.getValue(), expectedUsername));
					}
					return;
				}
				var messageIntegrity = message.getMessageIntegrity ();
				// The remote peer signs its requests with this side's password, so the short-term
				// key comes from the local parameters.
				if (messageIntegrity == null || messageIntegrity.isValid (valmebex.mitavik.stun.Utility.createShortTermKey (localParameters.getPassword ())) == false) {
					if (__log.getIsDebugEnabled ()) {
						__log.debug (StringExtensions.format ("Ignoring request from {0}. Message integrity check failed.", remoteAddress.toString ()));
					}
					return;
				}
				var transactionsTransmitCounter = message.getTransactionTransmitCounter ();
				// verifyIceRole returns a conflict error response only when this side keeps its
				// role; otherwise it returns null, possibly after switching the role. roleOk is
				// set to 1 exactly when that error response is sent, and pair handling below is
				// then skipped.
				var bindingResponse = verifyIceRole(message);
				var roleOk = 0;
				if (bindingResponse == null) {
					// The success response reuses the request's transaction id so that the remote
					// can match it to its request.
					bindingResponse = new valmebex.mitavik.stun.BindingResponse(message.getTransactionId (), true);
				} else {
					roleOk = 1;
				}
				// XOR-MAPPED-ADDRESS echoes the address the request came from, which lets the
				// remote peer learn its own peer-reflexive address.
				bindingResponse.setXorMappedAddress (
					new valmebex.mitavik.stun.XorMappedAddressAttribute (
						remoteAddress.getIPAddress (),
						remoteAddress.getPort (),
						message.getTransactionId ()
					)
				);
				// The response is signed with the same local-password key used to check the
				// request, and a FINGERPRINT is added.
				bindingResponse.setMessageIntegrity (new valmebex.mitavik.stun.MessageIntegrityAttribute(valmebex.mitavik.stun.Utility.createShortTermKey(localParameters.getPassword())));
				bindingResponse.setFingerprint (new valmebex.mitavik.stun.FingerprintAttribute());
				if (transactionsTransmitCounter != null) {
					bindingResponse.setTransactionTransmitCounter (transactionsTransmitCounter);
				}
				TransportAddress turnServer = null;
				// A request that reached a relayed candidate must be answered through the same
				// TURN server, so the server address goes into the send arguments.
				if (localCandidate.getType () == CandidateType.Relayed) {
					turnServer = ((IceLocalRelayedCandidate)localCandidate).getTurnServer ();
				}
				var sendMessageArgs = new IceSendMessageArgs (bindingResponse, remoteAddress);
				sendMessageArgs.setTurnRelay (turnServer);
				localCandidate.sendStunMessage (sendMessageArgs);
				if (roleOk == 0) {
					// A source address that matches no known remote candidate is learned as a new
					// remote peer-reflexive candidate.
					var targetRemote = findMatchingRemoteCandidate (remoteAddress.getIPAddress (), remoteAddress.getPort ());
					if (targetRemote == null) {
						// A private source address arriving over a relayed candidate is discarded
						// with a warning rather than learned.
						if (TransportAddress.isPrivate (remoteAddress.getIPAddress ()) && localCandidate.getType() == CandidateType.Relayed) {
							if (__log.getIsWarnEnabled ()) {
								__log.warn(StringExtensions.format("Check request discarded from {0} to {1}. Potential peer-reflexive candidate had a private IP address. (Is the TURN server on the same network as the local client?)", remoteAddress.toString(), localCandidate.toString()));
							}
							return;
						}
						var foundation = "";
						var foundationUnique = 0;
						lock (__lock) {
							// Random dash-free GUIDs are drawn until none matches the foundation
							// of a known remote candidate, so the new candidate's foundation is
							// unique in the list.
							while (foundationUnique == 0) {
								foundationUnique = 1;
								foundation = Guid.newGuid ().toString ().Replace ("-", "");
								var remoteIterator = __remoteCandidates.iterator ();
								while (remoteIterator.hasNext ()) {
									var knownCandidate = (IceCandidate)remoteIterator.next ();
									if (Global.equals (knownCandidate.getFoundation (), foundation)) {
										foundationUnique = 0;
									}
								}
							}
							// The learned candidate takes its priority from the request's PRIORITY
							// attribute.
							var responsePriority = message.getPriority ().getPriority ();
							// The candidate is built as a PeerReflexive candidate at the request's
							// source address, based on the receiving local candidate, and carries
							// the remote peer's credentials so checks sent to it can be signed.
							var newRemoteCandidate = new IceLocalReflexiveCandidate (this.__lock, foundation, ProtocolType.Udp, remoteAddress.getIPAddress (), remoteAddress.getPort (), CandidateType.PeerReflexive, localCandidate.getIPAddress (), localCandidate.getPort ());
							newRemoteCandidate.setLocalHostBaseCandidate (localCandidate);
							newRemoteCandidate.setPriority (responsePriority);
							newRemoteCandidate.setUsername (remoteParameters.getUsernameFragment ());
							newRemoteCandidate.setPassword (remoteParameters.getPassword ());
							if (__log.getIsDebugEnabled ()) {
								__log.debug (StringExtensions.format ("Learned new remote peer reflexive candidate {0}.", ((IceCandidate)newRemoteCandidate).toString ()));
							}
							__remoteCandidates.add (newRemoteCandidate);
							targetRemote = newRemoteCandidate;
						}
					}
					lock (__lock) {
						var matchingCandidatePair = __checkList.findMatchingCandidatePair (localCandidate, targetRemote);
						var enqueue = 1;
						var stop = 0;
						// With no existing pair, a new one is built and marked as having received
						// data, and it is added as a triggered check with enqueue false. An
						// existing pair that has already succeeded and been nominated needs
						// nothing, so stop is set.
						if (matchingCandidatePair == null) {
							enqueue = 0;
							var candidatePair = new IceCandidatePair (
								this.__lock,
								localCandidate,
								targetRemote,
								localParameters,
								remoteParameters,
								getRole (),
								this.__tieBreaker,
								getComponent (),
								this.__transactionManager
							);
							candidatePair.setKeepAliveInterval (getOptions ().getKeepAliveInterval ());
							candidatePair.setOnStunResponse (new StunResponseHandler (this));
							candidatePair.setOnStateChange (new CandidatePairStateChangeHandler (this));
							candidatePair._onPriorityChange = new CandidatePairPriorityChangeHandler (this);
							matchingCandidatePair = candidatePair;
							matchingCandidatePair.notifyDataReceived (null);
						} else {
							if (matchingCandidatePair.getState() == CandidatePairState.Succeeded && matchingCandidatePair.getNominated() == true) {
								stop = 1;
							}
						}
						if (stop == 0) {
							// enqueue is 1 only for a pair that was already on the check list; the
							// new pair from above is passed with false, then put in the cache.
							__checkList.addToTriggeredCheckList (matchingCandidatePair, enqueue == 1);
							if (enqueue == 0) {
								addCandidatePairToCache (matchingCandidatePair);
							}
							// In the Controlled role, USE-CANDIDATE nominates the pair. A pair
							// that has already succeeded is nominated at once along with its
							// related valid pair; otherwise the flag is remembered, and
							// doProcessStunResponse nominates once the check succeeds.
							if (Global.equals (getRole(), IceRole.Controlled) && message.getUseCandidate () != null) {
								if (matchingCandidatePair.getState () == CandidatePairState.Succeeded) {
									IceCandidatePair relatedValidCandidatePair = null;
									Holder matchingCandidatePairHolder = new Holder (null);
									// The related valid pair is looked up by id in the cache, and
									// nomination goes ahead only if it is found there.
									var doSetNominated = HashMapExtensions.tryGetValue (__candidatePairCache, matchingCandidatePair.getRelatedValidPairId (), matchingCandidatePairHolder) ? 1 : 0;
									relatedValidCandidatePair = (IceCandidatePair)matchingCandidatePairHolder.getValue();
									if (doSetNominated == 1) {
										matchingCandidatePair.setNominated (true);
										relatedValidCandidatePair.setNominated (true);
										this.processNominatedPair ();
									} else {
										Log.error (StringExtensions.format ("Received STUN response during connectivity checks in Controlled state with USE-Candidate flag set. Candidate Pair state with id {0} is Succeeded, but related valid pair with Id {1} has not been found in cache.", matchingCandidatePair.getId (), matchingCandidatePair.getRelatedValidPairId ()));
									}
								} else {
									matchingCandidatePair.setUseCandidateReceived (true);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Counts incoming application data and routes it to the pair it arrived on, but only while
		/// Connected or Disconnected; data in any other state is dropped without counting or a
		/// callback.
		/// </summary>
		private void processIncomingApplicationData(DataBuffer data, IceCandidate localCandidate, TransportAddress remoteAddress) {
			var processed = 0;
			lock (__lock) {
				if (getState () == IceTransportState.Connected || getState () == IceTransportState.Disconnected) {
					processed = 1;
					IceCandidatePair matchingCandidatePair = null;
					var candidate = findMatchingRemoteCandidate (remoteAddress.getIPAddress (), remoteAddress.getPort ());
					if (candidate != null) {
						// The valid list is searched first and the check list second, so data on a
						// pair that only appears during checks still reaches that pair.
						matchingCandidatePair = __validList.findMatchingCandidatePair (localCandidate, candidate);
						if (matchingCandidatePair == null) {
							matchingCandidatePair = __checkList.findMatchingCandidatePair (localCandidate, candidate);
						}
						if (matchingCandidatePair != null) {
							matchingCandidatePair.notifyDataReceived (data);
						}
					} else {
						// With ICE off, data from an address that matches no remote candidate is
						// credited to the active pair instead.
						if (getUseIce () == false) {
							var activeCandidatePair = getActiveCandidatePair ();
							if (activeCandidatePair != null) {
								activeCandidatePair.notifyDataReceived(data);
							}
						}
					}
					_bytesReceived.add(data.getLength());
				}
			}
			// The receive subscribers run after the lock is released, so their work does not hold
			// up other users of the lock.
			if (processed == 1) {
				var handler = _onReceive;
				if (handler != null) {
					handler.invoke(data);
				}
			}
		}

		private void processLocalCandidate(IceGatherer gatherer, IceCandidate localCandidate) {
			this.addLocalCandidate (localCandidate);
		}

		/// <summary>
		/// One-shot handler for the dead-stream item. It removes itself, and fails the transport
		/// only if it is still Disconnected when the timeout expires; a transport that reconnected
		/// in the meantime is left alone.
		/// </summary>
		private void transitionToFailedStateOnDeadStreamTimeout(ScheduledItem item) {
			if (__scheduler != null) {
				__scheduler.remove (item);
			}
			lock (__lock) {
				if (getState () == IceTransportState.Disconnected) {
					// The error is set before the state changes, so state-change subscribers that
					// see Failed can already read DeadStreamTimeout.
					setError(new Error(ErrorCode.DeadStreamTimeout, new java.lang.Exception("Dead stream detected.")));
					setState(IceTransportState.Failed);
				}
			}
		}

		private void processGotOriginalRelayPermissionsNonIceCP(IceCandidatePair pair) {
			doSetActiveCandidatePair (pair);
		}

		/// <summary>
		/// Each scheduler run checks at most one waiting pair. When none is waiting, the item
		/// suspends itself until an InProgress pair or setUseIce resumes it.
		/// </summary>
		private void checkCandidatePair(ScheduledItem item) {
			lock (__lock) {
				var candidatePair = __checkList.getWaitingCandidatePair();
				if (candidatePair == null) {
					__candidatePairCheckSI.setSuspended(true);
				} else {
					candidatePair.checkForConnectivity();
				}
			}
		}

		/// <summary>
		/// Once relay permissions arrive, the check list decides whether to keep the pair. A kept
		/// pair is cached so that responses to its checks can be found by id; a rejected one is
		/// stopped.
		/// </summary>
		private void processGotOriginalRelayPermission(IceCandidatePair pair) {
			lock (__lock) {
				if (__checkList.processGotOriginalRelayPermission (pair)) {
					this.addCandidatePairToCache (pair);
				} else {
					pair.stop ();
				}
			}
		}

		/// <summary>
		/// Reordering the valid list first means updateActivePair sees the new priority order when
		/// it picks the highest nominated pair.
		/// </summary>
		private void processCandidatePairPriorityChange(IceCandidatePair candidatePair) {
			lock (__lock) {
				Log.debug(StringExtensions.format("The priority of the candiate pair {0} changed. This may lead to setting a new active candidate pair.", candidatePair.toString()));
				this.__validList.reorder(candidatePair);
				this.updateActivePair();
			}
		}

		/// <summary>
		/// State is checked before the lock as a quick exit, and again after it because the
		/// transport may have closed while waiting. Each pair state maps to a transport state as
		/// shown in the branches below.
		/// </summary>
		private void processCandidatePairStateChange(IceCandidatePair pair) {
			if (getState() != IceTransportState.New && getState() != IceTransportState.Closed) {
				lock (__lock) {
					if (getState() != IceTransportState.New && getState() != IceTransportState.Closed && pair != null) {
						var state = pair.getState();
						// A succeeded pair may become active (ICE only), and Checking or
						// Disconnected becomes Connected once a pair is active.
						if (state == CandidatePairState.Succeeded) {
							if (this.getUseIce()) {
								this.updateActivePair();
							}
							if (getState() == IceTransportState.Checking || getState() == IceTransportState.Disconnected)
								if (this.getActiveCandidatePair() != null) {
									this.setState(IceTransportState.Connected);
								}
						} else if (state == CandidatePairState.Waiting) {
							if (__checkList.getAtLeastOneCandidatePairSucceeded()) {
								this.setState(IceTransportState.Connected);
							} else {
								this.setState(IceTransportState.Checking);
							}
						} else if (state == CandidatePairState.Failed) {
							if (Global.equals(this.getActiveCandidatePair(), pair)) {
								this.updateActivePair();
							}
							if (__checkList.getConnectivityChecksCompletedAndNoneSucceeded()) {
								this.setState(IceTransportState.Disconnected);
							}
						} else if (state == CandidatePairState.Cancelled) {
							var activeCandidatePair = this.getActiveCandidatePair();
							if (activeCandidatePair == null || pair.equals(activeCandidatePair)) {
								this.updateActivePair();
							}
						} else if (state == CandidatePairState.Frozen) {
							this.updateActivePair();
							if (__checkList.getConnectivityChecksCompletedAndNoneSucceeded()) {
								this.setState(IceTransportState.Failed);
							}
						} else {
							// A pair going InProgress resumes the check loop, which may have
							// suspended itself when nothing was waiting.
							if (state == CandidatePairState.InProgress && this.getUseIce()) {
								this.__candidatePairCheckSI.setSuspended(false);
								if (__checkList.getAtLeastOneCandidatePairSucceeded()) {
									this.setState(IceTransportState.Connected);
								} else {
									this.setState(IceTransportState.Checking);
								}
							}
						}
					}
				}
			}
		}

		private void processStunResponse(IceSendRequestSuccessArgs e) {
			this.doProcessStunResponse (e);
		}

		internal IceTransportOptions getOptions () {
			return _options;
		}

		/// <summary>
		/// The cache is keyed by pair id, so adding a pair whose id is already present replaces the
		/// earlier entry.
		/// </summary>
		private void addCandidatePairToCache(IceCandidatePair candidatePair) {
			var icp = candidatePair;
			var icpID = candidatePair.getId();
			HashMapExtensions.set(HashMapExtensions.getItem(__candidatePairCache), icpID, icp);
		}

		/// <summary>
		/// Only Closed counts as closed; a Failed transport still reports false.
		/// </summary>
		public override Boolean getIsClosed() {
			return Global.equals (getState (), IceTransportState.Closed);
		}

		/// <summary>
		/// Pairs a local and a remote candidate only when they can reach each other. Relayed local
		/// candidates on a public address skip private remote addresses; the address families and
		/// operating protocols must match; and for IPv6 both sides must be private or both public.
		/// </summary>
		private void addCandidatePair(IceCandidate localCandidate, IceCandidate remoteCandidate) {
			var localCandidateIPIsPrivate = TransportAddress.isPrivate (localCandidate.getIPAddress ()) ? 1 : 0;
			var remoteCandidateIPIsPrivate = TransportAddress.isPrivate (remoteCandidate.getIPAddress ()) ? 1 : 0;
			if (!Global.equals (localCandidate.getType (), CandidateType.Relayed) || localCandidateIPIsPrivate != 0 || remoteCandidateIPIsPrivate == 0) {
				var localAddressType = LocalNetwork.getAddressType (localCandidate.getIPAddress ());
				var remoteAddressType = LocalNetwork.getAddressType (remoteCandidate.getIPAddress ());
				if (Global.equals (localAddressType, remoteAddressType) && Global.equals (localCandidate.getOperatingProtocol (), remoteCandidate.getOperatingProtocol ())) {
					if (!Global.equals (localAddressType, AddressType.IPv6) || Global.equals (TransportAddress.isPrivate (localCandidate.getIPAddress ()), TransportAddress.isPrivate (remoteCandidate.getIPAddress ()))) {
						// The remote candidate takes the current remote credentials so checks on
						// this pair can be signed; before start there are none and the candidate
						// is left unchanged.
						if (__remoteParameters != null) {
							remoteCandidate.setUsername (__remoteParameters.getUsernameFragment ());
							remoteCandidate.setPassword (__remoteParameters.getPassword ());
						}
						var candidatePair = new IceCandidatePair (
							this.__lock,
							localCandidate,
							remoteCandidate,
							getGatherer ().getLocalParameters (),
							getRemoteParameters (),
							getRole (),
							this.__tieBreaker,
							getComponent (),
							this.__transactionManager
						);
						candidatePair.setKeepAliveInterval (getOptions ().getKeepAliveInterval ());
						candidatePair.setOnStunResponse (new StunResponseHandler (this));
						candidatePair.setOnStateChange (new CandidatePairStateChangeHandler (this));
						candidatePair._onPriorityChange = new CandidatePairPriorityChangeHandler (this);
						var addToCache = 0;
						// A pair still waiting for relay permissions goes on the awaiting list and
						// is stopped if the list refuses it; it is cached later by
						// processGotOriginalRelayPermission. Other pairs go on the ordinary check
						// list and are cached only if the list accepts them.
						if (candidatePair.getAwaitingOriginalRelayPermissions ()) {
							candidatePair.setOnOriginalRelayPermissionsObtained (new OriginalRelayPermissionHandler (this));
							if (__checkList.addToAwaitingOriginalRelayPermissionsList (candidatePair) == false) {
								candidatePair.stop ();
							}
						} else {
							addToCache = __checkList.addToOrdinaryCheckList (candidatePair) ? 1 : 0;
						}
						if (addToCache == 1) {
							addCandidatePairToCache (candidatePair);
						}
					}
				}
			}
		}

		/// <summary>
		/// Only a real change has any effect: it updates the local role and recomputes priority for
		/// every pair on the check list, since pair priority depends on which side controls.
		/// </summary>
		private void setRole(IceRole value) {
			lock (__lock) {
				if (Global.equals (value, __role) == false) {
					__role = value;
					foreach (var candidatePair in __checkList.getCandidatePairs()) {
						candidatePair.setLocalRole(__role);
						candidatePair.assignPriority(__role);
					}
				}
			}
		}

		/// <summary>
		/// Picks the highest-priority nominated pair from the valid list and makes it active. A
		/// non-null pair is only applied while the transport is open, but a null result is always
		/// applied and clears any active pair, which moves the transport to Disconnected.
		/// </summary>
		private void processNominatedPair() {
			var candidatePair = __validList.getNominatedPairWithHighestPriority();
			lock (__lock) {
				if (getIsClosed() == false || candidatePair == null) {
					this.setActiveCandidatePair(candidatePair);
				}
			}
		}

		/// <summary>
		/// Applies a state change under the lock and raises the state-change event. Setting the
		/// same state does nothing, and once Closed the state does not change here. Connected is
		/// refused while no pair is active, and entering Connected, Closed or Failed cancels any
		/// pending dead-stream timeout.
		/// </summary>
		private void setState(IceTransportState value) {
			lock (__lock) {
				if (Global.equals (__state, value) == false) {
					var cancelStateChange = 0;
					var scheduler = __scheduler;
					if (Global.equals (__state, IceTransportState.Closed)) {
						cancelStateChange = 1;
					} else if (Global.equals (value, IceTransportState.Connected)) {
						if (scheduler != null) {
							scheduler.remove (__transitionToFailedStateSI);
						}
						if (this.__activeCandidatePair == null) {
							cancelStateChange = 1;
						}
					} else if (Global.equals (value, IceTransportState.Closed) || Global.equals (value, IceTransportState.Failed)) {
						if (scheduler != null) {
							scheduler.remove (__transitionToFailedStateSI);
						}
					}
					if (cancelStateChange == 0) {
						if (Log.getIsDebugEnabled()) {
							if (Global.equals (__state, IceTransportState.Checking) && Global.equals (value, IceTransportState.Connected)) {
								// Logs how long checking took: with 10,000 ticks per millisecond,
								// 1,500,000 elapsed ticks log as 150ms.
								var durationTicks = ManagedStopwatch.getTimestamp () - __lastStateChangeSystemTimestamp;
								var durationMillis = (Int32)(durationTicks / Constants.getTicksPerMillisecond());
								Log.debug(StringExtensions.format("ICE transport {0} took {1}ms to find a successful candidate pair for connection {2}.", this.getId(), IntegerExtensions.toString(java.lang.Integer.valueOf(durationMillis)), this.__connectionId));
							}
							if (Global.equals (__state, IceTransportState.Failed) && getError () != null) {
								Log.debug(StringExtensions.format("Setting ICE transport {0} state to {1} for connection {2}. ({3})", new object[] { this.getId(), StringExtensions.toLower(value.toString()), this.__connectionId, this.getError().getErrorCode().toString() }), getError().getException());
							} else {
								Log.debug(StringExtensions.format("Setting ICE transport {0} state to {1} for connection {2}.", this.getId(), StringExtensions.toLower(value.toString()), this.__connectionId));
							}
						}
						// The timestamp is taken on every change, so the duration above measures
						// time spent in Checking alone.
						__state = value;
						__lastStateChangeSystemTimestamp = ManagedStopwatch.getTimestamp();
						if (Global.equals(__state, IceTransportState.Connected)) {
							// Buffers waiting in the queue are sent through send, now that a pair
							// is active, and the queue is then emptied.
							if (__sendQueue != null) {
								if (ArrayListExtensions.getCount(__sendQueue) > 0) {
									var sendIterator = __sendQueue.iterator();
									while (sendIterator.hasNext()) {
										var buffer = (DataBuffer)sendIterator.next();
										this.send(buffer);
									}
									__sendQueue.clear();
								}
							}
						}
						// Subscribers run while the lock is held, after the new state is stored
						// and the queue is flushed.
						this.raiseStateChange();
						if (Global.equals (value, IceTransportState.Disconnected) && scheduler != null) {
							// The dead-stream delay is the option value clamped to at least 0, or
							// 0 when there are no options: -5 gives 0 and 10000 gives 10000. A new
							// item replaces any earlier one each time Disconnected is entered.
							var checkIntervalMillis = getOptions () != null ? getOptions ().getDeadStreamTimeout () >= 0 ? getOptions ().getDeadStreamTimeout () : 0 : 0;
							__transitionToFailedStateSI = new ScheduledItem(
								new DeadStreamTimeoutHandler(this),
								checkIntervalMillis, checkIntervalMillis, ScheduledItem.getUnset(), 1
							);
							scheduler.add (__transitionToFailedStateSI);
						}
						// On failure, each cached pair's state is logged at debug level to show
						// which checks went where.
						if (Global.equals (value, IceTransportState.Failed)) {
							if (HashMapExtensions.getCount (__candidatePairCache) > 0) {
								__log.debug (StringExtensions.format ("ICE transport {0}: State of connectivity checks on candidate pairs:", this.getId ()));
								var cacheIterator = HashMapExtensions.getValues (this.__candidatePairCache).iterator ();
								while (cacheIterator.hasNext ()) {
									var candidatePair = (IceCandidatePair)cacheIterator.next ();
									__log.debug (StringExtensions.format ("ICE transport {0}: {1} - {2}", this.getId (), candidatePair.toString (), candidatePair.getState ().toString ()));
								}
							} else {
								__log.debug (StringExtensions.format ("ICE transport {0}: Connectivity checks could not be conducted - there were no candidate pairs.", this.getId ()));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only the ActiveOnly keep-alive policy stops the other valid pairs; with any other policy
		/// they keep running.
		/// </summary>
		private void stopNonActivePairs() {
			if (Global.equals (getOptions ().getKeepAlivePolicy (), IceKeepAlivePolicy.ActiveOnly)) {
				lock (__lock) {
					var validCandidatePairs = __validList.getCandidatePairs ();
					foreach (var candidatePair_ in validCandidatePairs) {
						stopNonActivePair (candidatePair_);
					}
				}
			}
		}

		/// <summary>
		/// Pairs other than the active one are stopped at once when nothing is active or the active
		/// pair has higher priority. A succeeded pair of equal or higher priority instead gets a
		/// delayed stop item, stored on the pair so doSetActiveCandidatePair can cancel it if that
		/// pair becomes active.
		/// </summary>
		private void stopNonActivePair(IceCandidatePair pair) {
			if (pair.equals (getActiveCandidatePair ()) == false) {
				if (getActiveCandidatePair () == null || getActiveCandidatePair ().getPriority () > pair.getPriority ()) {
					pair.stop ();
				} else if (pair.getStopCandidatePair () == null && pair.getState () == CandidatePairState.Succeeded) {
					var stopItem = new ScheduledItem (new StopCandidatePairAction (pair), 5000, ScheduledItem.getUnset (), ScheduledItem.getUnset (), 1);
					pair.setStopCandidatePair (stopItem);
					if (__scheduler != null) {
						__scheduler.add (stopItem);
					}
				}
			}
		}

		internal IceCandidatePair getActiveCandidatePair() {
			return __activeCandidatePair;
		}

		private void setId(String value) {
			this._id = value;
		}

		internal void setOptions(IceTransportOptions value) {
			this._options = value;
		}

		private void updateActivePair() {
			this.processNominatedPair();
		}

		/// <summary>
		/// Makes a pair active, or clears the active pair when given null, which moves a transport
		/// with an active pair to Disconnected. It returns false only when ICE is on and the pair
		/// is Frozen or Failed, or its relayed local candidate is Closed, Closing or Failed. A
		/// pending delayed stop is cancelled before those checks, even for a refused pair.
		/// </summary>
		private Boolean doSetActiveCandidatePair(IceCandidatePair value) {
			var changed = 0;
			lock (__lock) {
				if (value == null) {
					if (__activeCandidatePair != null) {
						__activeCandidatePair = null;
						setState (IceTransportState.Disconnected);
					}
				} else {
					var stopCandidatePair = value.getStopCandidatePair ();
					if (stopCandidatePair != null) {
						__scheduler.remove (stopCandidatePair);
						value.setStopCandidatePair (null);
					}
					if (getUseIce ()) {
						if (value.getState () == CandidatePairState.Frozen || value.getState () == CandidatePairState.Failed) {
							return false;
						}
						if (value.getLocal ().getType () == CandidateType.Relayed) {
							var relayedCandidate = (IceLocalRelayedCandidate)value.getLocal ();
							if (relayedCandidate.getRelayState () == IceLocalRelayedCandidateState.Closed || relayedCandidate.getRelayState () == IceLocalRelayedCandidateState.Closing || relayedCandidate.getRelayState () == IceLocalRelayedCandidateState.Failed) {
								return false;
							}
						}
					}
					// The pair is replaced only when it differs; a succeeded pair that becomes
					// active while Disconnected brings the transport back to Connected.
					if (__activeCandidatePair == null || __activeCandidatePair.equals (value) == false) {
						__activeCandidatePair = value;
						changed = 1;
						__log.debug (StringExtensions.format ("Setting new active candidate pair for ICE transport {1}: {0}", __activeCandidatePair.toString (), this.getId ()));
						if (value.getState () == CandidatePairState.Succeeded && getState () == IceTransportState.Disconnected) {
							setState (IceTransportState.Connected);
						}
					}
				}
				// changed is only set on the non-null path, so clearing the pair raises no change
				// callback. After a change, the new active pair's state is fed back through
				// processCandidatePairStateChange to bring the transport state in line with it.
				if (changed == 1) {
					var handler = _onActiveCandidatePairChange;
					if (handler != null) {
						handler.invoke (this, value);
					}
					processCandidatePairStateChange (__activeCandidatePair);
				}
				// Runs on every successful call, so non-active valid pairs are trimmed under the
				// ActiveOnly policy whether or not the active pair changed.
				stopNonActivePairs ();
				return true;
			}
		}

		/// <summary>
		/// Handles a successful STUN transaction for a connectivity check and returns true only
		/// when the check yields a valid pair. The response must come from the pair's remote
		/// address, carry MESSAGE-INTEGRITY signed with the remote password, pass validateResponse
		/// and carry XOR-MAPPED-ADDRESS; otherwise the pair is failed, except in the two error
		/// cases handled below. Closed or Failed transports ignore responses, and a missing
		/// gatherer or missing remote parameters throws.
		/// </summary>
		private Boolean doProcessStunResponse(IceSendRequestSuccessArgs e) {
			lock (__lock) {
				var gatherer = __gatherer;
				var remoteParameters = getRemoteParameters ();
				if (getState () != IceTransportState.Closed && getState () != IceTransportState.Failed) {
					if (gatherer == null) {
						throw new java.lang.RuntimeException (new java.lang.Exception ("ICE: Received STUN response but Gatherer is not assigned to the IceTransport."));
					}
					if (remoteParameters == null) {
						throw new java.lang.RuntimeException (new java.lang.Exception ("ICE: Received STUN response but RemoteParameters is not assigned to the IceTransport."));
					}
					// The send arguments stored as the transaction's state carry the id of the
					// pair that sent the check, which is how the cache finds it.
					var sendMessageArgs = (IceSendMessageArgs)e.getItem ().getState ();
					var candidatePairId = sendMessageArgs.getCandidatePairId ();
					IceCandidatePair candidatePair = null;
					Holder candidatePairHolder = new Holder (null);
					var found = HashMapExtensions.tryGetValue (__candidatePairCache, candidatePairId, candidatePairHolder) ? 1 : 0;
					candidatePair = (IceCandidatePair)candidatePairHolder.getValue ();
					if (found == 1) {
						if (Global.equals (e.getRemoteAddress ().getIPAddress (), candidatePair.getRemote ().getIPAddress ()) == false || e.getRemoteAddress ().getPort () != candidatePair.getRemote ().getPort ()) {
							candidatePair.setState (CandidatePairState.Failed);
							return false;
						}
						var messageIntegrity = e.getResponse ().getMessageIntegrity ();
						if (messageIntegrity == null) {
							if (__log.getIsDebugEnabled ()) {
								__log.debug (StringExtensions.format ("Check discarded from {0} to {1}. Message integrity not found.", candidatePair.getLocal ().toString (), candidatePair.getRemote ().toString ()));
							}
							candidatePair.setState (CandidatePairState.Failed);
							return false;
						}
						if (messageIntegrity.isValid (valmebex.mitavik.stun.Utility.createShortTermKey (candidatePair.getRemote ().getPassword ())) == false) {
							if (__log.getIsDebugEnabled ()) {
								__log.debug (StringExtensions.format ("Check discarded from {0} to {1}. Message integrity check failed.", candidatePair.getLocal ().toString (), candidatePair.getRemote ().toString ()));
							}
							candidatePair.setState (CandidatePairState.Failed);
							return false;
						}
						var error = IceDatagramSocketManager.validateResponse (sendMessageArgs, e.getResponse (), e.getRemoteAddress ());
						if (error != null) {
							var errorCode = error.getErrorCode ();
							// For these error codes the log reports a retry; the method returns
							// false and leaves both the pair state and the transaction as they
							// were.
							if (errorCode == ErrorCode.StunTryAlternate || errorCode == ErrorCode.StunStaleCredentials || errorCode == ErrorCode.StunInsufficientCapacity || errorCode == ErrorCode.StunStaleNonce || errorCode == ErrorCode.StunServerError) {
								__log.debug (StringExtensions.format ("Retrying check from {0} to {1}. {2}", candidatePair.getLocal ().getTransportAddress ().toString (), candidatePair.getRemote ().getTransportAddress ().toString (), error.getDescription ()));
								return false;
							}
							if (errorCode == ErrorCode.StunIceRoleConflict) {
								// The new role is the opposite of the one the request claimed: a
								// request that carried ICE-CONTROLLED makes this side Controlling,
								// and any other makes it Controlled. The pair is then queued again
								// as a triggered check.
								var newRole = sendMessageArgs.getMessage ().getIceControlled () != null ? IceRole.Controlling : IceRole.Controlled;
								__log.debug (StringExtensions.format ("The remote peer reports ICE Role Conflict. Changing local ICE Role to {3}. Will retry check from {0} to {1}. {2}", new object[] { candidatePair.getLocal ().getTransportAddress ().toString (), candidatePair.getRemote ().getTransportAddress ().toString (), error.getDescription (), !Global.equals (newRole, IceRole.Controlled) ? "controlling" : "controlled" }));
								setRole (newRole);
								__checkList.addToTriggeredCheckList (candidatePair, true);
								return false;
							}
							__log.debug (StringExtensions.format ("Check failed from {0} to {1}: {2}", candidatePair.getLocal ().getTransportAddress ().toString (), candidatePair.getRemote ().getTransportAddress ().toString (), error.getDescription ()));
							__transactionManager.remove (e.getItem (), candidatePair);
							candidatePair.setState (CandidatePairState.Failed);
							return false;
						}
						__transactionManager.remove (e.getItem (), candidatePair);
						var xorMappedAddress = e.getResponse ().getXorMappedAddress ();
						if (xorMappedAddress == null) {
							if (__log.getIsDebugEnabled ()) {
								__log.debug (StringExtensions.format ("Check discarded from {0} to {1}. XOR-mapped address not found.", candidatePair.getLocal ().toString (), candidatePair.getRemote ().toString ()));
							}
							candidatePair.setState (CandidatePairState.Failed);
							return false;
						}
						// If no local candidate matches the mapped address, this side is seen from
						// a new address and learns a local peer-reflexive candidate.
						var localCandidate = gatherer.findMatchingLocalCandidate (xorMappedAddress.getIPAddress (), xorMappedAddress.getPort ());
						if (localCandidate == null) {
							if (TransportAddress.isPrivate (xorMappedAddress.getIPAddress ()) && e.getRelayed ()) {
								if (__log.getIsWarnEnabled ()) {
									__log.warn (StringExtensions.format ("Check discarded from {0} to {1}. Potential local peer-reflexive candidate had a private XOR-mapped IP address {2} and port {3}. (Is the TURN server on the same network as the remote client?)", new object[] { candidatePair.getLocal ().toString (), candidatePair.getRemote ().toString (), xorMappedAddress.getIPAddress (), IntegerExtensions.toString (java.lang.Integer.valueOf (xorMappedAddress.getPort ())) }));
								}
								candidatePair.setState (CandidatePairState.Failed);
								return false;
							}
							var baseCandidate = candidatePair.getLocal ();
							// A peer-reflexive local candidate is replaced by its host base, so
							// the new candidate's base is always the underlying host candidate.
							if (baseCandidate.getType () == CandidateType.PeerReflexive) {
								baseCandidate = ((IceLocalReflexiveCandidate)baseCandidate).getLocalHostBaseCandidate ();
							}
							var requestPriority = sendMessageArgs.getMessage ().getPriority ().getPriority ();
							var foundation = IceCandidate.generateLocalCandidateFoundation (CandidateType.PeerReflexive, xorMappedAddress.getIPAddress (), null, ProtocolType.Udp);
							var newLocalCandidate = new IceLocalReflexiveCandidate (this.__lock, foundation, ProtocolType.Udp, xorMappedAddress.getIPAddress (), xorMappedAddress.getPort (), CandidateType.PeerReflexive, baseCandidate.getIPAddress (), baseCandidate.getPort ());
							newLocalCandidate.setAdapterSpeed (baseCandidate.getAdapterSpeed ());
							newLocalCandidate.setLocalHostBaseCandidate (baseCandidate);
							newLocalCandidate.setPriority (requestPriority);
							newLocalCandidate.setUsername (baseCandidate.getUsername ());
							newLocalCandidate.setPassword (baseCandidate.getPassword ());
							// The gatherer may hand back a candidate it already holds, so a new
							// candidate is logged only when the one built here was kept.
							localCandidate = gatherer.registerLocalPeerReflexiveCandidate (newLocalCandidate);
							if (__log.getIsDebugEnabled () && Global.equals (localCandidate, newLocalCandidate)) {
								__log.debug (StringExtensions.format ("Learned new local peer reflexive candidate {0} for IceTransport {1}.", ((IceCandidate)newLocalCandidate).toString (), this.getId ()));
							}
						}
						// The valid pair joins the discovered local candidate with the same
						// remote; if the check list has no such pair, a new one is built, cached
						// and prioritised, and a relayed one starts its permission requests.
						var validCandidatePair = __checkList.findMatchingCandidatePair (localCandidate, candidatePair.getRemote ());
						if (validCandidatePair == null) {
							var newCandidatePair = new IceCandidatePair (
								this.__lock,
								localCandidate,
								candidatePair.getRemote (),
								gatherer.getLocalParameters (),
								remoteParameters,
								getRole (),
								this.__tieBreaker,
								getComponent (),
								this.__transactionManager
							);
							newCandidatePair.setKeepAliveInterval (getOptions ().getKeepAliveInterval ());
							newCandidatePair.setOnStunResponse (new StunResponseHandler (this));
							newCandidatePair.setOnStateChange (new CandidatePairStateChangeHandler (this));
							newCandidatePair._onPriorityChange = new CandidatePairPriorityChangeHandler (this);
							validCandidatePair = newCandidatePair;
							addCandidatePairToCache (validCandidatePair);
							validCandidatePair.assignPriority (getRole ());
							if (validCandidatePair.getLocal ().getType () == CandidateType.Relayed) {
								validCandidatePair.startPermissionRequests ();
							}
						}
						validCandidatePair.setValid (true);
						// A valid pair that has no related id points at itself, so nomination can
						// find it through the cache by that id.
						if (validCandidatePair.getRelatedValidPairId () == null) {
							validCandidatePair.setRelatedValidPairId (validCandidatePair.getId ());
						}
						// The valid pair is marked Succeeded and added to the valid list before
						// the checked pair is marked Succeeded. Each setState fires
						// processCandidatePairStateChange, so the valid pair is already in place
						// when the checked pair's success is handled.
						validCandidatePair.setState (CandidatePairState.Succeeded);
						__validList.addCandidatePair (validCandidatePair);
						candidatePair.setRelatedValidPairId (validCandidatePair.getId ());
						candidatePair.setState (CandidatePairState.Succeeded);
						// Nomination happens when this side controls and its request carried
						// USE-CANDIDATE, or when it is controlled and USE-CANDIDATE arrived
						// earlier in a request on this pair.
						if ((Global.equals (getRole (), IceRole.Controlling) && sendMessageArgs.getMessage ().getUseCandidate () != null) || (Global.equals (getRole (), IceRole.Controlled) && candidatePair.getUseCandidateReceived ())) {
							validCandidatePair.setNominated (true);
							this.processNominatedPair ();
						}
						return true;
					}
					__log.error (StringExtensions.format ("Received STUN Response to a connectivity check on a candidate pair with ID {0}, but candidate pair with this ID does not exist in local cache. Discarding.", candidatePairId));
				}
				return false;
			}
		}

		/// <summary>
		/// Linear scan that returns the first remote candidate whose IP string and port both match,
		/// or null.
		/// </summary>
		public IceCandidate findMatchingRemoteCandidate(String ipAddress, Int32 port) {
			lock (__lock) {
				var remoteIterator = __remoteCandidates.iterator();
				while (remoteIterator.hasNext()) {
					var remoteCandidate = (IceCandidate)remoteIterator.next();
					if (Global.equals(remoteCandidate.getIPAddress(), ipAddress) && remoteCandidate.getPort() == port) {
						return remoteCandidate;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Equal local candidates are ignored through contains; a new one is stored and, unless the
		/// transport is closed, paired with every known remote candidate.
		/// </summary>
		private void addLocalCandidate(IceCandidate localCandidate) {
			lock (__lock) {
				if (__localCandidates.contains(localCandidate) == false) {
					__localCandidates.add(localCandidate);
					if (getIsClosed() == false) {
						var remoteIterator = __remoteCandidates.iterator();
						while (remoteIterator.hasNext()) {
							var remoteCandidate = (IceCandidate)remoteIterator.next();
							addCandidatePair(localCandidate, remoteCandidate);
						}
					}
				}
			}
		}

		private void setActiveCandidatePair(IceCandidatePair value) {
			this.doSetActiveCandidatePair(value);
		}

		/// <summary>
		/// Compares the role attribute in an incoming request with the local role. A request with
		/// neither attribute gets a warning and no conflict check. When both sides claim the same
		/// role, a tie-breaker at least as large as the remote one wins, and equal values count as
		/// a win. Example: both controlling with local 100 and remote 50 returns a conflict
		/// response and keeps controlling; with local 50 and remote 100 this side becomes
		/// controlled and null is returned.
		/// </summary>
		private valmebex.mitavik.stun.BindingResponse verifyIceRole(valmebex.mitavik.stun.Message message) {
			var messageIceControlled = message.getIceControlled ();
			var messageIceControlling = message.getIceControlling ();
			var isControlled = 0;
			var iceRoleAttributeIncluded = 0;
			var remoteTieBreaker = -1L;
			if (messageIceControlled == null && messageIceControlling == null) {
				// Setting this flag when neither attribute is present skips both conflict checks
				// below.
				iceRoleAttributeIncluded = 1;
				if (__log.getIsWarnEnabled ()) {
					__log.warn ("Incoming STUN request contains neither ICE-CONTROLLING not ICE-CONTROLLED attributes. There may exist an ICE-Role conflict, but it is not detectable.");
				}
			} else {
				if (messageIceControlled != null) {
					isControlled = 1;
					remoteTieBreaker = messageIceControlled.getValue ();
				} else {
					remoteTieBreaker = messageIceControlling.getValue ();
				}
			}
			if (iceRoleAttributeIncluded == 0 && Global.equals (getRole (), IceRole.Controlling) && isControlled == 0) {
				if (__tieBreaker >= remoteTieBreaker) {
					if (__log.getIsWarnEnabled ()) {
						__log.warn ("Incoming STUN request contains ICE-CONTROLLING attribute, but local IceTransport also assumes the controlling role. Won the tie-breaker. Will send an error message back and retain the controlling role.");
					}
					return this.createIceRoleConflictResponse(message.getTransactionId());
				}
				if (__log.getIsWarnEnabled ()) {
					__log.warn ("Incoming STUN request contains ICE-CONTROLLING attribute, but local IceTransport also assumes the controlling role. Lost the tie-breaker. Will switch to the controlled role.");
				}
				this.setRole(IceRole.Controlled);
				return null;
			}
			if (iceRoleAttributeIncluded == 0 && Global.equals (getRole (), IceRole.Controlled) && isControlled == 1) {
				if (__tieBreaker >= remoteTieBreaker) {
					if (__log.getIsWarnEnabled ()) {
						__log.warn ("Incoming STUN request contains ICE-CONTROLLED attribute, but local IceTransport also assumes the controlled role. Won the tie-breaker. Will switch to the controlling role.");
					}
					this.setRole(IceRole.Controlling);
					return null;
				}
				if (__log.getIsWarnEnabled ()) {
					__log.warn ("Incoming STUN request contains ICE-CONTROLLED attribute, but local IceTransport also assumes the controllED role. Lost the tie-breaker. Will send an error message back and retain the controlled role.");
				}
				return this.createIceRoleConflictResponse (message.getTransactionId ());
			}
			return null;
		}

		private void setError(Error value) {
			this._error = value;
		}

		/// <summary>
		/// Data goes only through the active pair and is dropped when none is active. The byte
		/// count is added before sending, so a send that throws is still counted; the exception is
		/// stored as a FailedToSend error rather than thrown.
		/// </summary>
		public override void send(DataBuffer buffer) {
			var activeCandidatePair = getActiveCandidatePair();
			if (activeCandidatePair != null) {
				try {
					_bytesSent.add(buffer.getLength());
					activeCandidatePair.send(buffer);
				} catch (java.lang.Exception ex) {
					setError(new Error(ErrorCode.FailedToSend, ex));
				}
			}
		}
		/// <summary>
		/// The handler is read into a local first so a concurrent removal of the last subscriber
		/// cannot null it between the check and the call.
		/// </summary>
		private void raiseStateChange() {
			var handler = _onStateChange;
			if (handler != null) {
				handler.invoke(this);
			}
		}

		public IceCandidate getRemoteCandidateFromMLine() {
			return this.__remoteCandidateFromMLine;
		}

		/// <summary>
		/// Builds the error response for a role conflict this side won: code 487 with an
		/// explanation, plus this side's role attribute and tie-breaker so the remote peer can
		/// compare them and switch.
		/// </summary>
		private valmebex.mitavik.stun.BindingResponse createIceRoleConflictResponse(DataBuffer transactionId) {
			var response = new valmebex.mitavik.stun.BindingResponse(transactionId, false);
			response.setErrorCode(new valmebex.mitavik.stun.ErrorCodeAttribute(487, StringExtensions.format("Ice Role Conflict. Both peers assume the {0} role, but this entity won the tie-breaker.", !Global.equals(getRole(), IceRole.Controlled) ? "controlling" : "controlled")));
			if (Global.equals(getRole(), IceRole.Controlled)) {
				response.setIceControlled(new valmebex.mitavik.stun.ice.ControlledAttribute(this.__tieBreaker));
				return response;
			} else {
				response.setIceControlling(new valmebex.mitavik.stun.ice.ControllingAttribute(this.__tieBreaker));
				return response;
			}
		}
		/// <summary>
		/// The invoker is created with the first subscriber; null is ignored and the same action
		/// can be added twice.
		/// </summary>
		public override void addOnReceive(IAction1 value) {
			if (value != null) {
				if (_onReceive == null) {
					_onReceive = new ReceiveInvoker(this);
				}
				this.__onReceive.add(value);
			}
		}

		public Int32 getLastRelayServerRoundTripTime() {
			var activeCandidatePair = this.getActiveCandidatePair();
			if (activeCandidatePair != null && activeCandidatePair.getLocal().getType() == CandidateType.Relayed) {
				return ((IceLocalRelayedCandidate)activeCandidatePair.getLocal()).getLastRelayServerRoundTripTime();
			}
			return -1;
		}

		public Int32 getLastRoundTripTime() {
			var activeCandidatePair = this.getActiveCandidatePair();
			if (activeCandidatePair != null) {
				return activeCandidatePair.getLastRoundTripTime();
			}
			return -1;
		}

		/// <summary>
		/// A delegate is matched by its id, so a fresh handler instance removes the registered one.
		/// Once the list is empty the invoker is dropped, and processIncomingApplicationData then
		/// skips the callback.
		/// </summary>
		public override void removeOnReceive(IAction1 value) {
			if (value is IActionDelegate1) {
				var matchingAction = Global.findIActionDelegate1WithId(this.__onReceive, ((IActionDelegate1)value).getId());
				if (matchingAction != null) {
					value = matchingAction;
				}
			}
			this.__onReceive.remove(value);
			if (this.__onReceive.size() == 0) {
				this._onReceive = null;
			}
		}

		/// <summary>
		/// Same lazy-invoker pattern as addOnReceive, for active-pair changes raised by
		/// doSetActiveCandidatePair.
		/// </summary>
		public void addOnActiveCandidatePairChange (IAction2 value) {
			if (value != null) {
				if (_onActiveCandidatePairChange == null) {
					_onActiveCandidatePairChange = new ActiveCandidatePairChangeInvoker(this);
				}
				this.__onActiveCandidatePairChange.add(value);
			}
		}

		/// <summary>
		/// Matches by delegate id as removeOnReceive does, and drops the invoker once no subscriber
		/// is left.
		/// </summary>
		public void removeOnActiveCandidatePairChange(IAction2 value) {
			if (value is IActionDelegate2) {
				var matchingAction = Global.findIActionDelegate2WithId(this.__onActiveCandidatePairChange, ((IActionDelegate2)value).getId());
				if (matchingAction != null) {
					value = matchingAction;
				}
			}
			this.__onActiveCandidatePairChange.remove(value);
			if (this.__onActiveCandidatePairChange.size() == 0) {
				this._onActiveCandidatePairChange = null;
			}
		}

		/// <summary>
		/// Same lazy-invoker pattern, for state changes raised by setState.
		/// </summary>
		public void addOnStateChange(IAction1 value) {
			if (value != null) {
				if (_onStateChange == null) {
					_onStateChange = new StateChangeInvoker(this);
				}
				this.__onStateChange.add(value);
			}
		}

		/// <summary>
		/// Matches by delegate id and drops the invoker when the list empties, so raiseStateChange
		/// finds nothing to call.
		/// </summary>
		public void removeOnStateChange(IAction1 value) {
			if (value is IActionDelegate1) {
				var matchingAction = Global.findIActionDelegate1WithId(this.__onStateChange, ((IActionDelegate1)value).getId());
				if (matchingAction != null) {
					value = matchingAction;
				}
			}
			this.__onStateChange.remove(value);
			if (this.__onStateChange.size() == 0) {
				this._onStateChange = null;
			}
		}
		#endregion Private
		#region Handlers

		/// <summary>
		/// Each handler below turns an untyped invoke into a call on one private method of the
		/// transport. Its fixed getId string identifies it, so a new instance can remove one
		/// registered earlier.
		/// </summary>
		private class StunResponseHandler : IActionDelegate1, IAction1 {
			private IceTransport _transport;
			public StunResponseHandler(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj) {
				_transport.processStunResponse((IceSendRequestSuccessArgs)obj);
			}
			public String getId() {
				return "valmebex.mitavik.IceTransport.processStunResponse";
			}
		}

		private class CandidatePairStateChangeHandler : IActionDelegate1, IAction1 {
			private IceTransport _transport;
			public CandidatePairStateChangeHandler(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj) {
				_transport.processCandidatePairStateChange((IceCandidatePair)obj);
			}
			public String getId() {
				return "valmebex.mitavik.IceTransport.processCandidatePairStateChange";
			}
		}

		private class CandidatePairPriorityChangeHandler : IActionDelegate1, IAction1 {
			private IceTransport _transport;
			public CandidatePairPriorityChangeHandler(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj) {
				_transport.processCandidatePairPriorityChange((IceCandidatePair)obj);
			}
			public String getId() {
				return "valmebex.mitavik.IceTransport.processCandidatePairPriorityChange";
			}
		}

		private class OriginalRelayPermissionHandler : IActionDelegate1, IAction1 {
			private IceTransport _transport;
			public OriginalRelayPermissionHandler(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj) {
				_transport.processGotOriginalRelayPermission((IceCandidatePair)obj);
			}
			public String getId() {
				return "valmebex.mitavik.IceTransport.processGotOriginalRelayPermission";
			}
		}

		private class OriginalRelayPermissionsNonIceCPHandler : IActionDelegate1, IAction1 {
			private IceTransport _transport;
			public OriginalRelayPermissionsNonIceCPHandler(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj) {
				_transport.processGotOriginalRelayPermissionsNonIceCP((IceCandidatePair)obj);
			}
			public String getId() {
				return "valmebex.mitavik.IceTransport.processGotOriginalRelayPermissionsNonIceCP";
			}
		}

		private class CheckCandidatePairHandler : IActionDelegate1, IAction1 {
			private IceTransport _transport;
			public CheckCandidatePairHandler(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj) {
				_transport.checkCandidatePair((ScheduledItem)obj);
			}
			public String getId() {
				return "valmebex.mitavik.IceTransport.checkCandidatePair";
			}
		}

		private class DeadStreamTimeoutHandler : IActionDelegate1, IAction1 {
			private IceTransport _transport;
			public DeadStreamTimeoutHandler(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj) {
				_transport.transitionToFailedStateOnDeadStreamTimeout((ScheduledItem)obj);
			}
			public String getId() {
				return "valmebex.mitavik.IceTransport.transitionToFailedStateOnDeadStreamTimeout";
			}
		}

		private class LocalCandidateHandler : IActionDelegate2, IAction2 {
			private IceTransport _transport;
			public LocalCandidateHandler(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj1, Object obj2) {
				_transport.processLocalCandidate((IceGatherer)obj1, (IceCandidate)obj2);
			}
			public String getId() {
				return "valmebex.mitavik.IceTransport.processLocalCandidate";
			}
		}

		private class IncomingApplicationDataHandler : IActionDelegate3, IAction3 {
			private IceTransport _transport;
			public IncomingApplicationDataHandler(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj1, Object obj2, Object obj3) {
				_transport.processIncomingApplicationData((DataBuffer)obj1, (IceCandidate)obj2, (TransportAddress)obj3);
			}
			public String getId() {
				return "valmebex.mitavik.IceTransport.processIncomingApplicationData";
			}
		}

		private class StunRequestHandler : IActionDelegate3, IAction3 {
			private IceTransport _transport;
			public StunRequestHandler(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj1, Object obj2, Object obj3) {
				_transport.processStunRequest((valmebex.mitavik.stun.Message)obj1, (IceCandidate)obj2, (TransportAddress)obj3);
			}
			public String getId() {
				return "valmebex.mitavik.IceTransport.processStunRequest";
			}
		}

		/// <summary>
		/// Scheduled by stopNonActivePair to stop a pair later; doSetActiveCandidatePair cancels it
		/// if the pair becomes active first.
		/// </summary>
		private class StopCandidatePairAction : IAction1 {
			private IceCandidatePair _pair;
			public StopCandidatePairAction(IceCandidatePair pair) {
				_pair = pair;
			}
			public void invoke(Object obj) {
				_pair.stop();
			}
		}

		/// <summary>
		/// Each invoker copies the subscriber list before walking it, so a subscriber can add or
		/// remove subscriptions from inside its callback.
		/// </summary>
		private class ActiveCandidatePairChangeInvoker : IAction2 {
			private IceTransport _transport;
			public ActiveCandidatePairChangeInvoker(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj1, Object obj2) {
				var iterator = new java.util.ArrayList(_transport.__onActiveCandidatePairChange).iterator();
				while (iterator.hasNext()) {
					var action = (IAction2)iterator.next();
					action.invoke((IceTransport)obj1, (IceCandidatePair)obj2);
				}
			}
		}

		private class ReceiveInvoker : IAction1 {
			private IceTransport _transport;
			public ReceiveInvoker(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj) {
				var iterator = new java.util.ArrayList(_transport.__onReceive).iterator();
				while (iterator.hasNext()) {
					var action = (IAction1)iterator.next();
					action.invoke((DataBuffer)obj);
				}
			}
		}

		private class StateChangeInvoker : IAction1 {
			private IceTransport _transport;
			public StateChangeInvoker(IceTransport transport) {
				_transport = transport;
			}
			public void invoke(Object obj) {
				var iterator = new java.util.ArrayList(_transport.__onStateChange).iterator();
				while (iterator.hasNext()) {
					var action = (IAction1)iterator.next();
					action.invoke((IceTransport)obj);
				}
			}
		}
		#endregion Handlers
		#region Static

		/// <summary>
		/// One logger is shared by all instances; the static Log class is also used directly in
		/// several places.
		/// </summary>
		private static ILog __log;
		static IceTransport () {
			__log = valmebex.mitavik.Log.getLogger(
				typeof(IceTransport)
			);
		}
		#endregion Static
		#region Fields

		private IceCandidatePair __activeCandidatePair;
		/// <summary>
		/// Every pair the transport builds or accepts, keyed by pair id; it serves STUN response
		/// lookup, related-valid-pair lookup during nomination, stats and the failure log.
		/// </summary>
		private java.util.HashMap __candidatePairCache;
		/// <summary>
		/// Paces connectivity checks and is suspended while ICE is off or no pair is waiting.
		/// </summary>
		private ScheduledItem __candidatePairCheckSI;
		private IceCheckList __checkList;
		private IceComponent __component;
		private String __connectionId;
		private IceGatherer __gatherer;
		private Boolean __useIce;
		private IcePolicy __icePolicy;
		/// <summary>
		/// Time of the last state change, used to log how long Checking took.
		/// </summary>
		private Int64 __lastStateChangeSystemTimestamp;
		private java.util.ArrayList __localCandidates;
		/// <summary>
		/// Shared with the check and valid lists, every pair and the RTCP transport, so they all
		/// serialise on one monitor.
		/// </summary>
		private Object __lock;
		private java.util.List __onActiveCandidatePairChange;
		private java.util.List __onReceive;
		private java.util.List __onStateChange;
		private IceTransport __rtcpTransport;
		private Scheduler __scheduler;
		/// <summary>
		/// Buffers flushed through send when the transport enters Connected.
		/// </summary>
		private java.util.ArrayList __sendQueue;
		private IceTransportState __state;
		/// <summary>
		/// Set in start and compared in verifyIceRole; it is also sent in role-conflict responses
		/// and given to each pair.
		/// </summary>
		private Int64 __tieBreaker;
		private IceRole __role;
		private IceParameters __remoteParameters;
		/// <summary>
		/// Remote address from the m-line, used only when ICE is off.
		/// </summary>
		private IceCandidate __remoteCandidateFromMLine;
		private java.util.ArrayList __remoteCandidates;
		private IceTransactionManager __transactionManager;
		private Error _error;
		/// <summary>
		/// Atomic counters, updated and read without the lock.
		/// </summary>
		private AtomicLong _bytesReceived = new AtomicLong();
		private AtomicLong _bytesSent = new AtomicLong();
		/// <summary>
		/// Invoker fields stay null while their subscriber lists are empty.
		/// </summary>
		private IAction2 _onActiveCandidatePairChange;
		private IAction1 _onReceive;
		private IAction1 _onStateChange;
		private IceTransportOptions _options;
		private String _id;
		private Boolean _closingShouldNotTriggerGlobalNonGracefulShutdown;
		private IceValidList __validList;
		/// <summary>
		/// Replaced each time the transport enters Disconnected, and removed on Connected, Closed,
		/// Failed or stop.
		/// </summary>
		private ScheduledItem __transitionToFailedStateSI;
		#endregion Fields
	}
}
