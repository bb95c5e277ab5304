/*
 * Gathers ICE candidates over one UDP socket and moves STUN messages and application data through
 * that socket. start builds the host candidate (and any configured public-IP reflexive candidates)
 * under the shared lock, then arms a single asynchronous receive, and every completed receive arms
 * the next. gatherLocalNonHostCandidates sends a STUN Binding or TURN Allocate to the server and
 * chains the server's IP list in __orderedIPAddresses, so the timeout and error handlers can retry
 * the next IP. Server responses come back through the transaction manager into
 * doProcessServerResponse, which raises reflexive and relayed candidates or schedules retries.
 * Incoming datagrams are unwrapped from TURN Data Indications and then go to the transaction
 * manager, to onStunRequest or to onIncomingData.
 */
using System;

namespace valmebex.mitavik
{
	/// <summary>
	/// The socket is passed in once through the constructor and only the constructor calls
	/// setSocket, so the manager keeps the same socket until closeSocket closes it. The gathering
	/// state, the error and the lock all come from the base class and are shared with the
	/// candidates this class creates.
	/// </summary>
	internal class IceDatagramSocketManager : IceSocketManager
	{
		private java.util.HashMap __orderedIPAddresses;
		/// <summary>
		/// Set by start. It is the base of every server-reflexive candidate and the default
		/// receiving candidate for incoming data. Until start runs it is null: getAdapterSpeed then
		/// returns 0 and gatherLocalNonHostCandidatesForAddress sends nothing.
		/// </summary>
		private IceCandidate _localHostCandidate;
		/// <summary>
		/// Read through getSocket so callers see a null or closed socket the same way;
		/// getSocketIsClosed treats both as closed.
		/// </summary>
		private DatagramSocket _socket;
		
		/// <summary>
		/// Checks a STUN response against its request and returns null when it is acceptable. The
		/// order of checks is: a Binding Request must get a Binding Response, transaction IDs must
		/// match, and only an ErrorResponse message type is treated as an error response.
		/// createStunError returns null for codes it does not know, which gives StunUnknownStunErrorCode.
		/// </summary>
		internal static Error validateResponse(IceSendMessageArgs sendRequestArgs, valmebex.mitavik.stun.Message response, TransportAddress remoteAddress)
		{
			// Only a Binding Request is type-checked. For any other request, such as an Allocate,
			// the response class is not checked here and the next checks run directly.
			if (sendRequestArgs.getMessage() is valmebex.mitavik.stun.BindingRequest && !(response is valmebex.mitavik.stun.BindingResponse))
			{
				return new Error(ErrorCode.StunInvalidResponseType, new java.lang.Exception("Client generated a STUN Binding Request but received a message of the type other than Binding Response."));
			}
			// The transaction IDs are compared byte by byte. A response to a different transaction
			// is rejected before its message type or error code is looked at.
			if (!sendRequestArgs.getMessage().getTransactionId().sequenceEquals(response.getTransactionId()))
			{
			    return new Error(ErrorCode.StunInvalidTransactionId, new java.lang.Exception(
                    StringExtensions.format("Response transaction ID {0} does not match request transaction ID {1}.",
                    response.getTransactionId().toHexString(), sendRequestArgs.getMessage().getTransactionId().toHexString())));
			}
		    // A response whose message type is not ErrorResponse, and that passed the two checks
		    // above, is accepted regardless of its attributes. doProcessServerResponse then reads
		    // the mapped addresses from it.
		    if (Global.equals(response.getMessageType(), valmebex.mitavik.stun.MessageType.ErrorResponse))
		    {
			    valmebex.mitavik.stun.ErrorCodeAttribute errorCodeAttribute = response.getErrorCode();
			    if (errorCodeAttribute == null)
			    {
				    return new Error(ErrorCode.StunInvalidErrorCode, new java.lang.Exception("Error response received, but no error code was supplied."));
			    }
			    // A non-null result is already a typed error, such as an unauthorized, stale-nonce
			    // or try-alternate error. doProcessServerResponse casts to that concrete type
			    // based on the error code.
			    Error err = valmebex.mitavik.stun.Error.createStunError(errorCodeAttribute.getCode(), response);
			    if (err != null)
			    {
				    return err;
			    }
			    return new Error(ErrorCode.StunUnknownStunErrorCode, new java.lang.Exception(StringExtensions.format("Server responded with an unknown error code ({0}).",
				    IntegerExtensions.toString(java.lang.Integer.valueOf(errorCodeAttribute.getCode())))));
		    }
		    // null is the only success signal; doProcessServerResponse branches on error == null.
		    return null;
		}
		
		/// <summary>
		/// The lock object is handed to the base and later to every candidate this manager creates,
		/// so one monitor guards the state of all of them.
		/// </summary>
		public IceDatagramSocketManager(object lockObject, DatagramSocket socket, IceTransactionManager manager) : base(lockObject, manager)
		{
            // The map is created before the null check, so a rejected construction throws only
            // after this and the protocol are set on the unusable instance.
            __orderedIPAddresses = new java.util.HashMap();
			base.setProtocol(valmebex.mitavik.ProtocolType.Udp);
			if (socket == null)
			{
				throw new java.lang.RuntimeException(new java.lang.Exception("Socket cannot be null."));
			}
			// This is the only call to setSocket, so the socket reference never changes after
			// construction.
			setSocket(socket);
		}
		
