/*
 * Manages one ICE candidate pair, a local and a remote candidate, through its life: connectivity
 * checks, keep-alives, TURN permission refreshes for relayed local candidates, and the data sent
 * over the pair. Work runs as ScheduledItem transactions added to a shared IceTransactionManager,
 * and each one carries IceSendMessageArgs whose response, failure and timeout hooks are small
 * nested callback objects that call back into private methods here. Those handlers update
 * round-trip times and counters, then drive the pair through setState, the one place where leaving
 * for Failed or Stopped cancels pending transactions and unsubscribes from the candidates. A lock
 * object supplied by the creator guards state changes. The pair's priority is recomputed whenever
 * the role or the remote candidate's priority changes.
 */
using System;
using System.Linq;
using valmebex.mitavik;
using valmebex.mitavik.stun;
using valmebex.mitavik.stun.turn;
using valmebex.mitavik.stun.ice;

namespace valmebex.mitavik
{
	internal class IceCandidatePair : java.lang.Object
	{
		public virtual IceCandidate getLocal()
		{
			return __local;
		}
		public virtual IceCandidate getRemote()
		{
			return __remote;
		}
		public virtual void setPriority(long value)
		{
			_priority = value;
		}
		/// <summary>
		/// Ignores a repeat of the current state, and ignores a move from Stopped to Failed so that
		/// a late failure cannot overwrite a deliberate stop. Entering Failed or Stopped tears
		/// everything down: pending transactions are cancelled, the pair is removed from the
		/// manager, and both candidate subscriptions are dropped. Entering Succeeded only removes
		/// the connectivity-check item, because keep-alives are still needed. The state-change
		/// callback runs while the lock is held, so a handler that calls back into this pair
		/// re-enters the same monitor.
		/// </summary>
		public virtual void setState(CandidatePairState value)
		{
			lock (__lock)
			{
				if (!valmebex.mitavik.Global.equals(__state, value))
				{
					if (!valmebex.mitavik.Global.equals(__state, CandidatePairState.Stopped) || !valmebex.mitavik.Global.equals(value, CandidatePairState.Failed))
					{
						__state = value;

						if (valmebex.mitavik.Global.equals(__state, CandidatePairState.Failed) || valmebex.mitavik.Global.equals(__state, CandidatePairState.Stopped))
						{
							cancelAssociatedTransactions();

							if (__transactionManager != null)
							{
								__transactionManager.remove(this);
							}

							if (getLocal() != null)
							{
								getLocal().removeOnStateChange(new LocalCandidateStateChangeCallback(this));
							}

							if (getRemote() != null)
							{
								getRemote().removeOnPriorityChange(new CandidatePriorityChangeCallback(this));
							}
						}
						else 
						{
							if (valmebex.mitavik.Global.equals(__state, CandidatePairState.Succeeded))
							{
								if (__transactionManager != null)
								{
									__transactionManager.remove(__connectivityCheckScheduledItem, this);
								}
							}
						}

						IAction1 onStateChange = getOnStateChange();
						if (onStateChange != null)
						{
							onStateChange.invoke(this);
						}
					}
				}
			}
		}
		/// <summary>
		/// Only marks the transaction as cancelled through the item's args and does not remove the
		/// item itself. Later, sendConnectivityCheck sees the flag and removes the item, and
		/// connectivityCheckTimedout sees it and does not fail the pair.
		/// </summary>
		public virtual void cancelConnectivityCheck()
		{
			ScheduledItem item = __connectivityCheckScheduledItem;
			if (item != null)
			{
				((IceSendMessageArgs)item.getState()).cancelTransaction();
			}
		}
		public virtual CandidatePairState getState()
		{
			return __state;
		}
		/// <summary>
		/// Builds a STUN Binding request for a check or a keep-alive. It returns null, after
		/// logging which credential is missing, when the remote username fragment or password is
		/// absent. The USERNAME is "remoteUfrag:localUfrag". The controlling side adds
		/// ICE-CONTROLLING and USE-CANDIDATE, and the controlled side adds ICE-CONTROLLED, each
		/// with the tie-breaker. PRIORITY is what the local candidate would have as a
		/// peer-reflexive candidate. MESSAGE-INTEGRITY is keyed from the remote password, and
		/// FINGERPRINT is added last.
		/// </summary>
		public virtual valmebex.mitavik.stun.BindingRequest createBindingRequest()
		{
			if (__remoteParameters.getUsernameFragment() == null || __remoteParameters.getPassword() == null)
			{
				if (__remoteParameters.getUsernameFragment() == null && __remoteParameters.getPassword() == null)
				{
					Log.warn("Could not create binding request. Remote candidate username and password were null.");
				}
				else 
				{
					if (__remoteParameters.getUsernameFragment() == null)
					{
						Log.warn("Could not create binding request. Remote candidate username was null.");
					}
					else 
					{
						Log.warn("Could not create binding request. Remote candidate password was null.");
					}
				}
				return null;
			}

			valmebex.mitavik.stun.BindingRequest request = new valmebex.mitavik.stun.BindingRequest();

			request.setUsername(new valmebex.mitavik.stun.UsernameAttribute(StringExtensions.format("{0}:{1}", __remoteParameters.getUsernameFragment(), __localParameters.getUsernameFragment())));

			if (valmebex.mitavik.Global.equals(getLocalRole(), IceRole.Controlling))
			{
				request.setIceControlling(new valmebex.mitavik.stun.ice.ControllingAttribute(__tieBreaker));
				request.setUseCandidate(new valmebex.mitavik.stun.ice.UseCandidateAttribute());
			}
			else 
			{
				request.setIceControlled(new valmebex.mitavik.stun.ice.ControlledAttribute(__tieBreaker));
			}

			// The local preference is taken from the real local candidate's type, priority and
			// protocol, but the priority is then computed as if the candidate were peer-reflexive.
			int localPreference = IceCandidate.calculateLocalPreference(getLocal().getType(), getLocal().getPriority(), __component, getLocal().getDiscoverProtocol());
			request.setPriority(new valmebex.mitavik.stun.ice.PriorityAttribute(IceCandidate.calculatePriority(CandidateType.Prflx, localPreference, __component, getLocal().getDiscoverProtocol())));
			request.setMessageIntegrity(new valmebex.mitavik.stun.MessageIntegrityAttribute(valmebex.mitavik.stun.Utility.createShortTermKey(__remoteParameters.getPassword())));
			request.setFingerprint(new valmebex.mitavik.stun.FingerprintAttribute());

			return request;
		}
		public virtual string getId()
		{
			return _id;
		}
		internal virtual int getRelayConnectionTimeout()
		{
			return __connectionTimeout;
		}
		/// <summary>
		/// Tries the full candidate descriptions first. If any call throws, it falls back to plain
		/// ip:port text, and in that fallback the parenthesised values are candidate types instead
		/// of protocols.
		/// </summary>
		public override string toString()
		{
			try
			{
				// Maps the operating protocol to a label: Udp gives "UDP", Tcp gives "TCP", and
				// anything else gives "Unknown".
				string localProtocol = !valmebex.mitavik.Global.equals(getLocal().getOperatingProtocol(), ProtocolType.Udp) ? (!valmebex.mitavik.Global.equals(getLocal().getOperatingProtocol(), ProtocolType.Tcp) ? "Unknown" : "TCP") : "UDP";
				string remoteProtocol  = !valmebex.mitavik.Global.equals(getRemote().getOperatingProtocol(), ProtocolType.Udp) ? (!valmebex.mitavik.Global.equals(getRemote().getOperatingProtocol(), ProtocolType.Tcp) ? "Unknown" : "TCP") : "UDP";

				// The placeholders interleave the arguments: local text, type and protocol come
				// first, then the remote ones.
				return StringExtensions.format("{0} {2} ({4}) | {1} {3} ({5})", new object[] { getLocal().toString(), getRemote().toString(), getLocal().getType().toString(), getRemote().getType().toString(), localProtocol, remoteProtocol });
			}
			catch (java.lang.Exception)
			{
				return StringExtensions.format("{0}:{1} ({4}) | {2}:{3} ({5})", new object[] { getLocal().getIPAddress(), IntegerExtensions.toString(java.lang.Integer.valueOf(getLocal().getPort())), getRemote().getIPAddress(), IntegerExtensions.toString(java.lang.Integer.valueOf(getRemote().getPort())), getLocal().getType().toString(), getRemote().getType().toString() });
			}
		}
		public virtual IceRole getLocalRole()
		{
			return __localRole;
		}
		internal virtual int getKeepAliveInterval()
		{
			return _keepAliveInterval;
		}
		private void setError(Error value)
		{
			_error = value;
		}
		/// <summary>
		/// Records the time of the latest inbound activity, which dispatchKeepAlive uses to detect
		/// loss of connectivity. A pair that was marked Inactive goes back to Succeeded as soon as
		/// anything arrives.
		/// </summary>
		private void receivedSomething()
		{
			lock (__lock)
			{
				__lastReceivedSomethingTimestamp = Scheduler.getCurrentTime();

				if (valmebex.mitavik.Global.equals(getState(), CandidatePairState.Inactive))
				{
					Log.debug(StringExtensions.format("Candidate pair {0} regained connectivity.", toString()));
					setState(CandidatePairState.Succeeded);
				}
			}
		}
		internal virtual int getKeepAliveTimeout()
		{
			return __keepAliveTimeout;
		}
		/// <summary>
		/// Builds one keep-alive transaction. It uses the same constructor argument order as the
		/// connectivity check: delay, interval limit, overall timeout, retransmission limit. With
		/// an interval of 1000, the first send waits 1000, the interval limit is 20000 and the
		/// timeout is 5000. When the item times out it is deleted, and dispatchKeepAlive schedules
		/// a fresh item after each send.
		/// </summary>
		private ScheduledItem createKeepAliveItem()
		{
			ScheduledItem item = new ScheduledItem(new DispatchKeepAliveCallback(this), getKeepAliveInterval(), (getKeepAliveInterval() * 20), (getKeepAliveInterval() * 5), ScheduledItem.getUnset());

			item.setTimeoutCallback(new DeleteKeepAliveCallback(this));

			// Relayed local candidates send through their TURN server, so the relay address is set
			// in the args. For other candidate types it stays null.
			bool isRelayedCandidate = valmebex.mitavik.Global.equals(getLocal().getType(), CandidateType.Relayed);

			valmebex.mitavik.stun.BindingRequest request = createBindingRequest();
			TransportAddress relay = null;

			if (isRelayedCandidate)
			{
				relay = ((IceLocalRelayedCandidate)getLocal()).getTurnServer();
			}

			IceSendMessageArgs args = new IceSendMessageArgs(request, new TransportAddress(getRemote().getIPAddress(), getRemote().getPort()));
			args.setTurnRelay(relay);
			args.setCandidatePairId(getId());
			args.setOnResponse(new KeepAliveResponseCallback(this));
			args.setOnFailure(new KeepAliveFailureCallback(this));

			item.setState(args);
			return item;
		}
		
