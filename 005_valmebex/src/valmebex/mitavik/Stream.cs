/*
 * Models one negotiated media or data stream: it turns local transport, ICE, DTLS and SDES state
 * into an SDP media description, and it applies local or remote descriptions back onto that state.
 * createSdpMediaDescription builds the outgoing m-section from the RTP core transport, the local
 * candidates and the encryption settings. processSdpMediaDescription runs the other way: it
 * rejects disabled streams, decides whether ICE is used, picks the DTLS role and the encryption
 * mode, and stores the ICE credentials. The encryption setters depend on each other, so changing
 * the policy or the modes can also change the DTLS and SDES flags. Handlers for changes to the
 * disabled flag are kept in a list and run through one dispatcher object.
 */
using System;
using valmebex.mitavik.sdp;
using valmebex.mitavik.sdp.ice;

namespace valmebex.mitavik
{
	public abstract class Stream
		: StreamBase
	{
		/// <summary>
		/// Changed only through setDisabled, which raises the disabled-change event when the value
		/// actually flips.
		/// </summary>
		private bool __disabled;
		/// <summary>
		/// Never null or empty after construction, because setEncryptionModes rejects both;
		/// getEncryptionMode depends on that.
		/// </summary>
		private EncryptionMode[] __encryptionModes;
		private EncryptionPolicy __encryptionPolicy;
		/// <summary>
		/// Local candidates in the order they were added; createSdpMediaDescription emits them in
		/// that order and eraseLocalCandidatesForSecondaryComponent prunes them.
		/// </summary>
		private java.util.ArrayList __localCandidates;
		/// <summary>
		/// Replaced on each SDES offer generation, and by the crypto attributes of an applied local
		/// description (which may be null).
		/// </summary>
		private CryptoAttribute[] __localCryptoAttributes;
		private IceParameters __localIceParameters;
		/// <summary>
		/// Guards only the local ICE parameters, so lazy creation and replacement cannot
		/// interleave; no other field here is locked.
		/// </summary>
		private Object __localIceParametersLock;
		/// <summary>
		/// Registered handlers; the dispatcher in _onDisabledChange iterates a copy of this list.
		/// </summary>
		private java.util.List __onDisabledChange;
		private CryptoAttribute[] __remoteCryptoAttributes;
		private SdesPolicy __sdesPolicy;
		private CoreTransport _coreTransportRtcp;
		private CoreTransport _coreTransportRtp;
		private String _defaultIp;
		private IceRole _iceRole;
		private Int32 _index;
		private DtlsParameters _localDtlsParameters;
		/// <summary>
		/// Null whenever no handler is registered, which turns raiseDisabledChange into a no-op.
		/// </summary>
		private IAction0 _onDisabledChange;
		private DtlsParameters _remoteDtlsParameters;
		private IceParameters _remoteIceParameters;
		private Boolean _useDtls;
		private Boolean _useSdes;
		private java.util.ArrayList get_LocalCandidates()
		{
			return __localCandidates;
		}
		internal virtual CoreTransport getCoreTransportRtp()
		{
			return _coreTransportRtp;
		}
		internal virtual CoreTransport getCoreTransportRtcp()
		{
			return _coreTransportRtcp;
		}
		/// <summary>
		/// Creates credentials on first use if none are set. The username fragment is the first 8
		/// characters of a dashless GUID, and the password is a full dashless GUID of 32 hex
		/// digits.
		/// </summary>
		public virtual IceParameters getLocalIceParameters()
		{
			lock (__localIceParametersLock)
			{
				if (__localIceParameters == null)
				{
					String usernameFragment = Guid.newGuid().toString().Replace("-", "").Substring(0, 8);
					String password = Guid.newGuid().toString().Replace("-", "");
					__localIceParameters = new IceParameters(usernameFragment, password);
				}
				return __localIceParameters;
			}
		}
		internal virtual DtlsParameters getLocalDtlsParameters()
		{
			return _localDtlsParameters;
		}
		internal virtual void setCoreTransportRtcp(CoreTransport value)
		{
			_coreTransportRtcp = value;
		}
		internal virtual void setCoreTransportRtp(CoreTransport value)
		{
			_coreTransportRtp = value;
		}
		public virtual void setLocalIceParameters(IceParameters value)
		{
			lock (__localIceParametersLock)
			{
				__localIceParameters = value;
			}
		}
		internal virtual void setLocalDtlsParameters(DtlsParameters value)
		{
			_localDtlsParameters = value;
		}
		public virtual IceParameters getRemoteIceParameters()
		{
			return _remoteIceParameters;
		}
		internal virtual void setRemoteIceParameters(IceParameters value)
		{
			_remoteIceParameters = value;
		}
		internal virtual DtlsParameters getRemoteDtlsParameters()
		{
			return _remoteDtlsParameters;
		}
		internal virtual void setRemoteDtlsParameters(DtlsParameters value)
		{
			_remoteDtlsParameters = value;
		}
		internal virtual TransportAddress obtainLikelyTransportAddress(CoreTransport coreTransport)
		{
			IceGatherer gatherer = coreTransport.getGatherer();
			String ipAddress = _defaultIp;
			Int32 port = 9;
			if (gatherer != null)
			{
				IceCandidate defaultLocalCandidate = gatherer.getDefaultLocalCandidate();
				if (defaultLocalCandidate != null)
				{
					ipAddress = defaultLocalCandidate.getIPAddress();
					port = defaultLocalCandidate.getPort();
				}
			}
			return new TransportAddress(ipAddress, port);
		}
		public virtual Boolean getDisabled()
		{
			return __disabled;
		}
		/// <summary>
		/// Returns a snapshot array, so callers can iterate it while the underlying list changes.
		/// </summary>
		internal virtual Candidate[] getLocalCandidates()
		{
			return (Candidate[])get_LocalCandidates().toArray(new Candidate[0]);
		}
		public virtual Boolean getUseDtls()
		{
			return _useDtls;
		}
		/// <summary>
		/// Builds one SDES crypto attribute per configured mode that maps to a crypto suite, each
		/// with tag 1 and fresh random material. Modes outside the four listed here are skipped, so
		/// a Null-only configuration yields an empty array.
		/// </summary>
		private void generateCryptoAttributes()
		{
			java.util.ArrayList cryptoAttributeArrayList = new java.util.ArrayList();
			EncryptionMode[] encryptionModes = getEncryptionModes();
			Int32 i = 0;
			Int32 j = encryptionModes.Length;
			while (i < j)
			{
				EncryptionMode encryptionMode = encryptionModes[i];
				if (object.Equals(encryptionMode, EncryptionMode.Aes128Strong) || object.Equals(encryptionMode, EncryptionMode.Aes128Weak) || object.Equals(encryptionMode, EncryptionMode.NullStrong) || object.Equals(encryptionMode, EncryptionMode.NullWeak))
				{
					// The key comes from the hex digits of a new dashless GUID.
					Byte[] key = BitAssistant.getHexBytes(Guid.newGuid().toString().Replace("-", ""));
					String saltSource = Guid.newGuid().toString().Replace("-", "");
					// The salt comes from a second GUID and is cut to its first 14 bytes.
					Byte[] salt = BitAssistant.subArray(BitAssistant.getHexBytes(saltSource), 0, 14);
					String cryptoSuiteName = CryptoSuite.getCryptoSuite(encryptionMode);
					cryptoAttributeArrayList.add((Object)new CryptoAttribute(1, cryptoSuiteName).setKeySalt(key, salt));
				}
				i = i + 1;
			}
			__localCryptoAttributes = (CryptoAttribute[])cryptoAttributeArrayList.toArray(new CryptoAttribute[0]);
		}
		internal virtual CryptoAttribute[] getLocalCryptoAttributes()
		{
			return __localCryptoAttributes;
		}
		public virtual EncryptionMode[] getEncryptionModes()
		{
			return __encryptionModes;
		}
		/// <summary>
		/// Compares before assigning, so setting the current value again raises no event.
		/// </summary>
		public virtual void setDisabled(Boolean value)
		{
			if (!object.Equals(__disabled, value))
			{
				__disabled = value;
				raiseDisabledChange();
			}
		}
		/// <summary>
		/// Applies the same ICE on/off choice to both the RTP and the RTCP ICE transports.
		/// </summary>
		private void enableIceForInternalTransports(Boolean enable)
		{
			CoreTransport coreTransportRtp = getCoreTransportRtp();
			CoreTransport coreTransportRtcp = getCoreTransportRtcp();
			coreTransportRtp.getIceTransport().setUseIce(enable);
			if (coreTransportRtp != null && coreTransportRtp.getIceTransport() != null)
			{
				coreTransportRtp.getIceTransport().setUseIce(enable);
			}
			if (coreTransportRtcp != null && coreTransportRtcp.getIceTransport() != null)
			{
				coreTransportRtcp.getIceTransport().setUseIce(enable);
			}
		}
		public virtual EncryptionPolicy getEncryptionPolicy()
		{
			return __encryptionPolicy;
		}
		public virtual void setUseDtls(Boolean value)
		{
			_useDtls = value;
		}
		/// <summary>
		/// Convenience wrapper that runs through setEncryptionModes, so the Null-mode side effects
		/// there still apply.
		/// </summary>
		public virtual void setEncryptionMode(EncryptionMode value)
		{
			setEncryptionModes(new global::valmebex.mitavik.EncryptionMode[]{value});
		}
		internal virtual void setIceRole(IceRole value)
		{
			_iceRole = value;
		}
		/// <summary>
		/// A lone Null mode also turns DTLS off and relaxes a Required policy to Negotiated. On an
		/// Application stream that relaxation goes through setEncryptionPolicy, which throws for
		/// anything other than Required.
		/// </summary>
		public virtual void setEncryptionModes(EncryptionMode[] value)
		{
			if (value == null || value.Length == 0)
			{
				throw new java.lang.RuntimeException(new java.lang.Exception("At least one encryption mode must be specified."));
			}
			if (value.Length == 1 && object.Equals(value[0], EncryptionMode.Null))
			{
				if (object.Equals(getEncryptionPolicy(), EncryptionPolicy.Required))
				{
					setEncryptionPolicy(EncryptionPolicy.Negotiated);
				}
				setUseDtls(false);
			}
			__encryptionModes = value;
		}
		/// <summary>
		/// Empty hook that processSdpMediaDescription calls after applying a renegotiation offer;
		/// subclasses can override it to apply deferred settings.
		/// </summary>
		protected internal virtual void processCachedSettings()
		{
		}
		internal virtual void raiseDisabledChange()
		{
			IAction0 propDelegate = _onDisabledChange;
			if (propDelegate != null)
			{
				propDelegate.invoke();
			}
		}
		/// <summary>
		/// Application streams accept only Required. Every other stream type stores any policy.
		/// </summary>
		public virtual void setEncryptionPolicy(EncryptionPolicy value)
		{
			if (!object.Equals(getType(), StreamType.Application))
			{
				__encryptionPolicy = value;
			}
			else
			{
				if (!object.Equals(value, EncryptionPolicy.Required))
				{
					throw new java.lang.RuntimeException(new java.lang.Exception("Data streams require encryption."));
				}
				__encryptionPolicy = value;
			}
			// The policy is stored before this step. When setEncryptionModes then sees a lone Null
			// mode, the policy is already Disabled rather than Required, so it is not changed back
			// to Negotiated.
			if (object.Equals(value, EncryptionPolicy.Disabled))
			{
				setEncryptionMode(EncryptionMode.Null);
				setUseDtls(false);
				setUseSdes(false);
			}
		}
		public virtual void setUseSdes(Boolean value)
		{
			_useSdes = value;
		}
		private void set_LocalCandidates(java.util.ArrayList value)
		{
			__localCandidates = value;
		}
		internal virtual void addLocalCandidate(Candidate candidate)
		{
			get_LocalCandidates().add((Object)candidate);
		}
		/// <summary>
		/// Null handlers are ignored. The first registration creates the single dispatcher that
		/// later fans out to every registered handler.
		/// </summary>
		public virtual void addOnDisabledChange(IAction0 value)
		{
			if (value != null)
			{
				if (_onDisabledChange == null)
				{
					_onDisabledChange = new DisabledChangeDispatcher(this);
				}
				__onDisabledChange.add((Object)value);
			}
		}
		/// <summary>
		/// Pushes this stream's local ICE and DTLS parameters into the gatherer and DTLS transport
		/// of each core transport that exists. Calling getLocalIceParameters here generates
		/// credentials if none are set yet.
		/// </summary>
		internal virtual void assignLocalParametersToCoreTransports()
		{
			CoreTransport[] coreTransports = new CoreTransport[]{getCoreTransportRtp(), getCoreTransportRtcp()};
			Int32 i = 0;
			Int32 j = coreTransports.Length;
			while (i < j)
			{
				CoreTransport coreTransport = coreTransports[i];
				if (coreTransport != null)
				{
					IceGatherer gatherer = coreTransport.getGatherer();
					DtlsTransport dtlsTransport = coreTransport.getDtlsTransport();
					if (gatherer != null)
					{
						gatherer.setLocalParameters(getLocalIceParameters());
					}
					if (dtlsTransport != null)
					{
						dtlsTransport.setLocalParameters(getLocalDtlsParameters());
					}
				}
				i = i + 1;
			}
		}
		/// <summary>
		/// Drops the transports and the local parameters. A later getLocalIceParameters call would
		/// generate fresh credentials.
		/// </summary>
		internal virtual void close()
		{
			setCoreTransportRtcp(null);
			setCoreTransportRtp(null);
			setLocalIceParameters(null);
			setLocalDtlsParameters(null);
		}
		/// <summary>
		/// Copies both local and remote parameters from the other stream. Reading its local ICE
		/// parameters may create them on that stream first.
		/// </summary>
		internal virtual void copyLocalParameters(Stream otherStream)
		{
			setLocalIceParameters(otherStream.getLocalIceParameters());
			setLocalDtlsParameters(otherStream.getLocalDtlsParameters());
			setRemoteIceParameters(otherStream.getRemoteIceParameters());
			setRemoteDtlsParameters(otherStream.getRemoteDtlsParameters());
		}
		/// <summary>
		/// Builds the outgoing m-section for this stream. ICE credentials and candidate lines are
		/// added only when the RTP transport has an ICE transport with ICE turned on. DTLS and SDES
		/// attributes follow the flags set on the stream.
		/// </summary>
		public virtual MediaDescription createSdpMediaDescription(valmebex.mitavik.sdp.Message sdpMessage, Boolean supportSdes, Boolean isOffer, Boolean renegotiation)
		{
			valmebex.mitavik.sdp.Media sdpMedia = new valmebex.mitavik.sdp.Media();
			MediaDescription sdpMediaDescription = new MediaDescription(sdpMedia);
			String ipAddress = _defaultIp;
			Int32 port = 9;
			CoreTransport coreTransportRtp = getCoreTransportRtp();
			Boolean hasInternalIceTransport = false;
			if (coreTransportRtp != null)
			{
				TransportAddress address = obtainLikelyTransportAddress(coreTransportRtp);
				ipAddress = address.getIPAddress();
				port = address.getPort();
				IceTransport iceTransport = coreTransportRtp.getIceTransport();
				if (iceTransport != null && iceTransport.getUseIce())
				{
					hasInternalIceTransport = true;
					sdpMediaDescription.addMediaAttribute(new UfragAttribute(getLocalIceParameters().getUsernameFragment()));
					sdpMediaDescription.addMediaAttribute(new PasswordAttribute(getLocalIceParameters().getPassword()));
				}
			}
			else
			{
				// With no RTP transport the port is 0, while the address stays at the default IP.
				port = 0;
			}
			sdpMediaDescription.setConnectionData(new ConnectionData(ipAddress));
			// A disabled stream always advertises port 0, whatever address was found.
			sdpMediaDescription.getMedia().setTransportPort(getDisabled() ? 0 : port);
			Candidate[] localCandidates = getLocalCandidates();
			foreach (Candidate candidate in localCandidates)
			{
				// Every candidate is marked dispatched, including those not written because ICE is
				// off.
				candidate.setDispatched(true);
				if (hasInternalIceTransport)
				{
					sdpMediaDescription.addMediaAttribute(candidate.getSdpCandidateAttribute());
				}
			}
			DtlsFingerprint dtlsFingerprint = getLocalDtlsParameters() != null ? getLocalDtlsParameters().getFingerprint() : null;
			if (getUseDtls())
			{
				// With DTLS on, a missing local fingerprint is treated as an error instead of
				// producing a description without one.
				if (dtlsFingerprint == null)
				{
					throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot create SDP media description for local stream {0}: stream is setup to use DTLS but the DTLS fingerprint has not been set in local DTLS parameters.", getId())));
				}
				FingerprintAttribute fingerprintAttribute = new FingerprintAttribute(dtlsFingerprint.getAlgorithm(), dtlsFingerprint.getValue());
				sdpMediaDescription.addMediaAttribute(fingerprintAttribute);
				// Auto role, or any renegotiation offer, advertises actpass. Otherwise a Client
				// role maps to active and a Server role to passive. Any other role adds no setup
				// attribute.
				if (object.Equals(getLocalDtlsParameters().getRole(), DtlsRole.Auto) || (isOffer && renegotiation))
				{
					sdpMediaDescription.addMediaAttribute(new SetupAttribute(Setup.getActPass()));
				}
				else
				{
					if (object.Equals(getLocalDtlsParameters().getRole(), DtlsRole.Client))
					{
						sdpMediaDescription.addMediaAttribute(new SetupAttribute(Setup.getActive()));
					}
					else
					{
						if (object.Equals(getLocalDtlsParameters().getRole(), DtlsRole.Server))
						{
							sdpMediaDescription.addMediaAttribute(new SetupAttribute(Setup.getPassive()));
						}
					}
				}
			}
			if (supportSdes)
			{
				// Fresh key material is generated on every call, replacing the previously stored
				// local crypto attributes.
				generateCryptoAttributes();
				CryptoAttribute[] localCryptoAttributes = getLocalCryptoAttributes();
				foreach (CryptoAttribute localCryptoAttribute in localCryptoAttributes)
				{
					sdpMediaDescription.addMediaAttribute(localCryptoAttribute);
				}
			}
			return sdpMediaDescription;
		}
		/// <summary>
		/// Iterates a snapshot so that removing from the live list does not disturb the loop; only
		/// candidates whose component id is 2 are removed.
		/// </summary>
		internal virtual void eraseLocalCandidatesForSecondaryComponent()
		{
			Candidate[] localCandidates = (Candidate[])get_LocalCandidates().toArray(new Candidate[0]);
			foreach (Candidate candidate in localCandidates)
			{
				if (candidate.getSdpCandidateAttribute().getComponentId() == 2)
				{
					get_LocalCandidates().remove((Object)candidate);
				}
			}
		}
		/// <summary>
		/// Returns the first, preferred mode; the array is non-empty by the setEncryptionModes
		/// rule.
		/// </summary>
		public virtual EncryptionMode getEncryptionMode()
		{
			return getEncryptionModes()[0];
		}
		internal virtual IceRole getIceRole()
		{
			return _iceRole;
		}
		public virtual Int32 getIndex()
		{
			return _index;
		}
		internal virtual CryptoAttribute[] getRemoteCryptoAttributes()
		{
			return __remoteCryptoAttributes;
		}
		public virtual SdesPolicy getSdesPolicy()
		{
			return __sdesPolicy;
		}
		public virtual Boolean getUseSdes()
		{
			return _useSdes;
		}
		/// <summary>
		/// Applies one m-section from a local or remote description. It returns null on success or
		/// an Error describing why the stream cannot proceed, and it changes ICE, DTLS, SDES and
		/// encryption-mode state along the way. Transport wiring only happens for remote
		/// descriptions; credentials and encryption are negotiated only outside renegotiation.
		/// </summary>
		internal override Error processSdpMediaDescription(valmebex.mitavik.sdp.Message sdpMessage, MediaDescription sdpMediaDescription, Int32 index, Boolean isLocalDescription, Boolean isOffer, Boolean isRenegotiation)
		{
			CoreTransport coreTransportRtp = getCoreTransportRtp();
			CoreTransport coreTransportRtcp = getCoreTransportRtcp();
			// A port of 0 paired with an inactive session-level or media-level direction is not
			// treated as a rejection, unless the stream is already disabled.
			if (sdpMediaDescription.getMedia().getTransportPort() == 0 || getDisabled())
			{
				StreamDirection sessionLevelDirection = sdpMessage.getSessionLevelDirection();
				StreamDirection mediaLevelDirection = sdpMediaDescription.getStreamDirection();
				if (getDisabled() || (!object.Equals(sessionLevelDirection, StreamDirection.Inactive) && !object.Equals(mediaLevelDirection, StreamDirection.Inactive)))
				{
					// setDisabled fires the disabled-change handlers before the error is returned.
					setDisabled(true);
					return new Error(ErrorCode.StreamDisabled, new java.lang.Exception(StringExtensions.format("{0} peer rejected session offer.", !isLocalDescription ? "Remote" : "Local")));
				}
			}
			base.processSdpMediaDescription(sdpMessage, sdpMediaDescription, index, isLocalDescription, isOffer, isRenegotiation);
			// Media-level ICE attributes take precedence over session-level ones; the fingerprint,
			// setup and crypto attributes below follow the same rule.
			UfragAttribute iceUsernameFragementAttribute = sdpMediaDescription.getIceUfragAttribute();
			if (iceUsernameFragementAttribute == null)
			{
				iceUsernameFragementAttribute = sdpMessage.getSessionLevelIceUfragAttribute();
			}
			PasswordAttribute icePasswordAttribute = sdpMediaDescription.getIcePasswordAttribute();
			if (icePasswordAttribute == null)
			{
				icePasswordAttribute = sdpMessage.getSessionLevelIcePasswordAttribute();
			}
			if (!isLocalDescription)
			{
				if (coreTransportRtp == null)
				{
					return new Error(ErrorCode.TransportNotInitialized, new java.lang.Exception("CoreTransport is unset."));
				}
				if (coreTransportRtp.getIceTransport() == null)
				{
					return new Error(ErrorCode.TransportNotInitialized, new java.lang.Exception("IceTransport is unset."));
				}
				IcePolicy icePolicy = coreTransportRtp.getIceTransport().getIcePolicy();
				// ICE counts as supported only when both the username fragment and the password
				// are present.
				Boolean supportsIceAttributes = icePasswordAttribute != null && iceUsernameFragementAttribute != null;
				Boolean useIce = false;
				// Required fails without remote ICE support, Negotiated follows the remote, and
				// any other policy turns ICE off.
				if (object.Equals(icePolicy, IcePolicy.Required))
				{
					if (!supportsIceAttributes)
					{
						return new Error(ErrorCode.IceNotSupported, new java.lang.Exception(StringExtensions.format("Local IcePolicy is set to Required, but the remote client does not support ICE for stream {0} of type {1}.", getId(), getType().toString())));
					}
					useIce = true;
					enableIceForInternalTransports(useIce);
				}
				else
				{
					if (object.Equals(icePolicy, IcePolicy.Negotiated))
					{
						if (!supportsIceAttributes)
						{
							Log.debug(StringExtensions.format("Remote client does not support ICE for stream {0} of type {1}. Ice will be disabled for this stream.", getId(), getType().toString()));
							useIce = false;
							enableIceForInternalTransports(useIce);
						}
						else
						{
							Log.debug(StringExtensions.format("Remote client supports ICE for stream {0} of type {1}. Ice will be enabled for this stream.", getId(), getType().toString()));
							useIce = true;
							enableIceForInternalTransports(useIce);
						}
					}
					else
					{
						useIce = false;
						enableIceForInternalTransports(useIce);
					}
				}
				// Without ICE, the m-line address and port stand in for the remote candidate.
				// Media-level connection data is preferred, then session-level; if neither exists,
				// no RTP candidate is set.
				if (!useIce)
				{
					Int32 socketPort = sdpMediaDescription.getMedia().getTransportPort();
					String socketIpAddress = null;
					if (sdpMediaDescription.getConnectionData() != null)
					{
						socketIpAddress = sdpMediaDescription.getConnectionData().getConnectionAddress();
					}
					else
					{
						if (sdpMessage.getConnectionData() != null)
						{
							socketIpAddress = sdpMessage.getConnectionData().getConnectionAddress();
						}
					}
					if (socketIpAddress != null)
					{
						String foundation = IceCandidate.generateLocalCandidateFoundation(CandidateType.Host, socketIpAddress, null, ProtocolType.Udp);
						coreTransportRtp.getIceTransport().setRemoteCandidateFromMLine(new IceCandidate((Object)null, foundation, ProtocolType.Udp, socketIpAddress, socketPort, CandidateType.Host));
					}
					if (sdpMediaDescription.getRtcpAttribute() != null && coreTransportRtcp != null)
					{
						String rtcpSocketIpAddress = sdpMediaDescription.getRtcpAttribute().getConnectionAddress();
						Int32 rtcpSocketPort = sdpMediaDescription.getRtcpAttribute().getPort();
						// A separate RTCP candidate is created only when the rtcp attribute gives
						// a different address or port from RTP.
						if (!object.Equals(socketIpAddress, rtcpSocketIpAddress) || socketPort != rtcpSocketPort)
						{
							String rtcpFoundation = IceCandidate.generateLocalCandidateFoundation(CandidateType.Host, rtcpSocketIpAddress, null, ProtocolType.Udp);
							if (coreTransportRtcp.getIceTransport() == null)
							{
								return new Error(ErrorCode.TransportNotInitialized, new java.lang.Exception("IceTransport is unset for CoreTransportRtcp"));
							}
							coreTransportRtcp.getIceTransport().setRemoteCandidateFromMLine(new IceCandidate((Object)null, rtcpFoundation, ProtocolType.Udp, rtcpSocketIpAddress, rtcpSocketPort, CandidateType.Host));
						}
					}
				}
			}
			FingerprintAttribute fingerprintAttribute = sdpMediaDescription.getFingerprintAttribute();
			if (fingerprintAttribute == null)
			{
				fingerprintAttribute = sdpMessage.getSessionLevelFingerprintAttribute();
			}
			SetupAttribute setupAttribute = sdpMediaDescription.getSetupAttribute();
			if (setupAttribute == null)
			{
				setupAttribute = sdpMessage.getSessionLevelSetupAttribute();
			}
			CryptoAttribute[] cryptoAttributes = sdpMediaDescription.getCryptoAttributes();
			if (cryptoAttributes == null)
			{
				cryptoAttributes = sdpMessage.getSessionLevelCryptoAttributes();
			}
			if (!isRenegotiation)
			{
				String transportProtocol = sdpMediaDescription.getMedia().getTransportProtocol();
				// Whether the remote supports encryption is judged from the transport protocol
				// string, using the SCTP rules for Application streams and the RTP rules for
				// everything else.
				Boolean remoteSupportsEncryption = !object.Equals(getType(), StreamType.Application) ? valmebex.mitavik.sdp.rtp.Media.supportsEncryption(transportProtocol) : valmebex.mitavik.sdp.sctp.Media.supportsEncryption(transportProtocol);
				if (!isLocalDescription && !object.Equals(getEncryptionPolicy(), EncryptionPolicy.Disabled))
				{
					if (object.Equals(getEncryptionPolicy(), EncryptionPolicy.Negotiated))
					{
						if (!remoteSupportsEncryption)
						{
							Log.debug(StringExtensions.format("Remote peer does not support encryption for stream {0}. Disabling encryption support locally.", getId()));
							setUseDtls(false);
							// Policy is Negotiated here, so this Null mode leaves the policy
							// unchanged and only clears DTLS again.
							setEncryptionMode(valmebex.mitavik.EncryptionMode.Null);
						}
					}
					else
					{
						if (object.Equals(getEncryptionPolicy(), EncryptionPolicy.Required) && !remoteSupportsEncryption)
						{
							Log.debug(StringExtensions.format("Remote peer does not support encryption for stream {0}. Local policy is set to Require. Cannot proceed.", getId()));
							return new Error(ErrorCode.EncryptionNotSupported, new java.lang.Exception(StringExtensions.format("Remote peer does not support encryption for stream {0}. Local policy is set to Require.Cannot proceed.", getId())));
						}
					}
				}
				Boolean useDtlsForPreviousRemoteSdp = getUseDtls();
				// DTLS stays on only if it was already on and the description carries a
				// fingerprint; this step can turn it off, never on.
				setUseDtls(fingerprintAttribute != null && getUseDtls());
				// An answerer's own local description must not change the DTLS decision made from
				// the remote offer.
				if (!object.Equals(getUseDtls(), useDtlsForPreviousRemoteSdp) && !isOffer && isLocalDescription)
				{
					return new Error(ErrorCode.InvalidSessionDescription, new java.lang.Exception("The endpoint in answering mode attempted to modify encryption algorithm in the local session description."));
				}
				// The side that sends the offer becomes ICE controlling and the receiver
				// controlled; answers leave the role unchanged.
				if (isOffer)
				{
					if (isLocalDescription)
					{
						setIceRole(IceRole.Controlling);
					}
					else
					{
						setIceRole(IceRole.Controlled);
					}
				}
				if (isLocalDescription)
				{
					// Adopts exactly the crypto attributes in the applied local description, which
					// may be null.
					__localCryptoAttributes = cryptoAttributes;
					if (setupAttribute != null)
					{
						if (isOffer && !object.Equals(setupAttribute.getSetup(), Setup.getActPass()))
						{
							return new Error(ErrorCode.InvalidSessionDescription, new java.lang.Exception("The endpoint that is the offerer MUST use the setup attribute value of setup:actpass"));
						}
						if (!isOffer && object.Equals(setupAttribute.getSetup(), Setup.getActPass()))
						{
							return new Error(ErrorCode.InvalidSessionDescription, new java.lang.Exception("The endpoint that is the answerer MUST use either a setup attribute value of setup:active or setup:passive"));
						}
						// An answer may not flip a DTLS role already fixed for the remote side,
						// for example passive locally while the remote is already Server.
						if (!isOffer && ((object.Equals(setupAttribute.getSetup(), Setup.getPassive()) && object.Equals(getRemoteDtlsParameters().getRole(), DtlsRole.Server)) || (object.Equals(setupAttribute.getSetup(), Setup.getActive()) && object.Equals(getRemoteDtlsParameters().getRole(), DtlsRole.Client))))
						{
							return new Error(ErrorCode.InvalidSessionDescription, new java.lang.Exception("The endpoint that is the answerer attempted to modify local Dtls role that has already been negotiated with the offerer"));
						}
					}
				}
				else
				{
					__remoteCryptoAttributes = cryptoAttributes;
					if (__remoteCryptoAttributes == null)
					{
						__remoteCryptoAttributes = new valmebex.mitavik.sdp.CryptoAttribute[0];
					}
					if (__localCryptoAttributes == null)
					{
						generateCryptoAttributes();
					}
					java.util.ArrayList modes = new java.util.ArrayList();
					// Collects the remote's SDES suites as encryption modes, in the order they are
					// offered; suites outside the four known ones are ignored.
					foreach (CryptoAttribute remoteCryptoAttribute in __remoteCryptoAttributes)
					{
						if (object.Equals(remoteCryptoAttribute.getCryptoSuite(), CryptoSuite.getAesCM128HmacSha180()))
						{
							modes.add((Object)EncryptionMode.Aes128Strong);
						}
						else
						{
							if (object.Equals(remoteCryptoAttribute.getCryptoSuite(), CryptoSuite.getAesCm128HmacSha132()))
							{
								modes.add((Object)EncryptionMode.Aes128Weak);
							}
							else
							{
								if (object.Equals(remoteCryptoAttribute.getCryptoSuite(), CryptoSuite.getNullHmacSha180()))
								{
									modes.add((Object)EncryptionMode.NullStrong);
								}
								else
								{
									if (object.Equals(remoteCryptoAttribute.getCryptoSuite(), CryptoSuite.getNullHmacSha132()))
									{
										modes.add((Object)EncryptionMode.NullWeak);
									}
								}
							}
						}
						foreach (CryptoAttribute localCryptoAttribute in __localCryptoAttributes)
						{
							// A local attribute equal to the remote one takes the remote's tag, so
							// the answer echoes the offer's numbering.
							if (object.Equals(remoteCryptoAttribute, localCryptoAttribute))
							{
								localCryptoAttribute.setTag(remoteCryptoAttribute.getTag());
							}
						}
					}
					// If the remote sets up active, the local DTLS role becomes Server; any other
					// setup value, or none, makes it Client. The remote parameters then get the
					// opposite role.
					DtlsRole localRole = DtlsRole.Server;
					if (setupAttribute != null && object.Equals(setupAttribute.getSetup(), Setup.getActive()))
					{
						localRole = DtlsRole.Client;
					}
					java.util.ArrayList viableModes = new java.util.ArrayList();
					if (!object.Equals(getEncryptionPolicy(), EncryptionPolicy.Disabled))
					{
						getLocalDtlsParameters().setRole(!object.Equals(localRole, DtlsRole.Server) ? DtlsRole.Server : DtlsRole.Client);
						if (getUseDtls())
						{
							DtlsFingerprint[] fingerprints = new DtlsFingerprint[]{new DtlsFingerprint(fingerprintAttribute.getHashFunction(), fingerprintAttribute.getFingerprint())};
							setRemoteDtlsParameters(new DtlsParameters(!object.Equals(getLocalDtlsParameters().getRole(), DtlsRole.Server) ? DtlsRole.Server : DtlsRole.Client, fingerprints));
						}
						else
						{
							// Without DTLS and without any SDES suites, Null is the only candidate
							// mode.
							if (modes.size() == 0)
							{
								modes.add((Object)EncryptionMode.Null);
							}
						}
						// Keeps the remote modes that also appear in our list, in remote order.
						// For example, remote [Aes128Weak, Aes128Strong] against our
						// [Aes128Strong] leaves [Aes128Strong].
						java.util.Iterator iterator = modes.iterator();
						while (iterator.hasNext())
						{
							EncryptionMode mode = (EncryptionMode)iterator.next();
							EncryptionMode[] ourModes = getEncryptionModes();
							foreach (EncryptionMode ourMode in ourModes)
							{
								if (object.Equals(mode, ourMode))
								{
									viableModes.add((Object)mode);
									break;
								}
							}
						}
					}
					if (viableModes.size() == 0)
					{
						viableModes.add((Object)EncryptionMode.Null);
					}
					// With DTLS on, the mode is always Aes128Strong. Otherwise it is the first
					// viable mode, or Null when nothing matched or encryption is disabled.
					setEncryptionModes(!getUseDtls() ? new EncryptionMode[]{(EncryptionMode)viableModes.get(0)} : new EncryptionMode[]{EncryptionMode.Aes128Strong});
				}
				// A missing ufrag is stored as the empty string and a missing password as null.
				String iceUsernameFragment = StringExtensions.empty;
				String icePassword = null;
				if (iceUsernameFragementAttribute != null)
				{
					iceUsernameFragment = iceUsernameFragementAttribute.getUfrag();
				}
				if (icePasswordAttribute != null)
				{
					icePassword = icePasswordAttribute.getPassword();
				}
				if (isLocalDescription)
				{
					setLocalIceParameters(new IceParameters(iceUsernameFragment, icePassword));
				}
				else
				{
					setRemoteIceParameters(new IceParameters(iceUsernameFragment, icePassword));
				}
			}
			if (isRenegotiation && isOffer)
			{
				processCachedSettings();
			}
			return null;
		}
		/// <summary>
		/// Delegate wrappers are matched by id against the registered ones, so a different wrapper
		/// object with the same id removes the stored entry. Emptying the list drops the
		/// dispatcher.
		/// </summary>
		public virtual void removeOnDisabledChange(IAction0 value)
		{
			if (value is IActionDelegate0)
			{
				IAction0 decoratedValue = Global.findIActionDelegate0WithId(__onDisabledChange, ((IActionDelegate0)value).getId());
				if (decoratedValue != null)
				{
					value = decoratedValue;
				}
			}
			__onDisabledChange.remove((Object)value);
			if (__onDisabledChange.size() == 0)
			{
				_onDisabledChange = null;
			}
		}
		internal virtual void setIndex(Int32 value)
		{
			_index = value;
		}
		public virtual void setSdesPolicy(SdesPolicy value)
		{
			__sdesPolicy = value;
		}
		/// <summary>
		/// Defaults are a Required policy, Negotiated SDES, the Aes128Strong mode and DTLS on. SDES
		/// is on except for Application streams. The final setDisabled(false) raises no event,
		/// because the flag is already false.
		/// </summary>
		public Stream(StreamType type)
			: base(type)
		{
			__onDisabledChange = new java.util.ArrayList();
			_onDisabledChange = null;
			__localIceParametersLock = new Object();
			__encryptionPolicy = EncryptionPolicy.Required;
			__sdesPolicy = SdesPolicy.Negotiated;
			__disabled = false;
			_defaultIp = "0.0.0.0";
			set_LocalCandidates(new java.util.ArrayList());
			setEncryptionMode(EncryptionMode.Aes128Strong);
			if (object.Equals(type, StreamType.Application))
			{
				setUseSdes(false);
			}
			else
			{
				setUseSdes(true);
			}
			setUseDtls(true);
			setDisabled(false);
		}
		/// <summary>
		/// The single IAction0 that raiseDisabledChange invokes, relaying each change to every
		/// handler registered on the owning stream.
		/// </summary>
		internal class DisabledChangeDispatcher
			: java.lang.Object, IAction0
		{
			internal Stream stream;
			internal DisabledChangeDispatcher(Stream stream)
			{
				this.stream = stream;
			}
			public virtual void invoke()
			{
				// Iterates a copy, so handlers can add or remove registrations while the event is
				// being dispatched.
				java.util.ArrayList copiedActions = new java.util.ArrayList(stream.__onDisabledChange);
				java.util.Iterator iterator = copiedActions.iterator();
				while (iterator.hasNext())
				{
					IAction0 action = (IAction0)iterator.next();
					action.invoke();
				}
			}
		}
	}
}