		/// <summary>
		/// Sends nothing while the state is Closed, Closing, Failed or New, or when remote or buffer is null.
		/// After turnPreProcess, the returned buffer and address are sent, and the socket is
		/// checked again first. Any failure moves the manager to Failed.
		/// </summary>
		protected internal override void sendApplicationData(DataBuffer buffer, IceCandidate remote, TransportAddress turnRelay)
		{
			// Once the manager is Closed, Closing or Failed, calls return silently: no error is
			// recorded and the state is not changed.
			if (!Global.equals(base.getState(), IceGatheringState.Closed) && !Global.equals(base.getState(), IceGatheringState.Closing) && !Global.equals(base.getState(), IceGatheringState.Failed))
			{
				if (!Global.equals(base.getState(), IceGatheringState.New) && remote != null && buffer != null)
				{
					// This check also covers a null socket, which is reported as SocketClosed and
					// fails the manager.
					if (getSocketIsClosed())
					{
						base.setError(new Error(ErrorCode.SocketClosed, new java.lang.Exception("Could not send application data: socket is closed.")));
						base.setState(IceGatheringState.Failed);
					}
					else
					{
						try
						{
							TransportAddress remoteAddress = remote.getTransportAddress();
							DataBuffer buf = null;
							Holder newBuffer = new Holder(null);
							Holder newAddress = new Holder(remoteAddress);
							// turnPreProcess writes the buffer and address that are actually sent
							// into the two holders. newBuffer starts as null, so buf is whatever
							// turnPreProcess puts there, and remoteAddress keeps the candidate's
							// address unless it is overwritten.
							base.turnPreProcess(buffer, remoteAddress, turnRelay, newBuffer, newAddress);
							buf = (DataBuffer)newBuffer.getValue();
							remoteAddress = (TransportAddress)newAddress.getValue();
							// This repeats the closed check against the socket directly, right
							// before the send, after the preprocessing step.
							if (getSocket().getIsClosed())
							{
								base.setError(new Error(ErrorCode.SocketClosed, new java.lang.Exception("Could not send application data: socket is not open.")));
								base.setState(IceGatheringState.Failed);
							}
							else
							{
								getSocket().send(buf, remoteAddress.getIPAddress(), remoteAddress.getPort());
							}
						}
						catch (System.Exception ex)
						{
							// When the mapping yields null, the original exception is rethrown
							// unchanged. Only mapped exceptions become a SocketSendError and move
							// the manager to Failed.
							java.lang.Exception ex2 = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
							if (ex2 == null)
								throw;
							java.lang.Exception x = ex2;
							if (Log.getIsDebugEnabled())
							{
								Log.debug("Could not send on socket.", x);
							}
							base.setError(new Error(ErrorCode.SocketSendError, x));
							base.setState(IceGatheringState.Failed);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Stores the options before taking the lock. Starting again while in Gathering or Complete throws.
		/// The lock is released by hand before doListen, so the receive is armed outside it; the
		/// _unlock flag stops the finally block from releasing twice.
		/// </summary>
		public override bool start(IceGatherOptions options)
		{
			// The options are stored before the lock is taken. getGatherOptions inside the locked
			// block, and later in processing the server response, reads these values.
			base.setGatherOptions(options);
			object @lock;
			System.Threading.Monitor.Enter(@lock = base.getLock());
			bool _unlock = false;
			try
			{
				// A manager that is already Gathering or Complete cannot be started again. New,
				// Failed and the closed states pass this check.
				if (Global.equals(base.getState(), IceGatheringState.Gathering) || Global.equals(base.getState(), IceGatheringState.Complete))
				{
					string txt = StringExtensions.format("Could not start Datagram Socket Manager {1}: it is in {0} state.", base.getState().toString(), base.getId());
					Log.debug(txt);
					java.lang.Exception x = new java.lang.Exception(txt);
					throw new java.lang.RuntimeException(x);
				}
				try
				{
					// The host candidate is always stored, but it is raised only under policy All.
					string id = IceCandidate.generateLocalCandidateFoundation(CandidateType.Host, getSocket().getLocalIPAddress(), null, base.getProtocol());
					// The host candidate uses the socket's own local IP and port, so it is bound
					// to exactly the address this socket listens on.
					IceCandidate hostCandidate = new IceCandidate(base.getLock(), id, base.getProtocol(), getSocket().getLocalIPAddress(), getSocket().getLocalPort(), CandidateType.Host);
					hostCandidate.setAdapterSpeed(getSocket().getAdapterSpeed());
					// These delegates route STUN and application-data sends made by the candidate
					// back into sendStunMessage and sendApplicationData on this manager.
					hostCandidate.setDispatchStunMessage(new SendStunMessageDelegate(this));
					hostCandidate.setDispatchApplicationData(new SendApplicationDataDelegate(this));
					hostCandidate.setDiscoverProtocol(base.getProtocol());
					setLocalHostCandidate(hostCandidate);
					if (Global.equals(base.getGatherOptions().getPolicy(), IceGatherPolicy.All))
					{
						base.raiseLocalCandidate(hostCandidate);
					}
					// Configured public IPs become reflexive candidates that use the host port and
					// have the host candidate as base. Policy Relay skips them.
					if (options.getPublicIPAddresses() != null && !Global.equals(base.getGatherOptions().getPolicy(), IceGatherPolicy.Relay))
					{
						string[] publicIPAddresses = options.getPublicIPAddresses();
						// With an empty array the loop does nothing. Each entry gets its own
						// foundation id built from the public IP, so duplicate entries produce
						// candidates with equal ids.
						int count = publicIPAddresses.Length;
						for (int i = 0; i < count; i++)
						{
							string publicIPAddress = publicIPAddresses[i];
							string id2 = IceCandidate.generateLocalCandidateFoundation(CandidateType.ServerReflexive, publicIPAddress, null, base.getProtocol());
							// The candidate advertises the public IP with the host port. Its
							// related address is the host IP and port, so the NAT is assumed to
							// keep the port.
							IceLocalReflexiveCandidate candidate = new IceLocalReflexiveCandidate(base.getLock(), id2, base.getProtocol(), publicIPAddress, hostCandidate.getPort(), CandidateType.ServerReflexive, hostCandidate.getIPAddress(), hostCandidate.getPort());
							candidate.setDiscoverProtocol(base.getProtocol());
							candidate.setLocalHostBaseCandidate(hostCandidate);
							base.raiseLocalCandidate(candidate);
						}
					}
					// Complete is set here even though no server was contacted. A later
					// gatherLocalNonHostCandidates call moves Complete back to Gathering.
					base.setState(IceGatheringState.Complete);
				}
				catch (System.Exception ex)
				{
					// A failure while building candidates is logged and rethrown as a
					// RuntimeException, the state is left as it was, and the finally block
					// releases the lock.
					java.lang.Exception ex2 = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (ex2 == null)
						throw;
					java.lang.Exception cause = ex2;
					string message = StringExtensions.format("Could not start Datagram Socket Manager {0}:{1}.", base.getId(), java.lang.Throwable.instancehelper_toString(cause));
					Log.debug(message);
					throw new java.lang.RuntimeException(cause);
				}
				// The lock is released on the success path before doListen. _unlock tells the
				// finally block that the release has already happened.
				System.Threading.Monitor.Exit(@lock);
				_unlock = true;
			}
			finally
			{
				if (!_unlock) System.Threading.Monitor.Exit(@lock);
			}
			// The receive is armed only after the host candidate exists, because
			// listenReceiveSuccess uses getLocalHostCandidate as the default receiving candidate.
			doListen();
			return true;
		}

		/// <summary>
		/// Returns true for a null socket as well as a closed one, so callers need a single test
		/// before they use the socket.
		/// </summary>
		private bool getSocketIsClosed()
		{
			DatagramSocket socket = getSocket();
			return socket == null || socket.getIsClosed();
		}
		
		/// <summary>
		/// Runs only when no request is still gathering. If any local candidate exists, the error
		/// is dropped and Gathering becomes Complete. The manager fails with Failed only when gathering produced
		/// nothing.
		/// </summary>
		private void finaliseGathering(Error err)
		{
			if (!base.getIsGathering())
			{
				// _localCandidates is the base-class map of raised candidates. Even a host
				// candidate from start counts, so with policy All a server failure alone never
				// fails the manager here.
				if (_localCandidates != null && HashMapExtensions.getCount(_localCandidates) > 0)
				{
					// Only the Gathering to Complete transition is locked. A manager already in
					// Failed or Closed keeps its state.
					lock (base.getLock())
					{
						if (Global.equals(base.getState(), IceGatheringState.Gathering))
						{
							base.setState(IceGatheringState.Complete);
						}
					}
					return;
				}
				// Without any local candidate, the error from the last failed server exchange
				// becomes the manager's error.
				base.setError(err);
				base.setState(IceGatheringState.Failed);
			}
		}
		
		/// <summary>
		/// Picks TURN allocation or STUN binding for one server IP. raiseStun controls whether a
		/// server-reflexive candidate is produced from the response.
		/// </summary>
		private void gatherLocalNonHostCandidatesForAddress(string serverIp, IceServer server, bool raiseStun)
		{
		    bool raiseServerReflexiveCandidates = raiseStun;
			// Before start there is no host candidate, so localAddress is null and nothing is
			// sent.
			string localAddress = getLocalHostCandidate() != null ? getLocalHostCandidate().getIPAddress() : null;
		    // The server is contacted only when its IP and the local host IP have the same address
		    // type as LocalNetwork.getAddressType reports. Otherwise the call returns without a
		    // request, and the caller then completes gathering.
		    if (localAddress != null && serverIp != null && Global.equals(LocalNetwork.getAddressType(localAddress), LocalNetwork.getAddressType(serverIp)))
			{
				// TURN takes priority. A server that is both TURN and STUN gets only an Allocate,
				// and that Allocate carries the raiseStun flag so its response can also produce
				// the reflexive candidate.
				if (server.getIsTurn() && serverIp != null)
				{
                    // The two nulls are the nonce and realm. The first Allocate carries no
                    // credentials challenge data, and a 401 answer supplies them for the retry in
                    // doProcessServerResponse.
                    base.serverAllocate(server.getUsername(), server.getPassword(), serverIp, server.getPort(),
                        raiseServerReflexiveCandidates, null, null, new SendServerAllocateStunMessageDelegate(this),
                        new ProcessServerResponseDelegate(this),
                        new SendAllocateRequestTimedoutDelegate(this));
				}
				else if (server.getIsStun() && raiseServerReflexiveCandidates && serverIp != null)
				{
				    base.serverBind(new TransportAddress(serverIp, server.getPort()), null,
                        new SendServerBindStunMessageDelegate(this),
                        new ProcessServerResponseDelegate(this),
                        new SendBindingRequestTimedoutDelegate(this));
				}
			}
		}
		
		/// <summary>
		/// Parses the datagram as STUN. If it is a TURN Data Indication, it unwraps the payload and
		/// the peer address into the holders, sets relayed, and returns the parse of the inner
		/// payload.
		/// </summary>
		private valmebex.mitavik.stun.Message postProcess(DataBuffer buffer, TransportAddress address, Holder newBuffer, Holder newAddress, BooleanHolder relayed)
		{
			valmebex.mitavik.stun.Message result = null;
			try
			{
				result = valmebex.mitavik.stun.Message.readFrom(buffer);
				if (result != null && result is valmebex.mitavik.stun.turn.DataIndication)
				{
					valmebex.mitavik.stun.turn.DataAttribute data = result.getData();
					valmebex.mitavik.stun.turn.XorPeerAddressAttribute peer = result.getXorPeerAddress();
					newBuffer.setValue(data.getData());
					newAddress.setValue(new TransportAddress(peer.getIPAddress(), peer.getPort()));
					// relayed is set before the inner parse. If that parse throws, the catch path
					// below still resets all three holders.
					relayed.setValue(true);
					return valmebex.mitavik.stun.Message.readFrom((DataBuffer)newBuffer.getValue());
				}
			}
			catch (System.Exception ex)
			{
				// A mapped parse failure is swallowed. The datagram is then handled as plain data
				// with its original buffer and source address.
				java.lang.Exception ex2 = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (ex2 == null)
					throw;
			}
			// This runs for every datagram that is not a Data Indication and after any mapped
			// exception, so the caller always gets consistent holder values.
			newBuffer.setValue(buffer);
			newAddress.setValue(address);
			relayed.setValue(false);
			return result;
		}

		private void setLocalHostCandidate(IceCandidate value)
		{
			this._localHostCandidate = value;
		}
		
		/// <summary>
		/// Called by the scheduler when a Binding Request runs out of retransmissions. If the
		/// failed IP has a successor in __orderedIPAddresses, a new binding to that IP on the same
		/// port is started.
		/// </summary>
		private void sendBindingRequestTimedout(ScheduledItem item)
		{
			IceSendMessageArgs iceSendMessageArgs = (IceSendMessageArgs) item.getState();
			TransportAddress localTransportAddress = getLocalTransportAddress();
			string localAddress = (localTransportAddress != null) ? localTransportAddress.toString() : StringExtensions.empty;
			Log.error(StringExtensions.format("Binding request from {1} to {0} timed out.", iceSendMessageArgs.getAddress().toString(), localAddress));
			string address = iceSendMessageArgs.getAddress().getIPAddress();
			// getServer is set by gatherLocalNonHostCandidates. Before that call there is no IP
			// chain, so a timeout only removes the transaction.
			if (base.getServer() != null)
			{
				string newAddress = null;
				java.util.HashMap hashMap = this.__orderedIPAddresses;
				Holder v = new Holder(null);
				// A hit means the timed-out IP was not the last one in the server's list. For the
				// last IP, no further request is made.
				bool hasNextAddress = HashMapExtensions.tryGetValue(hashMap, address, v);
				newAddress = (string)v.getValue();
				if (hasNextAddress)
				{
					base.serverBind(new TransportAddress(newAddress, iceSendMessageArgs.getAddress().getPort()), null,
                        new SendServerBindStunMessageDelegate(this),
                        new ProcessServerResponseDelegate(this),
                        new SendBindingRequestTimedoutDelegate(this));
				}
			}
			// The timed-out transaction is removed in every case. A retry started above is
			// scheduled as a separate transaction.
			base.removeTransaction(item);
		}
		
		/// <summary>
		/// Runs once for each transmission of a scheduled Binding Request. Every retransmission
		/// resends the same message through sendStunMessage.
		/// </summary>
		private void sendServerBindStunMessage(ScheduledItem item)
		{
			IceSendMessageArgs context = (IceSendMessageArgs) item.getState();
			sendStunMessage(context);
		}

		/// <summary>
		/// A receive failure is terminal. The manager leaves the transaction manager, closes the
		/// socket and does not re-arm the receive. It records SocketReceiveError and Failed unless the
		/// state is already Closed or Closing.
		/// </summary>
		private void listenReceiveFailure(java.lang.Exception ex)
		{
			lock (base.getLock())
			{
				// The manager is unregistered before the socket is closed, so the transaction
				// manager stops routing responses or timeouts to it.
				this._transactionManager.remove(this);
				closeSocket();
				if (!Global.equals(base.getState(), IceGatheringState.Closed) && !Global.equals(base.getState(), IceGatheringState.Closing))
				{
					base.setError(new Error(ErrorCode.SocketReceiveError, ex));
					base.setState(IceGatheringState.Failed);
				}
			}
		}
		
		/// <summary>
		/// Mirrors sendBindingRequestTimedout for Allocate requests. The retry uses the next IP
		/// with the same port, username, relay password and reflexive-candidate flag.
		/// </summary>
		private void sendAllocateRequestTimedout(ScheduledItem item)
		{
			IceSendMessageArgs iceSendMessageArgs = (IceSendMessageArgs) item.getState();
			TransportAddress localTransportAddress = getLocalTransportAddress();
			string localAddress = (localTransportAddress != null) ? localTransportAddress.toString() : StringExtensions.empty;
			Log.error(StringExtensions.format("Allocate request from {1} to {0} timed out.", iceSendMessageArgs.getAddress().toString(), localAddress));
			string address = iceSendMessageArgs.getAddress().getIPAddress();
			if (base.getServer() != null)
			{
				string newAddress = null;
				java.util.HashMap hashMap = this.__orderedIPAddresses;
				Holder v = new Holder(null);
				bool hasNextAddress = HashMapExtensions.tryGetValue(hashMap, address, v);
				newAddress = (string)v.getValue();
				if (hasNextAddress)
				{
				    // Nonce and realm are passed as null because they came from the server that
				    // timed out. The next server must issue its own challenge.
				    base.serverAllocate(iceSendMessageArgs.getMessage().getUsername().getValue(), iceSendMessageArgs.getRelayPassword(), newAddress, iceSendMessageArgs.getAddress().getPort(), iceSendMessageArgs.getRaiseServerReflexiveCandidates(), null,
                        null, new SendServerAllocateStunMessageDelegate(this),
                        new ProcessServerResponseDelegate(this),
                        new SendAllocateRequestTimedoutDelegate(this));
				}
			}
			base.removeTransaction(item);
		}
		
		/// <summary>
		/// Runs on each transmission of a scheduled Allocate Request. It stamps the item's current
		/// invocation count into the message as a TransactionTransmitCounter attribute before the
		/// message is serialized, so each retransmission carries its own count.
		/// </summary>
		private void sendServerAllocateStunMessage(ScheduledItem item)
		{
			IceSendMessageArgs iceSendMessageArgs = (IceSendMessageArgs) item.getState();
			valmebex.mitavik.stun.Message message = iceSendMessageArgs.getMessage();
			int invocationCount = item.getInvocationCount();
			// The message is changed in place. The attribute set here replaces the one from the
			// previous transmission before writeTo copies the message into a buffer.
			message.setTransactionTransmitCounter(new valmebex.mitavik.stun.TransactionTransmitCounterAttribute(invocationCount));
			sendStunMessage(iceSendMessageArgs);
		}
		
		private void processServerResponse(IceSendRequestSuccessArgs successArgs)
		{
			// Only Binding and Allocate response classes are processed. For any other response
			// class this path does nothing, and the transaction is not removed here.
			if (successArgs.getResponse() is valmebex.mitavik.stun.BindingResponse || successArgs.getResponse() is valmebex.mitavik.stun.turn.AllocateResponse)
			{
				doProcessServerResponse(successArgs);
			}
		}
		
		/// <summary>
		/// Returns true only when the response is valid and came from the endpoint the request
		/// targeted. Every path, success, retry or give-up, removes the request's transaction
		/// before returning.
		/// </summary>
		private bool doProcessServerResponse(IceSendRequestSuccessArgs successArgs)
		{
			ScheduledItem item = successArgs.getItem();
			IceSendMessageArgs sendRequestArgs = (IceSendMessageArgs) item.getState();
			Error error = validateResponse(sendRequestArgs, successArgs.getResponse(), successArgs.getRemoteAddress());
			// isAllocate is 0 or 1. It is later assigned directly to forceAllocateRetry, so it
			// doubles as that flag's value.
			int isAllocate = (successArgs.getResponse() is valmebex.mitavik.stun.turn.AllocateResponse) ? 1 : 0;
			string serverKind = "STUN";
			if (isAllocate != 0)
			{
				serverKind = "TURN";
			}
			if (error == null)
			{
				// A valid response from an address other than the one targeted is dropped. No
				// candidate is raised, gathering is not finalised and no retry is scheduled.
				if (!successArgs.getRemoteAddress().equals(sendRequestArgs.getAddress()))
				{
					Log.debug(StringExtensions.format("{2} server response source {0} does not match targeted endpoint {1}.", new object[]
					{
						successArgs.getRemoteAddress().toString(),
						sendRequestArgs.getAddress().toString(),
						serverKind
					}));
					base.removeTransaction(item);
					return false;
				}
				string mappedIPAddress = null;
				int mappedPort = 0;
				// XOR-MAPPED-ADDRESS is preferred over MAPPED-ADDRESS. If neither is present, the
				// reflexive candidate below gets a null IP and port 0.
				valmebex.mitavik.stun.XorMappedAddressAttribute xorMappedAddress = successArgs.getResponse().getXorMappedAddress();
				if (xorMappedAddress != null)
				{
					mappedIPAddress = xorMappedAddress.getIPAddress();
					mappedPort = xorMappedAddress.getPort();
				}
				else
				{
					valmebex.mitavik.stun.MappedAddressAttribute mappedAddress = successArgs.getResponse().getMappedAddress();
					if (mappedAddress != null)
					{
						mappedIPAddress = mappedAddress.getIPAddress();
						mappedPort = mappedAddress.getPort();
					}
				}
				if (isAllocate != 0)
				{
					try
					{
						// Username, realm and nonce are taken from the request that succeeded, so
						// the relayed candidate can reuse the same credentials for its refresh
						// transactions.
						valmebex.mitavik.stun.turn.AllocateRequest allocateRequest = (valmebex.mitavik.stun.turn.AllocateRequest) sendRequestArgs.getMessage();
						string relayPassword = sendRequestArgs.getRelayPassword();
						string relayUsername = (allocateRequest.getUsername() != null) ? allocateRequest.getUsername().getValue() : StringExtensions.empty;
						valmebex.mitavik.stun.turn.XorRelayedAddressAttribute xorRelayedAddress = successArgs.getResponse().getXorRelayedAddress();
						valmebex.mitavik.stun.turn.LifetimeAttribute lifetime = successArgs.getResponse().getLifetime();
						string relayRealm = (allocateRequest.getRealm() != null) ? allocateRequest.getRealm().getValue() : StringExtensions.empty;
						string relayNonce = (allocateRequest.getNonce() != null) ? allocateRequest.getNonce().getValue() : StringExtensions.empty;
						// A relayed address of "any" is replaced with the source IP of the TURN
						// server's response. This is done before the foundation id is built from
						// it.
						if (TransportAddress.isAny(xorRelayedAddress.getIPAddress()))
						{
							xorRelayedAddress.setIPAddress(successArgs.getRemoteAddress().getIPAddress());
						}
						// The foundation id for a relayed candidate includes the server's address,
						// so allocations on different servers get different ids.
						string id = IceCandidate.generateLocalCandidateFoundation(CandidateType.Relayed, xorRelayedAddress.getIPAddress(), successArgs.getRemoteAddress(), base.getProtocol());
						// The related address is the XOR-mapped address from this Allocate
						// response. If that attribute or the lifetime is absent, this line throws
						// and the catch below only logs.
						IceLocalRelayedCandidate icelocalRelayedCandidate = new IceLocalRelayedCandidate(base.getLock(), id, base.getProtocol(), xorRelayedAddress.getIPAddress(), xorRelayedAddress.getPort(), xorMappedAddress.getIPAddress(), xorMappedAddress.getPort(), lifetime.getLifetime(), relayUsername, relayPassword, relayNonce, relayRealm, sendRequestArgs.getAddress(), _transactionManager, base.getGatherOptions().getStunRequestTimeout());
						icelocalRelayedCandidate.setAdapterSpeed(getSocket().getAdapterSpeed());
						icelocalRelayedCandidate.setDispatchStunMessage(new SendStunMessageDelegate(this));
						icelocalRelayedCandidate.setDispatchApplicationData(new SendApplicationDataDelegate(this));
						icelocalRelayedCandidate.setOnRelayStateChanged(new ProcessRelayedCandidateStateChangedDelegate(this));
						icelocalRelayedCandidate.setDiscoverProtocol(base.getProtocol());
						// A negative RTT means no measurement was available. In that case the
						// candidate keeps its default round-trip values.
						int rtt = _transactionManager.calculateInstantaneousRtt(successArgs, true);
						if (rtt >= 0)
						{
							icelocalRelayedCandidate.setLastRelayServerRoundTripTime(rtt);
							// The smoothed value combines the new sample with the candidate's
							// current smoothed value. For a freshly created candidate, that is its
							// initial value.
							icelocalRelayedCandidate.setSmoothedRelayServerRoundTripTime(IceTransactionManager.calculateSmoothedRtt(rtt, icelocalRelayedCandidate.getSmoothedRelayServerRoundTripTime()));
						}
						// The candidate is raised before its refresh schedule starts, so listeners
						// see it before any refresh traffic is sent.
						base.raiseLocalCandidate(icelocalRelayedCandidate);
						icelocalRelayedCandidate.startScheduleRefreshTransactions();
					}
					catch (System.Exception ex)
					{
						// A failure here is logged and does not change the manager's state. The
						// reflexive candidate below is still attempted from the same response.
						java.lang.Exception ex2 = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
						if (ex2 == null)
							throw;
						java.lang.Exception x = ex2;
						Error err = new Error(ErrorCode.IceLocalRelayedDatagramCandidateError, x);
						Log.debug(StringExtensions.format("Datagram Socket Manager: Could not process TURN server response: {0}", err.getDescription()));
					}
				}
				// This runs for successful Binding and Allocate responses alike, whenever the
				// request asked for reflexive candidates. The base is the host candidate, and the
				// related address is the socket's local IP and port.
				if (sendRequestArgs.getRaiseServerReflexiveCandidates())
				{
					try
					{
						string id2 = IceCandidate.generateLocalCandidateFoundation(CandidateType.ServerReflexive, getLocalHostCandidate().getIPAddress(), successArgs.getRemoteAddress(), base.getProtocol());
						IceLocalReflexiveCandidate candidate = new IceLocalReflexiveCandidate(base.getLock(), id2, base.getProtocol(), mappedIPAddress, mappedPort, CandidateType.ServerReflexive, getSocket().getLocalIPAddress(), getSocket().getLocalPort());
						candidate.setAdapterSpeed(getSocket().getAdapterSpeed());
						candidate.setDispatchStunMessage(new SendStunMessageDelegate(this));
						candidate.setDiscoverProtocol(base.getProtocol());
						candidate.setLocalHostBaseCandidate(getLocalHostCandidate());
						base.raiseLocalCandidate(candidate);
					}
					catch (System.Exception ex4)
					{
						java.lang.Exception ex5 = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex4, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
						if (ex5 == null)
							throw;
						java.lang.Exception x2 = ex5;
						Error err2 = new Error(ErrorCode.IceLocalServerReflexiveCandidateError, x2);
						Log.debug(StringExtensions.format("Datagram Socket Manager: Could not process STUN server response: {0}", err2.getDescription()));
					}
				}
			}
			else
			{
				// Nonce and realm stay null unless a 401 or 438 response supplies them. Null or
				// empty values are not copied onto the retried message.
				string nonce = null;
				string realm = null;
				// This is the base's per-IP counter of requests sent, looked up by the IP the
				// request targeted. It is compared with the binding or allocate limit from the
				// gather options.
				int requestCount = ((java.lang.Integer) HashMapExtensions.getItem(base.getNumberOfStunRequests()).get(sendRequestArgs.getAddress().getIPAddress())).intValue();
				// Only the first 401, sent to an Allocate without nonce and realm, is treated as a
				// challenge. A later 401 to a request that already carried them falls through to
				// the final else branch and ends attempts for this server.
				if (isAllocate != 0 && Global.equals(error.getErrorCode(), ErrorCode.StunUnauthorized) && sendRequestArgs.getMessage().getNonce() == null && sendRequestArgs.getMessage().getRealm() == null)
				{
					valmebex.mitavik.stun.UnauthorizedStunError unauthorizedStunError = (valmebex.mitavik.stun.UnauthorizedStunError) error;
					if (unauthorizedStunError.getNonce() != null)
					{
						nonce = unauthorizedStunError.getNonce().getValue();
					}
					if (unauthorizedStunError.getRealm() != null)
					{
						realm = unauthorizedStunError.getRealm().getValue();
					}
				}
				else if (isAllocate != 0 && Global.equals(error.getErrorCode(), ErrorCode.StunStaleNonce))
				{
					valmebex.mitavik.stun.StaleNonceError staleNonceError = (valmebex.mitavik.stun.StaleNonceError) error;
					if (staleNonceError.getNonce() != null)
					{
						nonce = staleNonceError.getNonce().getValue();
					}
					if (staleNonceError.getRealm() != null)
					{
						realm = staleNonceError.getRealm().getValue();
					}
					string retryNote = "";
					if (requestCount < base.getGatherOptions().getTurnAllocateRequestLimit())
					{
						retryNote = " Further attempts to establish server allocation will be made with an updated nonce.";
					}
					Log.debug(StringExtensions.format("{3} server {0} reports error {1}.{2}", new object[]
					{
						successArgs.getRemoteAddress().toString(),
						error.getDescription(),
						retryNote,
						serverKind
					}));
				}
				else if (Global.equals(error.getErrorCode(), ErrorCode.StunTryAlternate))
				{
					valmebex.mitavik.stun.TryAlternateStunError tryAlternateStunError = (valmebex.mitavik.stun.TryAlternateStunError) error;
					sendRequestArgs.setAddress(new TransportAddress(tryAlternateStunError.getAlternateServer().getIPAddress(), tryAlternateStunError.getAlternateServer().getPort()));
					string retryNote = "";
					if (requestCount < base.getGatherOptions().getTurnAllocateRequestLimit())
					{
						if (isAllocate != 0)
						{
							retryNote = " Attempts to establish server allocation with a new server will be made.";
						}
						else
						{
							retryNote = " Attempts to establish server binding with a new server will be made.";
						}
					}
					Log.debug(StringExtensions.format("{2} server sent an instruction to try an alternate server {0}.{1}.", sendRequestArgs.getAddress().toString(), retryNote, serverKind));
				}
				else
				{
					// An allocation mismatch is not retried here. Below the limit, the owner is
					// notified through onAllocationMismatchException so it can react. Either way,
					// control then falls through to finaliseGathering.
					if (isAllocate != 0 && Global.equals(error.getErrorCode(), ErrorCode.StunTurnAllocationMismatch))
					{
						if (requestCount < base.getGatherOptions().getTurnAllocateRequestLimit())
						{
							Log.debug(StringExtensions.format("TURN allocate request to {0} from {1}: allocation mismatch detected. Further attempts to establish server allocation will be made.", successArgs.getRemoteAddress().toString(), getSocket().getLocalIPAddress()));
							IAction1 onAllocationMismatchException = base.getOnAllocationMismatchException();
							if (onAllocationMismatchException != null)
							{
								onAllocationMismatchException.invoke(this);
							}
						}
						else
						{
							Log.debug(StringExtensions.format("TURN allocate request to {0} from {1}: allocation mismatch detected. No further attempts to establish server allocation will be made.", successArgs.getRemoteAddress().toString(), getSocket().getLocalIPAddress()));
						}
					}
					else
					{
						Log.debug(StringExtensions.format("{2} server {0} reports error {1}.", new object[]
						{
							successArgs.getRemoteAddress().toString(),
							error.getDescription(),
							serverKind
						}));
					}
					// Every error not handled by the branches above ends attempts for this
					// request. The manager fails only if no local candidate exists yet.
					finaliseGathering(error);
					base.removeTransaction(item);
					return false;
				}
				string address = sendRequestArgs.getAddress().getIPAddress();
				int forceBindingRetry = 0;
				int forceAllocateRetry = 0;
				// For example, with a binding limit of 3, a requestCount of 2 allows a retry on
				// the same chain, while 3 does not. The allocate line works the same way with the
				// TURN limit.
				int bindingRetry = (isAllocate == 0 && requestCount < base.getGatherOptions().getStunBindingRequestLimit()) ? 1 : 0;
				int allocateRetry = (isAllocate != 0 && requestCount < base.getGatherOptions().getTurnAllocateRequestLimit()) ? 1 : 0;
				string newAddress = address;
				java.util.HashMap hashMap = this.__orderedIPAddresses;
				// The holder starts with the current address. A hit in __orderedIPAddresses
				// replaces it with the next IP in the server's list.
				Holder v = new Holder(newAddress);
				bool hasNextAddress = HashMapExtensions.tryGetValue(hashMap, address, v);
				newAddress = (string)v.getValue();
				// Once the request limit for this server is reached, one more attempt is forced
				// only if a next address exists. forceBindingRetry is set for a binding and
				// forceAllocateRetry for an allocate. Nonce and realm are cleared because they came
				// from the server being left.
				if (bindingRetry == 0 && allocateRetry == 0 && hasNextAddress)
				{
					// With isAllocate = 1 this gives forceBindingRetry = 0 and forceAllocateRetry
					// = 1; with 0 it gives the reverse. Exactly one force flag is set.
					forceBindingRetry = ((isAllocate != 0) ? 0 : 1);
					forceAllocateRetry = isAllocate;
					nonce = null;
					realm = null;
				}
				if (bindingRetry != 0 || forceBindingRetry != 0 || allocateRetry != 0 || forceAllocateRetry != 0)
				{
					// The nonce and realm are written onto the old request message as well as
					// being passed to the new request.
					if (!StringExtensions.isNullOrEmpty(nonce))
					{
						sendRequestArgs.getMessage().setNonce(new valmebex.mitavik.stun.NonceAttribute(nonce));
					}
					if (!StringExtensions.isNullOrEmpty(realm))
					{
						sendRequestArgs.getMessage().setRealm(new valmebex.mitavik.stun.RealmAttribute(realm));
					}
					if (isAllocate != 0)
					{
					    // The retry goes to newAddress on the original port. When no next IP was
					    // found, that is the address the holder started with.
					    base.serverAllocate(sendRequestArgs.getMessage().getUsername().getValue(), sendRequestArgs.getRelayPassword(), newAddress, sendRequestArgs.getAddress().getPort(),
                            sendRequestArgs.getRaiseServerReflexiveCandidates(), nonce,
                            realm, new SendServerAllocateStunMessageDelegate(this),
                            new ProcessServerResponseDelegate(this),
                            new SendAllocateRequestTimedoutDelegate(this));
					}
					else
					{
						// A binding retry passes the nonce but has no realm argument. The new
						// transaction gets the same send, response and timeout handlers.
						base.serverBind(new TransportAddress(newAddress, sendRequestArgs.getAddress().getPort()), nonce,
                            new SendServerBindStunMessageDelegate(this),
                            new ProcessServerResponseDelegate(this),
                            new SendBindingRequestTimedoutDelegate(this));
					}
					base.removeTransaction(item);
					return false;
				}
				// Every limit is exhausted and there is no next IP, so gathering is finalised with
				// this server's error.
				finaliseGathering(error);
				base.removeTransaction(item);
				return false;
			}
			// Success path. The candidates, if any, have already been raised, and only the
			// transaction is left to remove.
			base.removeTransaction(item);
			return true;
		}
		
		/// <summary>
		/// On a failed dispatch, the request's failure callback is invoked, or the error is logged
		/// when there is none, and the manager moves to Failed. In state Closed, failures are ignored.
		/// </summary>
		private void sendStunMessage(IceSendMessageArgs context)
		{
			Error error = null;
			Holder e = new Holder(null);
			// The holder carries the failure reason out of tryDispatchStunMessage. When the
			// dispatch succeeds it is reset to null.
			bool dispatched = tryDispatchStunMessage(context, e);
			error = (Error)e.getValue();
			if (!dispatched && !Global.equals(base.getState(), IceGatheringState.Closed))
			{
				// The failure callback comes from the request arguments. It receives the
				// candidate-pair id, the target address and the TURN relay so the caller can match
				// the failure to its pair.
				IAction1 onFailure = context.getOnFailure();
				if (onFailure != null)
				{
				    IceSendRequestFailureArgs args = new IceSendRequestFailureArgs();
				    args.setCandidatePairId(context.getCandidatePairId());
				    args.setError(error);
				    args.setAddress(context.getAddress());
				    args.setTurnRelay(context.getTurnRelay());
					onFailure.invoke(args);
				}
				else
				{
					Log.error(StringExtensions.format("Unable to send request: {0}", error.getDescription()));
				}
				// A single failed STUN send fails the whole manager, even when the request's own
				// failure callback already handled it.
				base.setError(error);
				base.setState(IceGatheringState.Failed);
			}
		}
		
		/// <summary>
		/// Serializes the message into a pooled buffer, lets turnPreProcess wrap or redirect it,
		/// and sends it. It returns false, with an Error in the holder, when the socket is closed,
		/// when send reports a negative result, or when a mapped exception occurs.
		/// </summary>
		private bool tryDispatchStunMessage(IceSendMessageArgs e, Holder error)
		{
			bool result;
			try
			{
				if (getSocketIsClosed())
				{
					error.setValue(new Error(ErrorCode.SocketClosed, new java.lang.Exception("Datagram socket is closed.")));
					result = false;
				}
				else
				{
                    // The buffer is sized to the message length. The finally block returns it to
                    // the pool after the send or after any exception.
                    DataBuffer dataBuffer = DataBufferPool.getInstance().take(e.getMessage().getLength());
					try
					{
						e.getMessage().writeTo(dataBuffer);
						TransportAddress address = e.getAddress();
						DataBuffer buf = null;
						Holder newBuffer = new Holder(null);
						Holder newAddress = new Holder(address);
						// As in sendApplicationData, the holders receive the bytes and the address
						// that actually go on the wire. The original address is the default.
						base.turnPreProcess(dataBuffer, address, e.getTurnRelay(), newBuffer, newAddress);
						buf = (DataBuffer)newBuffer.getValue();
						address = (TransportAddress)newAddress.getValue();
						// A negative return from send is the only send result treated as failure.
						if (!getSocket().getIsClosed() && getSocket().send(buf, address.getIPAddress(), address.getPort()) < 0)
						{
							error.setValue(new Error(ErrorCode.SocketSendError, new java.lang.Exception("Unspecified socket send failure.")));
							result = false;
						}
						else
						{
							error.setValue(null);
							result = true;
						}
					}
					finally
					{
						dataBuffer.free();
					}
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception ex2 = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (ex2 == null)
					throw;
				java.lang.Exception description = ex2;
				error.setValue(new Error(ErrorCode.SocketSendError, description));
				// Mapped exceptions are logged here and returned as SocketSendError.
				// sendStunMessage then decides whether the manager fails.
				Log.error(StringExtensions.format("Could not send message: {0}", description.getMessage()));
				result = false;
			}
			return result;
		}

		public virtual DatagramSocket getSocket()
		{
			return this._socket;
		}
		
		private void setSocket(DatagramSocket value)
		{
			this._socket = value;
		}
		
		internal virtual IceCandidate getLocalHostCandidate()
		{
			return this._localHostCandidate;
		}
		
		/// <summary>
		/// Reports the host candidate's adapter speed, which start copies from the socket. Before
		/// start it is 0.
		/// </summary>
		internal override long getAdapterSpeed()
		{
			if (this.getLocalHostCandidate() != null)
			{
				return this.getLocalHostCandidate().getAdapterSpeed();
			}
			return 0L;
		}
		
		/// <summary>
		/// Returns 0 without a socket. Otherwise it returns the port the socket is bound to, which
		/// is also the host candidate's port.
		/// </summary>
		internal override int getLocalPort()
		{
			if (this.getSocket() != null)
			{
				return this.getSocket().getLocalPort();
			}
			return 0;
		}
		
		/// <summary>
		/// Returns null only when there is no socket. A socket with no local IP gives an empty IP
		/// string, so the timeout logs can still format it.
		/// </summary>
		public virtual TransportAddress getLocalTransportAddress()
		{
			DatagramSocket socket = this.getSocket();
			if (socket == null)
			{
				return null;
			}
			string ipAddress = socket.getLocalIPAddress();
			if (ipAddress == null)
			{
				ipAddress = StringExtensions.empty;
			}
			return new TransportAddress(ipAddress, socket.getLocalPort());
		}
		
		/// <summary>
		/// Returns an empty string instead of null when there is no socket.
		/// </summary>
		internal override string getLocalIpAddress()
		{
			if (this.getSocket() != null)
			{
				return this.getSocket().getLocalIPAddress();
			}
			return StringExtensions.empty;
		}
		
		/// <summary>
		/// Closes an open socket and logs it. The "nothing to close" and "already closed" messages
		/// are logged only when the base is not terminating or terminated.
		/// </summary>
		protected internal override void closeSocket()
		{
			DatagramSocket socket = this.getSocket();
			if (socket != null && !socket.getIsClosed())
			{
				socket.close();
				Log.debug(StringExtensions.format("Closed socket for socket manager {0}.", base.getId()));
				return;
			}
			if (socket == null && !base.getIsTerminatingOrTerminated())
			{
				Log.debug(StringExtensions.format("Could not close socket for socket manager {0}: no socket instantiated - nothing to close.", base.getId()));
				return;
			}
			if (socket.getIsClosed() && !base.getIsTerminatingOrTerminated())
			{
				Log.debug(StringExtensions.format("Could not close socket for socket manager {0}: socket already closed.", base.getId()));
			}
		}
		
		/// <summary>
		/// Returns without any state change when the server lists no IPs. Called in state Closed, it
		/// logs and returns. States other than New, Complete and Closed continue without a state change.
		/// </summary>
		public virtual void gatherLocalNonHostCandidates(IceServer server, IceGatherPolicy policy)
		{
			if (server.getIPAddresses() == null || ArrayExtensions.getLength(server.getIPAddresses()) == 0)
			{
				Log.debug("Datagram socket manager cannot gather non-local candidates: server IP addresses not supplied.");
				return;
			}
			lock (base.getLock())
			{
				// The server is stored under the lock. The timeout handlers read it through
				// getServer to decide whether an IP chain exists.
				base.setServer(server);
				string[] iPAddresses = server.getIPAddresses();
				for (int i = 0; i < ArrayExtensions.getLength(iPAddresses); i++)
				{
					if (ArrayExtensions.getLength(iPAddresses) > i + 1)
					{
						HashMapExtensions.set(HashMapExtensions.getItem(__orderedIPAddresses), iPAddresses[i], iPAddresses[i + 1]);
					}
				}
				// New or Complete moves to Gathering, and Closed returns early. Failed and the
				// other states fall through and still contact the server.
				if (Global.equals(base.getState(), IceGatheringState.New) || Global.equals(base.getState(), IceGatheringState.Complete))
				{
					base.setState(IceGatheringState.Gathering);
				}
				else if (Global.equals(base.getState(), IceGatheringState.Closed))
				{
					Log.error("Datagram socket manager in closed state when attempting to gather local candidates");
					return;
				}
			}
			
			// Server reflexive candidates are wanted only under policies All and NoHost.
			bool raiseStun = Global.equals(policy, IceGatherPolicy.All) || Global.equals(policy, IceGatherPolicy.NoHost);
			// Only the single address from the server's getIPAddress is contacted here. The other
			// IPs in the list are reached only through __orderedIPAddresses when a request times
			// out or fails.
			if (base.getServer().getIPAddress() != null)
			{
				this.gatherLocalNonHostCandidatesForAddress(base.getServer().getIPAddress(), server, raiseStun);
			}
			// If nothing is in progress (for example the address types did not match), gathering
			// completes at once by moving Gathering to Complete.
			if (!base.getIsGathering())
			{
				lock (base.getLock())
				{
					if (Global.equals(base.getState(), IceGatheringState.Gathering))
					{
						base.setState(IceGatheringState.Complete);
					}
				}
			}
		}
		
		/// <summary>
		/// With no open socket, the manager unregisters from the transaction manager and moves to
		/// Closed, unless it is already in Closed or Failed.
		/// </summary>
		private void doListen()
		{
			DatagramSocket socket = getSocket();
			if (socket != null && !getSocketIsClosed())
			{
				// Exactly one receive is armed. Its success or failure callback runs
				// listenReceiveSuccess or listenReceiveFailure, and only the success path arms the
				// next receive.
				socket.receiveAsync(new ListenReceiveSuccessDelegate(this), new ListenReceiveFailureDelegate(this));
				return;
			}
			// With no open socket, receiving stops for good. The manager unregisters from the
			// transaction manager, which this method does outside the lock.
			this._transactionManager.remove(this);
			lock (base.getLock())
			{
				if (!Global.equals(base.getState(), IceGatheringState.Closed) && !Global.equals(base.getState(), IceGatheringState.Failed))
				{
					base.setState(IceGatheringState.Closed);
				}
			}
		}
		
		/// <summary>
		/// Handles one received datagram. postProcess first unwraps a TURN Data Indication, so the
		/// buffer, source address and relayed flag below may describe the inner peer rather than
		/// the relay server.
		/// </summary>
		private void listenReceiveSuccess(DataBuffer buffer, string remoteIPAddress, int remotePort)
		{
			bool relayed = false;
			TransportAddress transportAddress = new TransportAddress(remoteIPAddress, remotePort);
			Holder bufferHolder = new Holder(buffer);
			Holder transportAddressHolder = new Holder(transportAddress);
			BooleanHolder relayedHolder = new BooleanHolder(relayed);
			valmebex.mitavik.stun.Message message = postProcess(buffer, transportAddress, bufferHolder, transportAddressHolder, relayedHolder);
			buffer = (DataBuffer)bufferHolder.getValue();
			transportAddress = (TransportAddress)transportAddressHolder.getValue();
			relayed = relayedHolder.getValue();
			if (message != null)
			{
				// The Base64 form of the transaction id is the key the transaction manager uses to
				// find the pending request that this response answers.
				string transactionId = Base64.encodeBuffer(message.getTransactionId());
				IceSendRequestSuccessArgs iceSendRequestSuccessArgs = new IceSendRequestSuccessArgs();
				iceSendRequestSuccessArgs.setRemoteAddress(transportAddress);
				iceSendRequestSuccessArgs.setResponse(message);
				iceSendRequestSuccessArgs.setRelayed(relayed);
				// tryTriggerOnResponse returns false when no pending transaction matches. Of the
				// unmatched STUN messages, only Binding Requests reach onStunRequest; all others
				// are dropped.
				if (!_transactionManager.tryTriggerOnResponse(transactionId, iceSendRequestSuccessArgs) && message is valmebex.mitavik.stun.BindingRequest)
				{
					IceCandidate incomingIceCandidate = getLocalHostCandidate();
					if (relayed)
					{
						// This uses the datagram's original source, the relay server's address,
						// because _localRelayedCandidates is keyed by the relay server address
						// string.
						valmebex.mitavik.TransportAddress transportAddress2 = new valmebex.mitavik.TransportAddress(remoteIPAddress, remotePort);
						IceLocalRelayedCandidate iceLocalRelayedCandidate = null;
						Holder v = new Holder(null);
						bool found = HashMapExtensions.tryGetValue(_localRelayedCandidates, transportAddress2.toString(), v);
						iceLocalRelayedCandidate = (IceLocalRelayedCandidate) v.getValue();
						if (!found)
						{
							Log.error(StringExtensions.format("Could not find local server relayed candidate matching incoming binding request for remote IP {0} and relay server {1}:{2}.", transportAddress.getIPAddress(), remoteIPAddress, IntegerExtensions.toString(java.lang.Integer.valueOf(remotePort))));
							if (!Global.equals(base.getState(), IceGatheringState.Closed) && !Global.equals(base.getState(), IceGatheringState.Failed))
							{
								// The next receive is armed before the early return, so one
								// unmatched relayed datagram does not stop the listener.
								doListen();
							}
							return;
						}
						incomingIceCandidate = iceLocalRelayedCandidate;
					}
					IAction3 onStunRequest = base.getOnStunRequest();
					if (onStunRequest != null)
					{
						onStunRequest.invoke(message, incomingIceCandidate, transportAddress);
					}
				}
			}
			else
			{
				// Non-STUN payloads, both direct and unwrapped from a Data Indication, go to
				// onIncomingData with the candidate they arrived on.
				IceCandidate incomingIceCandidate = getLocalHostCandidate();
				if (relayed)
				{
					valmebex.mitavik.TransportAddress transportAddress3 = new valmebex.mitavik.TransportAddress(remoteIPAddress, remotePort);
					IceLocalRelayedCandidate iceLocalRelayedCandidate2 = null;
					Holder v2 = new Holder(null);
					bool found = HashMapExtensions.tryGetValue(_localRelayedCandidates, transportAddress3.toString(), v2);
					iceLocalRelayedCandidate2 = (IceLocalRelayedCandidate) v2.getValue();
					if (!found)
					{
						Log.error(StringExtensions.format("Could not find local server relayed candidate matching incoming binding request for remote IP {0} and relay server {1}:{2}.", transportAddress.getIPAddress(), remoteIPAddress, IntegerExtensions.toString(java.lang.Integer.valueOf(remotePort))));
						if (!Global.equals(base.getState(), IceGatheringState.Closed) && !Global.equals(base.getState(), IceGatheringState.Failed))
						{
							doListen();
						}
						return;
					}
					incomingIceCandidate = iceLocalRelayedCandidate2;
				}
				// Data is delivered only when the buffer is non-null.
				if (buffer != null)
				{
					base.getOnIncomingData().invoke(buffer, incomingIceCandidate, transportAddress);
				}
			}
			// Only one receive is outstanding at a time; the next one is armed here unless the
			// state is Closed or Failed.
			if (!Global.equals(base.getState(), IceGatheringState.Closed) && !Global.equals(base.getState(), IceGatheringState.Failed))
			{
				doListen();
			}
		}

		/// <summary>
		/// Adapts listenReceiveSuccess to the three-argument action interface that receiveAsync
		/// expects. getId returns a fixed string naming the target method.
		/// </summary>
		internal class ListenReceiveSuccessDelegate : java.lang.Object, IActionDelegate3, IAction3
		{
			private readonly IceDatagramSocketManager _manager;

			internal ListenReceiveSuccessDelegate(IceDatagramSocketManager manager)
			{
				_manager = manager;
			}

			/// <summary>
			/// The port arrives boxed as java.lang.Integer and is unboxed here before it is
			/// forwarded.
			/// </summary>
			public virtual void invoke(DataBuffer buffer, string remoteIPAddress, java.lang.Integer remotePort)
			{
				_manager.listenReceiveSuccess(buffer, remoteIPAddress, remotePort.intValue());
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceDatagramSocketManager.listenReceiveSuccess";
			}

			/// <summary>
			/// The untyped overload casts each argument and forwards it. An argument of the wrong
			/// type throws an InvalidCastException before the manager is called.
			/// </summary>
			public virtual void invoke(object obj1, object obj2, object obj3)
			{
				invoke((DataBuffer)obj1, (string)obj2, (java.lang.Integer)obj3);
			}
		}

		/// <summary>
		/// Adapts listenReceiveFailure as the receive failure callback for doListen.
		/// </summary>
		internal class ListenReceiveFailureDelegate : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceDatagramSocketManager _manager;

			internal ListenReceiveFailureDelegate(IceDatagramSocketManager manager)
			{
				_manager = manager;
			}

			public virtual void invoke(java.lang.Exception ex)
			{
				_manager.listenReceiveFailure(ex);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceDatagramSocketManager.listenReceiveFailure";
			}

			public virtual void invoke(object obj)
			{
				invoke((java.lang.Exception)obj);
			}
		}

		/// <summary>
		/// Wraps sendServerBindStunMessage as the per-transmission callback for scheduled Binding
		/// Requests.
		/// </summary>
		internal class SendServerBindStunMessageDelegate : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceDatagramSocketManager _manager;

			internal SendServerBindStunMessageDelegate(IceDatagramSocketManager manager)
			{
				_manager = manager;
			}

			public virtual void invoke(ScheduledItem item)
			{
				_manager.sendServerBindStunMessage(item);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceDatagramSocketManager.sendServerBindStunMessage";
			}

			public virtual void invoke(object obj)
			{
				invoke((ScheduledItem)obj);
			}
		}

		/// <summary>
		/// Wraps processServerResponse. The transaction manager calls it when a matching Binding or
		/// Allocate response arrives.
		/// </summary>
		internal class ProcessServerResponseDelegate : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceDatagramSocketManager _manager;

			internal ProcessServerResponseDelegate(IceDatagramSocketManager manager)
			{
				_manager = manager;
			}

			public virtual void invoke(IceSendRequestSuccessArgs successArgs)
			{
				_manager.processServerResponse(successArgs);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceDatagramSocketManager.processServerResponse";
			}

			public virtual void invoke(object obj)
			{
				invoke((IceSendRequestSuccessArgs)obj);
			}
		}

		/// <summary>
		/// Wraps sendBindingRequestTimedout. It runs when a scheduled Binding Request runs out of
		/// transmissions.
		/// </summary>
		internal class SendBindingRequestTimedoutDelegate : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceDatagramSocketManager _manager;

			internal SendBindingRequestTimedoutDelegate(IceDatagramSocketManager manager)
			{
				_manager = manager;
			}

			public virtual void invoke(ScheduledItem item)
			{
				_manager.sendBindingRequestTimedout(item);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceDatagramSocketManager.sendBindingRequestTimedout";
			}

			public virtual void invoke(object obj)
			{
				invoke((ScheduledItem)obj);
			}
		}

		/// <summary>
		/// Wraps sendServerAllocateStunMessage, the per-transmission callback that stamps the
		/// transmit counter on Allocate Requests.
		/// </summary>
		internal class SendServerAllocateStunMessageDelegate : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceDatagramSocketManager _manager;

			internal SendServerAllocateStunMessageDelegate(IceDatagramSocketManager manager)
			{
				_manager = manager;
			}

			public virtual void invoke(ScheduledItem item)
			{
				_manager.sendServerAllocateStunMessage(item);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceDatagramSocketManager.sendServerAllocateStunMessage";
			}

			public virtual void invoke(object obj)
			{
				invoke((ScheduledItem)obj);
			}
		}

		/// <summary>
		/// Wraps sendAllocateRequestTimedout, the timeout callback that moves an Allocate to the
		/// next server IP.
		/// </summary>
		internal class SendAllocateRequestTimedoutDelegate : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceDatagramSocketManager _manager;

			internal SendAllocateRequestTimedoutDelegate(IceDatagramSocketManager manager)
			{
				_manager = manager;
			}

			public virtual void invoke(ScheduledItem item)
			{
				_manager.sendAllocateRequestTimedout(item);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceDatagramSocketManager.sendAllocateRequestTimedout";
			}

			public virtual void invoke(object obj)
			{
				invoke((ScheduledItem)obj);
			}
		}