		/// <summary>
		/// Compares candidates with their own equals. Two pairs with the same local and remote
		/// candidates count as the same pair, whatever their ids or states.
		/// </summary>
		public virtual bool equals(IceCandidate local, IceCandidate remote)
		{
			return (local.equals(getLocal()) && remote.equals(getRemote()));
		}
		/// <summary>
		/// Joins the two foundations end to end, so foundations "1" and "2" give "12".
		/// </summary>
		public static string calculateFoundation(IceCandidate local, IceCandidate remote)
		{
			return StringExtensions.concat(local.getFoundation(), remote.getFoundation());
		}
		internal virtual bool getNominated()
		{
			return _nominated;
		}
		public virtual long getPriority()
		{
			return _priority;
		}
		public virtual int getTotalRoundTripTime()
		{
			return _totalRoundTripTime;
		}
		public virtual int getLastRoundTripTime()
		{
			return __lastRoundTripTime;
		}
		public virtual void setId(string value)
		{
			_id = value;
		}
		/// <summary>
		/// Moves the state-change subscription from the old local candidate to the new one. A
		/// remove runs just before the add. Every LocalCandidateStateChangeCallback reports the
		/// same fixed id from getId.
		/// </summary>
		internal virtual void setLocal(IceCandidate value)
		{
			if (!valmebex.mitavik.Global.equals(__local, value))
			{
				if (__local != null)
				{
					__local.removeOnStateChange(new LocalCandidateStateChangeCallback(this));
				}

				__local = value;

				if (__local != null)
				{
					__local.removeOnStateChange(new LocalCandidateStateChangeCallback(this));
					__local.addOnStateChange(new LocalCandidateStateChangeCallback(this));
				}
			}
		}
		/// <summary>
		/// Does for the remote candidate's priority-change event what setLocal does for the local
		/// state-change event.
		/// </summary>
		internal virtual void setRemote(IceCandidate value)
		{
			if (!valmebex.mitavik.Global.equals(__remote, value))
			{
				if (__remote != null)
				{
					__remote.removeOnPriorityChange(new CandidatePriorityChangeCallback(this));
				}

				__remote =  value;

				if (__remote != null)
				{
					__remote.removeOnPriorityChange(new CandidatePriorityChangeCallback(this));
					__remote.addOnPriorityChange(new CandidatePriorityChangeCallback(this));
				}
			}
		}
		/// <summary>
		/// Recomputes the pair priority right away, because the formula depends on which side is
		/// controlling. For this reason both candidates must already be set.
		/// </summary>
		internal virtual void setLocalRole(IceRole value)
		{
			__localRole = value;

			assignPriority(value);
		}
		/// <summary>
		/// Fires the permissions-obtained callback only on a change from true to false. Setting
		/// true, or setting the current value again, notifies nobody.
		/// </summary>
		internal virtual void setAwaitingOriginalRelayPermissions(bool value)
		{
			lock (__lock)
			{
				if (value != __awaitingOriginalRelayPermissions)
				{
					__awaitingOriginalRelayPermissions = value;

					if (!value)
					{
						IAction1 onOriginalRelayPermissionsObtained = getOnOriginalRelayPermissionsObtained();
						if (onOriginalRelayPermissionsObtained != null)
						{
							onOriginalRelayPermissionsObtained.invoke(this);
						}
					}
				}
			}
		}
		internal virtual bool getAwaitingOriginalRelayPermissions()
		{
			return __awaitingOriginalRelayPermissions;
		}
		/// <summary>
		/// Applies the ICE pair priority formula 2^32*min(G,D) + 2*max(G,D) + (G&gt;D ? 1 : 0),
		/// where G is the controlling side's candidate priority and D the controlled side's.
		/// Example: G=100 and D=50 give 4294967296*50 + 200 + 1 = 214748365001. Both sides compute
		/// the same value, because each maps its own and the peer's candidate to G and D by role.
		/// </summary>
		public virtual void assignPriority(IceRole role)
		{
			long controlling;
			long controlled;

			if (valmebex.mitavik.Global.equals(role, IceRole.Controlling))
			{
				controlling = getLocal().getPriority();
				controlled = getRemote().getPriority();
			}
			else 
			{
				controlling = getRemote().getPriority();
				controlled = getLocal().getPriority();
			}

			setPriority(0x100000000L * valmebex.mitavik.MathAssistant.min(controlling, controlled) + 2L * valmebex.mitavik.MathAssistant.max(controlling, controlled) + ((controlling <= controlled) ? 0L : 1L));
		}
		/// <summary>
		/// Also adds each sample to the running total. With a total of 120 and a sample of 30, the
		/// total becomes 150 and the last value becomes 30.
		/// </summary>
		public virtual void setLastRoundTripTime(int value)
		{
			setTotalRoundTripTime(getTotalRoundTripTime() + value);
			__lastRoundTripTime = value;
		}
		public virtual int getSmoothedRoundTripTime()
		{
			return __smoothedRoundTripTime;
		}
		public virtual void setSmoothedRoundTripTime(int value)
		{
			__smoothedRoundTripTime = value;
		}
		public virtual Error getError()
		{
			return _error;
		}
		/// <summary>
		/// Queues a TURN CreatePermission for the remote address through the local relayed
		/// candidate's server, after the given delay. It assumes the local candidate is an
		/// IceLocalRelayedCandidate. Nothing is queued once relay permissions have been
		/// deactivated, so a refresh already in flight cannot restart the cycle after teardown.
		/// </summary>
		private void schedulePermissionExtension(int delay)
		{
			// Create extension.
			IceLocalRelayedCandidate local = (IceLocalRelayedCandidate)getLocal();
			valmebex.mitavik.stun.turn.CreatePermissionRequest request = local.generatePermissionRequest(getRemote().getIPAddress());
			TransportAddress turnServer = local.getTurnServer();
			IceSendMessageArgs args = new IceSendMessageArgs(request, turnServer);
			args.setCandidatePairId(getId());
			args.setOnResponse(new PermissionExtensionResponseCallback(this));
			args.setOnFailure(new CreatePermissionFailureCallback(this));

			// Over TCP the request is sent once, with no interval limit. Over UDP it is
			// retransmitted with backoff, up to the overall relay connection timeout.
			int retransmissionLimit = (!valmebex.mitavik.Global.equals(getLocal().getOperatingProtocol(), ProtocolType.Udp)) ? 1 : ScheduledItem.getUnset();
			int intervalLimit = (!valmebex.mitavik.Global.equals(getLocal().getOperatingProtocol(), ProtocolType.Udp)) ? ScheduledItem.getUnset() : 100;

			lock (__lock)
			{
				if (__relayPermissionsActive)
				{
					__relayPermissionsRefreshScheduledItem = new ScheduledItem(new TriggerPermissionExtensionCallback(this), delay, intervalLimit, getRelayConnectionTimeout(), retransmissionLimit);
					__relayPermissionsRefreshScheduledItem.setState(args);

					__relayPermissionsRefreshScheduledItem.setIntervalBackoffMultiplier(2f);
					__relayPermissionsRefreshScheduledItem.setTimeoutCallback(new PermissionTimedoutCallback(this));
					__relayPermissionsRefreshScheduledItem.setRecordDetailedInvocationTimes(true);

					__transactionManager.addTransaction(__relayPermissionsRefreshScheduledItem, this);
				}
			}
		}
		/// <summary>
		/// Handles a reply to a permission request. The transaction is removed and the relay
		/// round-trip time updated, and then the reply is checked. On success the permission is
		/// treated as valid for five minutes and a refresh is scheduled after four. On error the
		/// same item is re-added with only the time left in its original budget. If that budget is
		/// used up, or the error is neither a stale nonce nor a timeout, the pair is marked Failed
		/// after the lock is released.
		/// </summary>
		private void processPermissionExtensionResponse(IceSendRequestSuccessArgs e)
		{
			int hasError = 0;

			lock (__lock)
			{
				if (__relayPermissionsActive)
				{
					//check if its a success response
					if (!(e.getResponse() is valmebex.mitavik.stun.turn.CreatePermissionResponse))
					{
						// Only CreatePermissionResponse instances are processed; any other reply
						// leaves the transaction untouched.
						return;
					}

					ScheduledItem item = e.getItem();
					IceSendMessageArgs args = (IceSendMessageArgs)item.getState();

					// This is the part of the original lifetime still unused. With a limit of
					// 10000, a first send at 50000 and a current time of 53000, 7000 remains for
					// the retry.
					int remainingTime = (int)(item.getInvocationLifetimeLimit() + item.getOriginalInvocationTime() - Scheduler.getCurrentTime());
					Error error = IceDatagramSocketManager.validateResponse(args, e.getResponse(), e.getRemoteAddress());

					__transactionManager.remove(__relayPermissionsRefreshScheduledItem, this);

					int instantaneousRtt = __transactionManager.calculateInstantaneousRtt(e, true);
					if (instantaneousRtt >= 0)
					{
						((IceLocalRelayedCandidate)getLocal()).setLastRelayServerRoundTripTime(instantaneousRtt);
						((IceLocalRelayedCandidate)getLocal()).setSmoothedRelayServerRoundTripTime(IceTransactionManager.calculateSmoothedRtt(instantaneousRtt, ((IceLocalRelayedCandidate)getLocal()).getSmoothedRelayServerRoundTripTime()));
					}

					if (error == null)
					{
						// Transaction succeeded. Extend permission expiry time to 5 minutes.
						__permissionExpiresTimestamp = Scheduler.getCurrentTime() + (300000);

						// Successfully received server response. Schedule another extension attempt since current permission might expire.
						if (getAwaitingOriginalRelayPermissions())
						{
							setAwaitingOriginalRelayPermissions(false);
						}

						// A refresh at 240000 ms lands one minute before the 300000 ms expiry set
						// above.
						schedulePermissionExtension(240000);
					}
					else 
					{
						// For a stale nonce, the new nonce goes into both the candidate, for
						// future requests, and the pending message, so that the retry below is
						// accepted.
						if (valmebex.mitavik.Global.equals(error.getErrorCode(), ErrorCode.StaleNonce))
						{
							valmebex.mitavik.stun.StaleNonceError newNonceError = (valmebex.mitavik.stun.StaleNonceError)error;
							IceLocalRelayedCandidate local = (IceLocalRelayedCandidate)getLocal();
							local.setNonce(newNonceError.getNonce().getValue());

							// Update the nonce of the pending transaction.
							IceSendMessageArgs sendMessageArgs = (IceSendMessageArgs)item.getState();
							sendMessageArgs.getMessage().setNonce(newNonceError.getNonce());
						}
						else 
						{
							if (!valmebex.mitavik.Global.equals(error.getErrorCode(), ErrorCode.TransactionTimeout))
							{
								string errorMessage = StringExtensions.format("CreatePermission request failed for {0}. {1}", toString(), error.getDescription());
								setError(new Error(ErrorCode.CreatePermissionFailed, new java.lang.Exception(errorMessage)));
								Log.error(getError().getDescription());

								hasError = 1;
							}
						}

						// This retry happens for every error type. A non-timeout error has already
						// set hasError, so the pair fails even though the retry is queued.
						if (remainingTime > 0)
						{
							item.setInvocationLifetimeLimit(remainingTime);
							item.setDelay(0);
							__transactionManager.addTransaction(item, this);
						}
						else 
						{
							string errorMessage = StringExtensions.format("CreatePermission request failed for {0} after several attempts. {1}", toString(), error.getDescription());
							setError(new Error(ErrorCode.CreatePermissionFailedAfterSeveralAttempts, new java.lang.Exception(errorMessage)));
							Log.error(getError().getDescription());
							hasError = 1;
						}
					}
				}
			}

			if (hasError != 0)
			{
				setState(CandidatePairState.Failed);
			}
		}
		/// <summary>
		/// Runs when the transaction layer reports a permission-request failure. The error is
		/// recorded and the pair is failed whether or not permissions are still active. The log
		/// line is only written while they are active.
		/// </summary>
		private void createPermissionFailure(IceSendRequestFailureArgs e)
		{
			Error error = e.getError();
			lock (__lock)
			{
				if (__relayPermissionsActive)
				{
					string errorMessage = (error == null) ? "" : error.getDescription();
					if (Log.getIsWarnEnabled())
					{
						Log.error(StringExtensions.format("CreatePermission request failed for {0}. {1}", toString(), errorMessage));
					}
				}

				setError(error);
				setState(CandidatePairState.Failed);
			}
		}
		/// <summary>
		/// Sends each scheduled attempt of the permission request, but only while permissions are
		/// active. After teardown the callback does nothing.
		/// </summary>
		private void triggerPermissionExtension(ScheduledItem item)
		{
			lock (__lock)
			{
				if (__relayPermissionsActive)
				{
					getLocal().sendStunAndInsertAttemptMessage(item);
				}
			}
		}
		private void processPermissionTimedout(ScheduledItem item)
		{
			string error = StringExtensions.format("CreatePermission request failed for {0} after several attempts. Relay server did not respond.", toString());
			lock (__lock)
			{
				if (__relayPermissionsActive && Log.getIsWarnEnabled())
				{
					Log.error(error);
				}
				setError(new Error(ErrorCode.CreatePermissionFailedAfterSeveralAttempts, new java.lang.Exception(error)));
				setState(CandidatePairState.Failed);
			}

		}
		internal virtual void setOnStunResponse(IAction1 value)
		{
			_onStunResponse = value;
		}
		internal virtual IAction1 getOnStunResponse()
		{
			return _onStunResponse;
		}
		internal virtual void setOnOriginalRelayPermissionsObtained(IAction1 value)
		{
			_onOriginalRelayPermissionsObtained = value;
		}
		internal virtual IAction1 getOnOriginalRelayPermissionsObtained()
		{
			return _onOriginalRelayPermissionsObtained;
		}
		internal virtual void setTotalRoundTripTime(int value)
		{
			_totalRoundTripTime = value;
		}
		/// <summary>
		/// Builds a new statistics snapshot from the current fields and counters. The counters are
		/// read one by one, so under concurrent traffic the values can come from slightly different
		/// moments.
		/// </summary>
		public virtual CandidatePairStats getStats(string transportId)
		{
			CandidatePairStats stats = new CandidatePairStats();
			stats.setId(getId());
			stats.setTimestamp(valmebex.mitavik.DateExtensions.getUtcNow());
			stats.setLocalCandidateId(getLocal().getId());
			stats.setRemoteCandidateId(getRemote().getId());
			stats.setNominated(getNominated());
			stats.setPriority(getPriority());
			stats.setState(getState());
			stats.setTransportId(transportId);
			stats.setTotalRoundTripTime(getTotalRoundTripTime());
			stats.setCurrentRoundTripTime(getLastRoundTripTime());
			stats.setBytesSent(_bytesSent.getValue());
			stats.setBytesReceived(_bytesReceived.getValue());
			stats.setResponsesReceived(_responsesReceived.getValue());
			stats.setRequestsSent(_requestsSent.getValue());

			return stats;
		}
		/// <summary>
		/// A failed local candidate fails the pair and passes on the candidate's error. A closed
		/// local candidate also fails the pair, and setState drops that change when the pair is
		/// already Stopped.
		/// </summary>
		private void processLocalCandidateStateChange(IceLocalCandidateState state, Error error)
		{
			lock (__lock)
			{
				if (valmebex.mitavik.Global.equals(state, IceLocalCandidateState.Failed))
				{
					setError(error);
					setState(CandidatePairState.Failed);
				}
				else
				{
					if (valmebex.mitavik.Global.equals(state, IceLocalCandidateState.Closed))
					   if (!valmebex.mitavik.Global.equals(getState(), CandidatePairState.Stopped) || !valmebex.mitavik.Global.equals(getState(), CandidatePairState.Failed))
					{
						setState(CandidatePairState.Failed);
					}
				}
			}
		}
		/// <summary>
		/// The new value itself is not used. The priority is recomputed from the candidates'
		/// current priorities, and then listeners are told.
		/// </summary>
		private void processCandidatePriorityChange(long value)
		{
			assignPriority(getLocalRole());

			IAction1 onPriorityChange = _onPriorityChange;
			if (onPriorityChange != null)
			{
				onPriorityChange.invoke(this);
			}
		}
		/// <summary>
		/// Fails the pair once when a keep-alive request fails. Later failures while already Failed
		/// are ignored, so the first recorded error is kept.
		/// </summary>
		private void processKeepAliveExecutionFailure(IceSendRequestFailureArgs args)
		{
			Error error = args.getError();
			string errorMessage = (error == null) ? "" : error.getDescription();
			lock (__lock)
			{
				if (!valmebex.mitavik.Global.equals(__state, CandidatePairState.Failed))
				{
					string message = StringExtensions.format("KeepAlive request failed for {0}. {1}", toString(), errorMessage);
					if (Log.getIsWarnEnabled())
					{
						Log.error(message);
					}
					setError(error);
					setState(CandidatePairState.Failed);
				}
			}
		}
		/// <summary>
		/// Removes the finished keep-alive transaction by its Base64-encoded transaction id. It
		/// then updates round-trip times, counts the response and refreshes the last-received time,
		/// which can move an Inactive pair back to Succeeded.
		/// </summary>
		private void processKeepAliveResponse(IceSendRequestSuccessArgs args)
		{
			string transactionId = Base64.encodeBuffer(args.getResponse().getTransactionId());
			__transactionManager.remove(transactionId, this);

			int instantaneousRtt = __transactionManager.calculateInstantaneousRtt(args, false);
			if (instantaneousRtt >= 0)
			{
				setLastRoundTripTime(instantaneousRtt);
				setSmoothedRoundTripTime(IceTransactionManager.calculateSmoothedRtt(instantaneousRtt, getSmoothedRoundTripTime()));
			}

			_responsesReceived.add(1L);
			receivedSomething();
		}
		private void deleteKeepAliveScheduledItem(ScheduledItem item)
		{
			lock (__lock)
			{
				__transactionManager.remove(item, this);
			}
		}
		internal virtual void setStopCandidatePair(ScheduledItem value)
		{
			_stopCandidatePair = value;
		}
		internal virtual ScheduledItem getStopCandidatePair()
		{
			return _stopCandidatePair;
		}
		/// <summary>
		/// Marks the pair as connected without sending any checks. Reaching Succeeded through
		/// setState still removes any pending check item.
		/// </summary>
		internal virtual void bypassConnectivityChecks()
		{
			setState(CandidatePairState.Succeeded);
		}
		internal virtual void setUseCandidateReceived(bool value)
		{
			_useCandidateReceived = value;
		}
		internal virtual bool getUseCandidateReceived()
		{
			return _useCandidateReceived;
		}
		internal virtual void setValid(bool value)
		{
			_valid = value;
		}
		internal virtual bool getValid()
		{
			return _valid;
		}
		internal virtual void checkForConnectivity()
		{
			// Only a Waiting pair starts a check. Any other state makes this a no-op, so
			// repeated calls do not start duplicate checks.
			if (valmebex.mitavik.Global.equals(getState(), CandidatePairState.Waiting))
			{
				// Moving to InProgress first keeps a second call from starting a duplicate check.
				setState(CandidatePairState.InProgress);

				valmebex.mitavik.stun.BindingRequest request = createBindingRequest();

				bool isRelayedCandidate = valmebex.mitavik.Global.equals(getLocal().getType(), CandidateType.Relayed);

				TransportAddress turnServer = null;

				if (isRelayedCandidate)
				{
					IceLocalRelayedCandidate iceLocalRelayedCandidate = (IceLocalRelayedCandidate)getLocal();
					turnServer = iceLocalRelayedCandidate.getTurnServer();
				}

				IceSendMessageArgs args = new IceSendMessageArgs(request, new TransportAddress(getRemote().getIPAddress(), getRemote().getPort()));
				args.setTurnRelay(turnServer);
				args.setCandidatePairId(getId());
				args.setOnResponse(new StunResponseCallback(this));
				args.setOnFailure(new ConnectivityCheckFailureCallback(this));

				// The whole check, retransmissions included, is bounded by the relay connection
				// timeout, which defaults to 10000 ms.
				int overallTimeout = getRelayConnectionTimeout();
				int intervalLimit = (!valmebex.mitavik.Global.equals(getLocal().getOperatingProtocol(), ProtocolType.Udp)) ? ScheduledItem.getUnset() : 100;
				int retransmissionLimit = (!valmebex.mitavik.Global.equals(getLocal().getOperatingProtocol(), ProtocolType.Udp)) ? 1 : ScheduledItem.getUnset();

				// Setup scheduledItem with the STUN binding request as state
				__connectivityCheckScheduledItem = new ScheduledItem(new SendConnectivityCheckCallback(this), 0, intervalLimit, overallTimeout, retransmissionLimit);

				__connectivityCheckScheduledItem.setState(args);
				__connectivityCheckScheduledItem.setIntervalBackoffMultiplier(2f);

				__connectivityCheckScheduledItem.setTimeoutCallback(new ConnectivityCheckTimedoutCallback(this));

				if (_verboseDebugMessages)
				{
					Log.debug(StringExtensions.format("Checking candidate pair {0} for connectivity.", toString()));
				}
				
				__connectivityCheckScheduledItem.setRecordDetailedInvocationTimes(true);

				__transactionManager.addTransaction(__connectivityCheckScheduledItem, this);
			}
		}
		/// <summary>
		/// Does nothing if the pair already succeeded. Otherwise the item is removed, and the pair
		/// fails unless the check was cancelled on purpose.
		/// </summary>
		private void connectivityCheckTimedout(ScheduledItem item)
		{
			IceSendMessageArgs args = (IceSendMessageArgs)item.getState();
			lock (__lock)
			{
				if (!valmebex.mitavik.Global.equals(getState(), CandidatePairState.Succeeded))
				{
					__transactionManager.remove(item, this);
					if (!args.getCancelled())
					{
						setState(CandidatePairState.Failed);
					}
				}
			}
		}
		/// <summary>
		/// Stops the retransmission cycle by removing the item once the check is cancelled or the
		/// pair has succeeded. Any exception from the send is discarded here, and the item stays
		/// scheduled.
		/// </summary>
		private void sendConnectivityCheck(ScheduledItem item)
		{
			IceSendMessageArgs args = (IceSendMessageArgs)item.getState();

			if (!args.getCancelled() && !valmebex.mitavik.Global.equals(getState(), CandidatePairState.Succeeded))
			{
				try
				{
					getLocal().sendStunAndInsertAttemptMessage(item);
				}
				catch (java.lang.Exception)
				{
				}
			}
			else 
			{
				__transactionManager.remove(item, this);
			}
		}
		private void processConnectivityCheckExecutionFailure(IceSendRequestFailureArgs e)
		{
			Error error = e.getError();
			lock (__lock)
			{
				string errorMessage = (error == null) ? "" : error.getDescription();
				Log.debug(StringExtensions.format("Connectivity check failed from {0} to {1}: {2}", getLocal().getTransportAddress().toString(), getRemote().getTransportAddress().toString(), errorMessage));
				setError(error);
				setState(CandidatePairState.Failed);
			}
		}
		/// <summary>
		/// Only updates round-trip times and forwards the reply to the onStunResponse handler. This
		/// method does not change the pair's state itself.
		/// </summary>
		private void processStunResponse(IceSendRequestSuccessArgs args)
		{
			int instantaneousRtt = __transactionManager.calculateInstantaneousRtt(args, true);
			if (instantaneousRtt >= 0)
			{
				setLastRoundTripTime(instantaneousRtt);
				setSmoothedRoundTripTime(IceTransactionManager.calculateSmoothedRtt(instantaneousRtt, getSmoothedRoundTripTime()));
			}

			IAction1 callback = getOnStunResponse();
			if (callback != null)
			{
				callback.invoke(args);
			}
		}
		/// <summary>
		/// Starts the keep-alive cycle once. It returns false, and does nothing, while a keep-alive
		/// item already exists. Without a transaction manager the item is created but never
		/// scheduled.
		/// </summary>
		public virtual bool startKeepAlives()
		{
			lock (__lock)
			{
				if (__keepAliveScheduledItem == null)
				{
					__keepAliveActive = true;
					__needsKeepAlive = true;
								
					__keepAliveScheduledItem = createKeepAliveItem();
					if (__transactionManager != null)
					{
						__transactionManager.addTransaction(__keepAliveScheduledItem, this);
					}
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Cleared by cancelAssociatedTransactions. When it is false, dispatchKeepAlive stops
		/// sending and stops rescheduling.
		/// </summary>
		private volatile bool __keepAliveActive = false;

		/// <summary>
		/// Runs on each keep-alive tick. It first checks for connectivity loss, then sends a
		/// Binding request and schedules the next item. The first tick stamps the current time, so
		/// the timeout is measured from when keep-alives start and not from the initial unset
		/// value. With the last activity at 10000, a timeout of 3000 and a current time of 13500,
		/// the pair becomes Inactive.
		/// </summary>
		private void dispatchKeepAlive(ScheduledItem item)
		{
			long currentTimestamp = Scheduler.getCurrentTime();

			// Start the connectivity timer on the first keep alive.
			if (__lastReceivedSomethingTimestamp == ScheduledItem.getUnset())
			{
				receivedSomething();
			}

			lock (__lock)
			{
				if (!valmebex.mitavik.Global.equals(getState(), CandidatePairState.Inactive))
				{
					//Check for connectivity loss
					if (currentTimestamp > (__lastReceivedSomethingTimestamp + getKeepAliveTimeout()))
					{
						Log.debug(StringExtensions.format("Candidate pair {0} lost connectivity.", toString()));
						setState(CandidatePairState.Inactive);
					}
				}

				if (__keepAliveActive)
				{
					try
					{
						_requestsSent.add(1L);
						getLocal().sendStunMessage(item);
					}
					catch (java.lang.Exception)
					{
					}
				}
				else 
				{
					// Ending here without rescheduling is what actually stops the keep-alive
					// cycle.
					return;
				}

				__needsKeepAlive = true;

				// Schedule the next keep alive.
				__keepAliveScheduledItem = createKeepAliveItem();
				__transactionManager.addTransaction(__keepAliveScheduledItem, this);
			}
		}

		private volatile bool __needsKeepAlive = true;

		private void notifyDataSent()
		{
			lock (__lock)
			{
				__needsKeepAlive = false;
			}
		}

		// Cancels any ongoing STUN transactions.
		private void cancelAssociatedTransactions()
		{
			// Relayed pairs also stop permission refreshes. Clearing the flag first means any
			// schedulePermissionExtension still in flight will not queue a new item.
			if (valmebex.mitavik.Global.equals(getLocal().getType(), CandidateType.Relayed))
			{
				lock (__lock)
				{
					__relayPermissionsActive = false;
														
					// Clear all ongoing transactions
					if (__transactionManager != null)
					{
						__transactionManager.remove(__relayPermissionsRefreshScheduledItem, this);
					}
					__relayPermissionsRefreshScheduledItem = null;
				}
			}

			lock (__lock)
			{
				__keepAliveActive = false;
								
				// Clear all ongoing transactions
				if (__transactionManager != null)
				{
					__transactionManager.remove(__keepAliveScheduledItem, this);
				}
				__keepAliveScheduledItem = null;
			}

			// Marks any pending connectivity check as cancelled, so its timeout does not fail the
			// pair.
			cancelConnectivityCheck();
		}

		/// <summary>
		/// Only relayed local candidates use permissions. It returns false for other types, or when
		/// a refresh item already exists, and otherwise sends the first CreatePermission at once.
		/// </summary>
		public virtual bool startPermissionRequests()
		{
			lock (__lock)
			{
				if (valmebex.mitavik.Global.equals(getLocal().getType(), CandidateType.Relayed) && __relayPermissionsRefreshScheduledItem == null)
				{
					__relayPermissionsActive = true;

					schedulePermissionExtension(0);
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Also clears the stop item. Failed and Stopped pairs keep their state, and every other
		/// state moves to Stopped, which runs the teardown in setState.
		/// </summary>
		public virtual void stop()
		{
			lock (__lock)
			{
				setStopCandidatePair(null);

				// Cancel/stop all stun transactions
				if (!valmebex.mitavik.Global.equals(getState(), CandidatePairState.Failed) && !valmebex.mitavik.Global.equals(getState(), CandidatePairState.Stopped))
				{
					setState(CandidatePairState.Stopped);
				}
			}
		}

		public virtual string getFoundation()
		{
			return calculateFoundation(getLocal(), getRemote());
		}

		internal virtual string getRelatedValidPairId()
		{
			return _relatedValidPairId;
		}

		public override int hashCode()
		{
			return base.hashCode();
		}

		/// <summary>
		/// Any object that is not an IceCandidatePair compares unequal. Otherwise equality follows
		/// the candidate-based equals overload.
		/// </summary>
		public override bool equals(object obj)
		{
			IceCandidatePair o = (IceCandidatePair)valmebex.mitavik.Global.tryCast(obj, ikvm.@internal.ClassLiteral<IceCandidatePair>.Value);
			if (o == null)
			{
				return false;
			}

			return equals(o.getLocal(), o.getRemote());
		}

		/// <summary>
		/// The order matters. Both candidates must be set before setLocalRole, because
		/// assignPriority reads their priorities. The remote parameters must be stored before they
		/// are copied onto the remote candidate. The lock object comes from the caller, so the pair
		/// serialises with whatever else that caller gives it to.
		/// </summary>
		internal IceCandidatePair(object lockObject, IceCandidate local, IceCandidate remote, IceParameters localParameters, IceParameters remoteParameters, IceRole localRole, long tieBreaker, IceComponent component, IceTransactionManager manager)
		{
			// The id is a new GUID with its dashes removed.
			setId(valmebex.mitavik.Guid.newGuid().toString().Replace("-", ""));
			__lock = lockObject;
			setLocal(local);
			setRemote(remote);
			__localParameters = localParameters;
			__remoteParameters = remoteParameters;
			setLocalRole(localRole);
			__tieBreaker = tieBreaker;
			__component = component;
			getRemote().setUsername(__remoteParameters.getUsernameFragment());
			getRemote().setPassword(__remoteParameters.getPassword());
			__transactionManager = manager;

			__permissionExpiresTimestamp = 0;

			// A relayed pair starts out waiting for its first permission grant. The false-to-true
			// change sends no notification.
			if (valmebex.mitavik.Global.equals(local.getType(), CandidateType.Relayed))
			{
				setAwaitingOriginalRelayPermissions(true);
			}
		}

		/// <summary>
		/// A null buffer still counts as activity, even though it adds no bytes.
		/// </summary>
		public virtual void notifyDataReceived(DataBuffer buffer)
		{
			if (buffer != null)
			{
				_bytesReceived.add(buffer.getLength());
			}

			receivedSomething();
		}

		/// <summary>
		/// Data goes out only while the pair is Succeeded. In any other state, including Inactive,
		/// the buffer is dropped and not counted.
		/// </summary>
		public virtual void send(DataBuffer buffer)
		{
			if (valmebex.mitavik.Global.equals(getState(), CandidatePairState.Succeeded))
			{
				IceCandidate local = getLocal();
				if (local != null)
				{
					_bytesSent.add(buffer.getLength());
					local.send(buffer, getRemote());
				}
			}
		}

		internal virtual void setRelatedValidPairId(string value)
		{
			_relatedValidPairId = value;
		}

		internal virtual void setKeepAliveInterval(int value)
		{
			_keepAliveInterval = value;
		}

		internal virtual void setKeepAliveTimeout(int value)
		{
			__keepAliveTimeout = value;
		}

		/// <summary>
		/// Values of zero or below are ignored, so the 10000 ms default or the last positive value
		/// stays in place.
		/// </summary>
		internal virtual void setRelayConnectionTimeout(int value)
		{
			if (value > 0)
			{
				__connectionTimeout = value;
			}
		}
		
		internal virtual void setNominated(bool value)
		{
			_nominated = value;
		}

		public virtual void setOnStateChange(IAction1 value)
		{
			_onStateChange = value;
		}

		public virtual IAction1 getOnStateChange()
		{
			return _onStateChange;
		}

		/// <summary>
		/// Each nested class below adapts one scheduler or transaction callback to a private method
		/// of the pair. It casts the untyped argument to the type that method expects, and returns
		/// a fixed id string from getId.
		/// </summary>
		internal class StunResponseCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal StunResponseCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.processStunResponse((IceSendRequestSuccessArgs)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.processStunResponse";
			}
		}

		internal class ConnectivityCheckFailureCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal ConnectivityCheckFailureCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.processConnectivityCheckExecutionFailure((IceSendRequestFailureArgs)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.processConnectivityCheckExecutionFailure";
			}
		}

		internal class SendConnectivityCheckCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal SendConnectivityCheckCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.sendConnectivityCheck((ScheduledItem)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.sendConnectivityCheck";
			}
		}

		internal class ConnectivityCheckTimedoutCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal ConnectivityCheckTimedoutCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.connectivityCheckTimedout((ScheduledItem)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.connectivityCheckTimedout";
			}
		}

		internal class DispatchKeepAliveCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal DispatchKeepAliveCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.dispatchKeepAlive((ScheduledItem)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.dispatchKeepAlive";
			}
		}

		internal class DeleteKeepAliveCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal DeleteKeepAliveCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.deleteKeepAliveScheduledItem((ScheduledItem)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.deleteKeepAliveScheduledItem";
			}
		}