		/// <summary>
		/// Wraps sendStunMessage. It is given to every candidate this manager creates, so their
		/// STUN traffic goes out through this socket.
		/// </summary>
		internal class SendStunMessageDelegate : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceDatagramSocketManager _manager;

			internal SendStunMessageDelegate(IceDatagramSocketManager manager)
			{
				_manager = manager;
			}

			public virtual void invoke(IceSendMessageArgs context)
			{
				_manager.sendStunMessage(context);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceDatagramSocketManager.sendStunMessage";
			}

			public virtual void invoke(object obj)
			{
				invoke((IceSendMessageArgs)obj);
			}
		}

		/// <summary>
		/// Wraps sendApplicationData. It is given to the host and relayed candidates as their
		/// application-data sender.
		/// </summary>
		internal class SendApplicationDataDelegate : java.lang.Object, IActionDelegate3, IAction3
		{
			private readonly IceDatagramSocketManager _manager;

			internal SendApplicationDataDelegate(IceDatagramSocketManager manager)
			{
				_manager = manager;
			}

			public virtual void invoke(DataBuffer buffer, IceCandidate remote, TransportAddress turnRelay)
			{
				_manager.sendApplicationData(buffer, remote, turnRelay);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceSocketManager.sendApplicationData";
			}

			public virtual void invoke(object obj1, object obj2, object obj3)
			{
				invoke((DataBuffer)obj1, (IceCandidate)obj2, (TransportAddress)obj3);
			}
		}

		/// <summary>
		/// Wraps processRelayedCandidateStateChanged, which relayed candidates call when their
		/// relay state changes.
		/// </summary>
		internal class ProcessRelayedCandidateStateChangedDelegate : java.lang.Object, IActionDelegate1, IAction1
		{
			private readonly IceDatagramSocketManager _manager;

			internal ProcessRelayedCandidateStateChangedDelegate(IceDatagramSocketManager manager)
			{
				_manager = manager;
			}

			public virtual void invoke(IceLocalRelayedCandidateState candidateState)
			{
				_manager.processRelayedCandidateStateChanged(candidateState);
			}

			public virtual string getId()
			{
				return "fm.mitavik.IceSocketManager.processRelayedCandidateStateChanged";
			}

			public virtual void invoke(object obj)
			{
				invoke((IceLocalRelayedCandidateState)obj);
			}
		}
	}
}