		internal class KeepAliveResponseCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal KeepAliveResponseCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.processKeepAliveResponse((IceSendRequestSuccessArgs)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.processKeepAliveResponse";
			}
		}

		internal class KeepAliveFailureCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal KeepAliveFailureCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.processKeepAliveExecutionFailure((IceSendRequestFailureArgs)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.processKeepAliveExecutionFailure";
			}
		}

		internal class PermissionExtensionResponseCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal PermissionExtensionResponseCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.processPermissionExtensionResponse((IceSendRequestSuccessArgs)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.processPermissionExtensionResponse";
			}
		}

		internal class CreatePermissionFailureCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal CreatePermissionFailureCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.createPermissionFailure((IceSendRequestFailureArgs)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.createPermissionFailure";
			}
		}

		internal class TriggerPermissionExtensionCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal TriggerPermissionExtensionCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.triggerPermissionExtension((ScheduledItem)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.triggerPermissionExtension";
			}
		}

		internal class PermissionTimedoutCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal PermissionTimedoutCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object obj)
			{
				_pair.processPermissionTimedout((ScheduledItem)obj);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.processPermissionTimedout";
			}
		}

		/// <summary>
		/// Unlike the others, this adapter takes two arguments: the local candidate's new state and
		/// its error.
		/// </summary>
		internal class LocalCandidateStateChangeCallback : java.lang.Object, IActionDelegate2, IAction2
		{
			private readonly IceCandidatePair _pair;

			internal LocalCandidateStateChangeCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			public virtual void invoke(object state, object error)
			{
				_pair.processLocalCandidateStateChange((IceLocalCandidateState)state, (Error)error);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.processLocalCandidateStateChange";
			}
		}

		internal class CandidatePriorityChangeCallback : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceCandidatePair _pair;

			internal CandidatePriorityChangeCallback(IceCandidatePair pair)
			{
				_pair = pair;
			}

			/// <summary>
			/// The priority arrives boxed as a java.lang.Long and is unboxed before the call.
			/// </summary>
			public virtual void invoke(object obj)
			{
				_pair.processCandidatePriorityChange(((java.lang.Long)obj).longValue());
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceCandidatePair.processCandidatePriorityChange";
			}
		}

	/// <summary>
	/// True while a relayed pair has not yet had its first CreatePermission succeed.
	/// </summary>
	private bool __awaitingOriginalRelayPermissions = false;

	private IceComponent __component;

	/// <summary>
	/// Overall time limit, in milliseconds, for a connectivity check or a permission request,
	/// retransmissions included.
	/// </summary>
	private int __connectionTimeout = 10000;

	private ScheduledItem __connectivityCheckScheduledItem = null;

	private ScheduledItem __keepAliveScheduledItem;

	/// <summary>
	/// Milliseconds of silence allowed before dispatchKeepAlive marks the pair Inactive.
	/// </summary>
	private int __keepAliveTimeout = 3000;

	/// <summary>
	/// Stays unset until the first keep-alive or the first received data, which starts the loss
	/// timer.
	/// </summary>
	private long __lastReceivedSomethingTimestamp = ScheduledItem.getUnset();

	public int __lastRoundTripTime;

	private IceCandidate __local;

	private IceParameters __localParameters;

	private IceRole __localRole;

	private object __lock;

	/// <summary>
	/// Set to the current time plus five minutes after each successful permission refresh.
	/// </summary>
	private long __permissionExpiresTimestamp;

	/// <summary>
	/// Checked under the lock before any permission item is scheduled, sent or logged. It is
	/// volatile because it is also read from scheduler callbacks.
	/// </summary>
	private volatile bool __relayPermissionsActive = false;

	private ScheduledItem __relayPermissionsRefreshScheduledItem;

	private IceCandidate __remote;

	private IceParameters __remoteParameters;

	/// <summary>
	/// Holds -1 until a smoothed value is stored.
	/// </summary>
	private int __smoothedRoundTripTime = -1;

	/// <summary>
	/// Pairs start Frozen, and checkForConnectivity acts only once the state is Waiting.
	/// </summary>
	private CandidatePairState __state = CandidatePairState.Frozen;

	private long __tieBreaker;

	private IceTransactionManager __transactionManager;

	private AtomicLong _bytesReceived = new AtomicLong();

	private AtomicLong _bytesSent = new AtomicLong();

	private AtomicLong _consentRequestsReceived = new AtomicLong();

	private AtomicLong _consentRequestsSent = new AtomicLong();

	private AtomicLong _consentResponsesReceived = new AtomicLong();

	private AtomicLong _consentResponsesSent = new AtomicLong();

	private Error _error;

	private string _id;

	private int _keepAliveInterval;

	private bool _nominated;

	private IAction1 _onOriginalRelayPermissionsObtained;
	internal IAction1 _onPriorityChange;
	private IAction1 _onStateChange;
	private IAction1 _onStunResponse;

	private long _priority;
	private string _relatedValidPairId;
	private AtomicLong _requestsSent = new AtomicLong();

	private AtomicLong _responsesReceived = new AtomicLong();
	private ScheduledItem _stopCandidatePair;

	private int _totalRoundTripTime;
	private bool _useCandidateReceived;

	private bool _valid;

	/// <summary>
	/// When true, checkForConnectivity logs each check it starts.
	/// </summary>
	private bool _verboseDebugMessages = false;
	}

}
