/*
 * Keeps the per-association state of an SCTP endpoint: verification tags, TSN counters, window
 * credits, congestion and retransmission timing, stream collections, negotiated extension
 * parameters and the secret handed to state cookies. Three constructors cover three starting
 * points. One builds a fresh block with tag 0, state ClosedNeverOpened and a random secret. One
 * takes explicit handshake values. One rebuilds a block from a received state cookie. getNewCookie
 * packs the handshake values into an SctpStateCookie, and importTcbParameters copies the same
 * values from another block and then clears per-connection timing through resetAssociationState.
 * Nearly every other member is a plain get/set pair with no checks, so callers must keep values
 * such as TSNs and tags inside their ranges.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.runtime;
using valmebex.mitavik;
using java.lang;
using java.io;
using java.util;
using java.net;
using javax.net;
using javax.net.ssl;
namespace valmebex.mitavik
{
	/// <summary>
	/// Instances are mutable and no member takes a lock, so a block shared between threads needs
	/// outside synchronisation.
	/// </summary>
	internal class SctpTransmissionControlBlock : java.lang.Object
	{
		[IKVM.Attributes.LineNumberTableAttribute(205)]
		public virtual valmebex.mitavik.DataBuffer getSecretKeyForCookie()
		{
			// Null on blocks built from a cookie, because that constructor passes null as the key;
			// getNewCookie checks for this before using it.
			return _secretKeyForCookie;
		}

		[IKVM.Attributes.LineNumberTableAttribute(137)]
		public virtual long getMyVerificationTag()
		{
			// Held as a long so the full unsigned 32-bit range, up to _maxInitiateTag, fits
			// without turning negative.
			return _myVerificationTag;
		}

		[IKVM.Attributes.LineNumberTableAttribute(181)]
		public virtual long getPeerVerificationTag()
		{
			return _peerVerificationTag;
		}

		[IKVM.Attributes.LineNumberTableAttribute(177)]
		public virtual long getPeerReceiverWindowCredit()
		{
			return _peerReceiverWindowCredit;
		}

		[IKVM.Attributes.LineNumberTableAttribute(117)]
		public virtual long getGreatestReceivedTsn()
		{
			// Seeded from lastReceivedTsnFromPeer in the handshake constructor;
			// importTcbParameters copies it into both this field and the cumulative TSN.
			return _greatestReceivedTsn;
		}

		[IKVM.Attributes.LineNumberTableAttribute(157)]
		internal virtual valmebex.mitavik.SctpStreamCollection getOutboundStreams()
		{
			// getNewCookie reads its count, so a block needs a collection before a cookie is
			// requested; the three-argument and six-argument constructors both create one.
			return _outboundStreams;
		}

		[IKVM.Attributes.LineNumberTableAttribute(89)]
		internal virtual int getDestinationPort()
		{
			// Every constructor starts this at 5000; the cookie constructor then overwrites it
			// with the port the cookie carried.
			return _destinationPort;
		}

		[IKVM.Attributes.LineNumberTableAttribute(173)]
		public virtual valmebex.mitavik.SctpPartialReliabilitySupportParameters getPartialReliabilitySupport()
		{
			// May be null; getNewCookie treats null as partial reliability not being used in this
			// association.
			return _partialReliabilitySupport;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 53, 130, 104 })]
		public virtual void setMyVerificationTag(long value)
		{
			_myVerificationTag = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 44, 130, 104 })]
		public virtual void setPeerVerificationTag(long value)
		{
			_peerVerificationTag = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 45, 130, 104 })]
		public virtual void setPeerReceiverWindowCredit(long value)
		{
			_peerReceiverWindowCredit = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(149)]
		public virtual long getNextTsnToSend()
		{
			return _nextTsnToSend;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 52, 130, 104 })]
		public virtual void setNextTsnToSend(long value)
		{
			_nextTsnToSend = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 58, 130, 104 })]
		public virtual void setGreatestReceivedTsn(long value)
		{
			_greatestReceivedTsn = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 59, 130, 104 })]
		public virtual void setGreatestCumulativeTsnReceived(long value)
		{
			// Written only by importTcbParameters among the shown methods, and there it receives
			// the greatest received TSN rather than a separate cumulative value.
			_greatestCumulativeTsnReceived = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 50, 130, 104 })]
		internal virtual void setOutboundStreams(valmebex.mitavik.SctpStreamCollection value)
		{
			_outboundStreams = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 65, 130, 104 })]
		internal virtual void setDestinationPort(int value)
		{
			_destinationPort = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 46, 130, 104 })]
		public virtual void setPartialReliabilitySupport(valmebex.mitavik.SctpPartialReliabilitySupportParameters value)
		{
			_partialReliabilitySupport = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 82, 130, 104, 104, 109, 109, 104, 104, 109, 106 })]
		public virtual void resetAssociationState()
		{
			// Clears per-connection timing and flags but leaves tags, TSNs, streams, ports and the
			// secret alone, so it can follow importTcbParameters and the three-argument
			// constructor without losing handshake data.
			setRemoteLikelyInConnectedState(false);
			// The counter is set to 4 here and to 0 a few steps later; the later write wins, so it
			// is 0 when this method returns.
			setSackCounter(4);
			// Both deadlines go back to the ScheduledItem unset value, so nothing from the
			// previous connection carries over.
			setEarliestAllowedSackSendTime(valmebex.mitavik.ScheduledItem.getUnset());
			setEarliestAllowedRetransmissionTime(valmebex.mitavik.ScheduledItem.getUnset());
			setExtraPacketInFlight(false);
			setSackCounter(0);
			// The timeout restarts at 1000, the same value as _rtoInitial and _rtoMin.
			setRetransmissionTimeout(1000L);
			setCookieAckSent(false);
			return;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 43, 129, 67, 104 })]
		public virtual void setRemoteLikelyInConnectedState(bool value)
		{
			// The round trip through an int leaves the value unchanged: true stays true and false
			// stays false.
			int a = value ? 1 : 0;
			_remoteLikelyInConnectedState = a != 0;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 39, 130, 104 })]
		public virtual void setSackCounter(int value)
		{
			_sackCounter = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 62, 130, 104 })]
		public virtual void setEarliestAllowedSackSendTime(long value)
		{
			_earliestAllowedSackSendTime = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 63, 130, 104 })]
		public virtual void setEarliestAllowedRetransmissionTime(long value)
		{
			_earliestAllowedRetransmissionTime = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 61, 129, 67, 104 })]
		public virtual void setExtraPacketInFlight(bool value)
		{
			int a = value ? 1 : 0;
			_extraPacketInFlight = a != 0;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 42, 130, 104 })]
		public virtual void setRetransmissionTimeout(long value)
		{
			_retransmissionTimeout = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 66, 129, 67, 104 })]
		public virtual void setCookieAckSent(bool value)
		{
			int a = value ? 1 : 0;
			_cookieAckSent = a != 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 78, 130, 233, 159, 22, 236, 160, 235, 109, 109, 104, 104, 104, 104, 105, 110, 105, 104, 108, 108, 106 })]
		public SctpTransmissionControlBlock(long myVerificationTag, long peerVerificationTag, long peerReceiverWindowCredit, long lastReceivedTsnFromPeer, int numOutboundStreams, valmebex.mitavik.DataBuffer secretKey)
		{
			// The send timestamp is taken at construction, directly rather than through its
			// setter.
			_lastSentTime = new java.util.Date();
			
			setEarliestAllowedSackSendTime(valmebex.mitavik.ScheduledItem.getUnset());
			
			setEarliestAllowedRetransmissionTime(valmebex.mitavik.ScheduledItem.getUnset());
			
			setMyVerificationTag(myVerificationTag);
			
			setPeerVerificationTag(peerVerificationTag);
			
			setPeerReceiverWindowCredit(peerReceiverWindowCredit);
			
			// The first TSN to send is seeded with this side's own verification tag. For example,
			// a tag of 305419896 makes 305419896 the first TSN sent.
			setNextTsnToSend(myVerificationTag);
			
			setGreatestReceivedTsn(lastReceivedTsnFromPeer);
			
			// Only the outbound collection is created here, so getInboundStreams stays null unless
			// setInboundStreams is called later.
			setOutboundStreams(new valmebex.mitavik.SctpStreamCollection(numOutboundStreams));
			
			// secretKey may be null, and the cookie constructor passes null; getNewCookie then
			// logs an error and returns null instead of a cookie.
			setSecretKeyForCookie(secretKey);
			
			setRemoteLikelyInConnectedState(false);
			
			// Both ports use a literal 5000, which matches _defaultDestinationPort and
			// _defaultSourcePort. Neither resetAssociationState nor setState is called here, so
			// the retransmission timeout stays 0 and the state is not assigned.
			setDestinationPort(5000);
			
			setSourcePort(5000);
			
			setCookieAckSent(false);
			return;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 38, 130, 104 })]
		private void setSecretKeyForCookie(valmebex.mitavik.DataBuffer value)
		{
			// Only this class's constructors call it, so code outside the class cannot replace the
			// key.
			_secretKeyForCookie = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 35, 130, 104 })]
		internal virtual void setSourcePort(int value)
		{
			_sourcePort = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 33, 130, 104 })]
		public virtual void setState(valmebex.mitavik.SctpTcbState value)
		{
			_state = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 57, 130, 104 })]
		internal virtual void setInboundStreams(valmebex.mitavik.SctpStreamCollection value)
		{
			_inboundStreams = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 70, 130, 104 })]
		public virtual void setAdvertisedReceiverWindowCredit(long value)
		{
			_advertisedReceiverWindowCredit = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(69)]
		public virtual long getAdvertisedReceiverWindowCredit()
		{
			// Only the three-argument constructor assigns this, from its a_rwnd argument, among
			// the shown methods.
			return _advertisedReceiverWindowCredit;
		}

		[IKVM.Attributes.LineNumberTableAttribute(73)]
		public virtual int getAssociationPmtu()
		{
			return _associationPmtu;
		}

		[IKVM.Attributes.LineNumberTableAttribute(77)]
		public virtual valmebex.mitavik.SctpAuthenticatedChunksParameters getAuthenticatedChunksSupport()
		{
			return _authenticatedChunksSupport;
		}

		[IKVM.Attributes.LineNumberTableAttribute(81)]
		public virtual long getCongestionWindow()
		{
			return _congestionWindow;
		}

		[IKVM.Attributes.LineNumberTableAttribute(85)]
		public virtual bool getCookieAckSent()
		{
			return _cookieAckSent;
		}

		[IKVM.Attributes.LineNumberTableAttribute(93)]
		public virtual valmebex.mitavik.SctpDynamicAddressReconfigurationSupportParameters getDynamicAddressReconfigurationSupport()
		{
			return _dynamicAddressReconfigurationSupport;
		}

		[IKVM.Attributes.LineNumberTableAttribute(97)]
		public virtual long getEarliestAllowedRetransmissionTime()
		{
			return _earliestAllowedRetransmissionTime;
		}

		[IKVM.Attributes.LineNumberTableAttribute(101)]
		public virtual long getEarliestAllowedSackSendTime()
		{
			return _earliestAllowedSackSendTime;
		}

		[IKVM.Attributes.LineNumberTableAttribute(105)]
		public virtual bool getExtraPacketInFlight()
		{
			return _extraPacketInFlight;
		}

		[IKVM.Attributes.LineNumberTableAttribute(109)]
		public virtual valmebex.mitavik.SctpSackChunk getFreshestReceivedSack()
		{
			return _freshestReceivedSack;
		}

		[IKVM.Attributes.LineNumberTableAttribute(113)]
		public virtual long getGreatestCumulativeTsnReceived()
		{
			return _greatestCumulativeTsnReceived;
		}

		[IKVM.Attributes.LineNumberTableAttribute(121)]
		internal virtual valmebex.mitavik.SctpStreamCollection getInboundStreams()
		{
			return _inboundStreams;
		}

		[IKVM.Attributes.LineNumberTableAttribute(125)]
		public virtual java.util.Date getLastSentTime()
		{
			// Returns the stored Date object itself, and java.util.Date is mutable, so a caller
			// that changes it also changes this block's timestamp.
			return _lastSentTime;
		}

		[IKVM.Attributes.LineNumberTableAttribute(129)]
		public virtual long getMaximumStaticCongestionWindow()
		{
			return _maximumStaticCongestionWindow;
		}

		[IKVM.Attributes.LineNumberTableAttribute(133)]
		public virtual valmebex.mitavik.SctpForwardTsnChunk getMostRecentOutgoingForwardTsnChunk()
		{
			return _mostRecentOutgoingForwardTsnChunk;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 107, 98, 105, 159, 55, 107 })]
		public virtual valmebex.mitavik.SctpStateCookie getNewCookie()
		{
			// Snapshots the handshake values into a new cookie stamped with Scheduler's current
			// time. The stream count comes from the outbound collection, and the last argument is
			// true only when partial reliability parameters exist and report use in this
			// association.
			if (getSecretKeyForCookie() != null)
			{
				return new valmebex.mitavik.SctpStateCookie(getMyVerificationTag(), getPeerVerificationTag(), getPeerReceiverWindowCredit(), getGreatestReceivedTsn(), getOutboundStreams().getCount(), valmebex.mitavik.Scheduler.getCurrentTime(), getSecretKeyForCookie(), getDestinationPort(), (getPartialReliabilitySupport() != null && getPartialReliabilitySupport().getPartialReliabilityUsedInThisAssociation()));
			}
			// This path is reached on blocks built from a cookie, since their key is null; the
			// caller receives null and must handle it.
			valmebex.mitavik.Log.error("SCTP: Missing secret key to sign outgoing cookie.");
			return null;
		}

		[IKVM.Attributes.LineNumberTableAttribute(153)]
		public virtual int getNumberOfDuplicateForwardTsnRequests()
		{
			return _numberOfDuplicateForwardTsnRequests;
		}

		[IKVM.Attributes.LineNumberTableAttribute(161)]
		public virtual int getOverallErrorCount()
		{
			return _overallErrorCount;
		}

		[IKVM.Attributes.LineNumberTableAttribute(165)]
		public virtual int getOverallErrorThreshold()
		{
			return _overallErrorThreshold;
		}

		[IKVM.Attributes.LineNumberTableAttribute(169)]
		public virtual long getPartialBytesAcked()
		{
			return _partialBytesAcked;
		}

		[IKVM.Attributes.LineNumberTableAttribute(185)]
		public virtual bool getRemoteLikelyInConnectedState()
		{
			return _remoteLikelyInConnectedState;
		}

		[IKVM.Attributes.LineNumberTableAttribute(189)]
		public virtual long getRetransmissionTimeout()
		{
			return _retransmissionTimeout;
		}

		[IKVM.Attributes.LineNumberTableAttribute(193)]
		public virtual long getRoundTripTimeVariation()
		{
			return _roundTripTimeVariation;
		}

		[IKVM.Attributes.LineNumberTableAttribute(197)]
		public virtual int getRtoPending()
		{
			return _rtoPending;
		}

		[IKVM.Attributes.LineNumberTableAttribute(201)]
		public virtual int getSackCounter()
		{
			return _sackCounter;
		}

		[IKVM.Attributes.LineNumberTableAttribute(209)]
		public virtual valmebex.mitavik.ScheduledItem getSendForwardTsnScheduledItem()
		{
			return _sendForwardTsnScheduledItem;
		}

		[IKVM.Attributes.LineNumberTableAttribute(213)]
		public virtual long getSmoothedRoundTripTime()
		{
			return _smoothedRoundTripTime;
		}

		[IKVM.Attributes.LineNumberTableAttribute(217)]
		internal virtual int getSourcePort()
		{
			return _sourcePort;
		}

		[IKVM.Attributes.LineNumberTableAttribute(221)]
		public virtual long getSSThresh()
		{
			return _ssThresh;
		}

		[IKVM.Attributes.LineNumberTableAttribute(225)]
		public virtual valmebex.mitavik.SctpTcbState getState()
		{
			return _state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 85, 98, 109, 109, 109, 109, 109, 109, 109, 109, 109, 105 })]
		public virtual void importTcbParameters(valmebex.mitavik.SctpTransmissionControlBlock tcb)
		{
			// Copies the handshake values from tcb and then resets timing. The outbound stream
			// collection and the partial reliability object are shared by reference, not cloned.
			// The secret key, source port, state, inbound streams and window values of this block
			// are left as they are.
			setMyVerificationTag(tcb.getMyVerificationTag());
			setPeerVerificationTag(tcb.getPeerVerificationTag());
			setPeerReceiverWindowCredit(tcb.getPeerReceiverWindowCredit());
			setNextTsnToSend(tcb.getNextTsnToSend());
			setGreatestReceivedTsn(tcb.getGreatestReceivedTsn());
			// The cumulative TSN is taken from tcb's greatest received TSN. For example, a tcb
			// with greatest 500 and cumulative 480 leaves 500 in both fields here.
			setGreatestCumulativeTsnReceived(tcb.getGreatestReceivedTsn());
			setOutboundStreams(tcb.getOutboundStreams());
			setDestinationPort(tcb.getDestinationPort());
			setPartialReliabilitySupport(tcb.getPartialReliabilitySupport());
			// Runs last, so the copied values are in place before timing, flags and the SACK
			// counter are cleared.
			resetAssociationState();
			return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 79, 98, 127, 9, 111 })]
		public SctpTransmissionControlBlock(valmebex.mitavik.SctpStateCookie cookie) : 
			this(cookie.getMyVerificationTag(), cookie.getPeerVerificationTag(), cookie.getPeerReceiverWindowCredit(), cookie.getLastReceivedTsnFromPeer(), cookie.getNumberOfOutboundStreams(), null)
		{
			// The chained constructor receives a null secret key, so this block cannot produce
			// cookies of its own. That constructor also sets port 5000, which is replaced here by
			// the cookie's port.
			setDestinationPort(cookie.getDestinationPort());
			return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 74, 162, 233, 159, 5, 236, 160, 252, 105, 104, 108, 109, 109, 104, 115, 108, 108, 118, 105 })]
		public SctpTransmissionControlBlock(int oc, int ic, long a_rwnd)
		{
			// Builds a block with no peer yet: tag 0, state ClosedNeverOpened, oc outbound and ic
			// inbound streams, and an advertised window of a_rwnd.
			_lastSentTime = new java.util.Date();
			
			setMyVerificationTag(0L);
			
			setCookieAckSent(false);
			
			setState(valmebex.mitavik.SctpTcbState.ClosedNeverOpened);
			
			setOutboundStreams(new valmebex.mitavik.SctpStreamCollection(oc));
			
			setInboundStreams(new valmebex.mitavik.SctpStreamCollection(ic));
			
			setAdvertisedReceiverWindowCredit(a_rwnd);
			
			// Takes a buffer from the shared pool with the argument 10. The random fill further
			// down reads the key back through the getter, so it has to come after this setter.
			setSecretKeyForCookie(valmebex.mitavik.DataBufferPool.getInstance().take(10));
			
			setSourcePort(5000);
			
			setDestinationPort(5000);
			
			// Fills the pooled buffer's data array in place with random bytes, giving each such
			// block its own cookie secret.
			new valmebex.mitavik.Randomizer().nextBytes(getSecretKeyForCookie().getData());
			
			// Sets the retransmission timeout to 1000 and clears the flags, which the six-argument
			// constructor does not do.
			resetAssociationState();
			return;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 69, 130, 104 })]
		public virtual void setAssociationPmtu(int value)
		{
			_associationPmtu = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 68, 130, 104 })]
		public virtual void setAuthenticatedChunksSupport(valmebex.mitavik.SctpAuthenticatedChunksParameters value)
		{
			_authenticatedChunksSupport = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 67, 130, 104 })]
		public virtual void setCongestionWindow(long value)
		{
			_congestionWindow = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 64, 130, 104 })]
		public virtual void setDynamicAddressReconfigurationSupport(valmebex.mitavik.SctpDynamicAddressReconfigurationSupportParameters value)
		{
			_dynamicAddressReconfigurationSupport = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 60, 130, 104 })]
		public virtual void setFreshestReceivedSack(valmebex.mitavik.SctpSackChunk value)
		{
			_freshestReceivedSack = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 56, 130, 104 })]
		public virtual void setLastSentTime(java.util.Date value)
		{
			_lastSentTime = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 55, 130, 104 })]
		public virtual void setMaximumStaticCongestionWindow(long value)
		{
			_maximumStaticCongestionWindow = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 54, 130, 104 })]
		public virtual void setMostRecentOutgoingForwardTsnChunk(valmebex.mitavik.SctpForwardTsnChunk value)
		{
			_mostRecentOutgoingForwardTsnChunk = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 51, 130, 104 })]
		public virtual void setNumberOfDuplicateForwardTsnRequests(int value)
		{
			_numberOfDuplicateForwardTsnRequests = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 49, 130, 104 })]
		public virtual void setOverallErrorCount(int value)
		{
			_overallErrorCount = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 48, 130, 104 })]
		public virtual void setOverallErrorThreshold(int value)
		{
			_overallErrorThreshold = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 47, 130, 104 })]
		public virtual void setPartialBytesAcked(long value)
		{
			_partialBytesAcked = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 41, 130, 104 })]
		public virtual void setRoundTripTimeVariation(long value)
		{
			_roundTripTimeVariation = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 40, 130, 104 })]
		public virtual void setRtoPending(int value)
		{
			_rtoPending = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 37, 130, 104 })]
		public virtual void setSendForwardTsnScheduledItem(valmebex.mitavik.ScheduledItem value)
		{
			_sendForwardTsnScheduledItem = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 36, 130, 104 })]
		public virtual void setSmoothedRoundTripTime(long value)
		{
			_smoothedRoundTripTime = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 34, 130, 104 })]
		public virtual void setSSThresh(long value)
		{
			_ssThresh = value;
		}

		#region Static Fields

		internal static int _ackNewDataPacketCountThreshold;
		
		internal static float _cwndsackTriggerLimit;
		
		public static int _defaultDestinationPort;
		
		public static int _defaultSourcePort;
		
		public static float _immediateAckThreshold;
		
		public static int _initRetrasmitLifetime;
		
		public static int _maxAckDelay;
		
		public static int _maxDataChunkSize;
		
		public static int _maxDataPacketPayloadSize;
		
		public static int _maxFTSNDelay;
		
		public static long _maxInitiateTag;
		
		internal static long _maxNumberStreamFormats;
		
		public static int _maxSsn;
		
		public static long _maxSuggestedCookieLifespanIncrement;
		
		public static long _maxTsn;
		
		public static int _numberOfDuplicateTsnsToSkip;
		
		public static int _numberOfPacketsProcessorYieldThreshold;
		
		public static float _rtoAlpha;
		
		public static float _rtoBeta;
		
		public static int _rtoInitial;
		
		public static int _rtoMax;
		
		public static int _rtoMin;
		
		public static int _t1InitRetransmissionInterval;
		
		public static int _timeToYield;
		
		public static int _validCookieLife;
		
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 141, 66, 231, 70, 107, 107, 235, 73, 139, 139, 107, 107, 107, 139, 108, 108, 107, 108, 236, 69, 103, 231, 75, 107, 107, 107, 107, 235, 73, 107, 103 })]
		static SctpTransmissionControlBlock()
		{
			// Protocol limits and defaults shared by all blocks; none of them is read by the
			// instance code shown here.
			_ackNewDataPacketCountThreshold = 4;
			
			_cwndsackTriggerLimit = 0.9f;
			
			// The two default ports equal the literal 5000 that each constructor writes.
			_defaultDestinationPort = 5000;
			
			_defaultSourcePort = 5000;
			
			_immediateAckThreshold = 0.4f;
			
			_initRetrasmitLifetime = 10000;
			
			_maxAckDelay = 500;
			
			_maxDataChunkSize = 950;
			
			_maxDataPacketPayloadSize = 1050;
			
			_maxFTSNDelay = 500;
			
			// This limit and the three other long limits below hold 4294967295, or 2^32 − 1, the
			// largest unsigned 32-bit value; they need a long because an int stops at 2^31 − 1.
			_maxInitiateTag = 4294967295L;
			
			_maxNumberStreamFormats = 4294967295L;
			
			// 65535 is 2^16 − 1, the largest unsigned 16-bit value.
			_maxSsn = 65535;
			
			_maxSuggestedCookieLifespanIncrement = 4294967295L;
			
			_maxTsn = 4294967295L;
			
			_numberOfDuplicateTsnsToSkip = 1;
			
			_numberOfPacketsProcessorYieldThreshold = 0;
			
			// The values 1/8 and 1/4 are the weights SCTP's retransmission-timeout smoothing
			// applies to the round-trip time and to its variation.
			_rtoAlpha = 0.125f;
			
			_rtoBeta = 0.25f;
			
			// _rtoInitial and _rtoMin both hold 1000, the value resetAssociationState writes as a
			// literal.
			_rtoInitial = 1000;
			
			_rtoMax = 60000;
			
			_rtoMin = 1000;
			
			_t1InitRetransmissionInterval = 200;
			
			_timeToYield = 1;
			
			_validCookieLife = 12000;
		}
		
		#endregion
		
		#region Fields
		
		private long _advertisedReceiverWindowCredit;
		
		private int _associationPmtu;
		
		private valmebex.mitavik.SctpAuthenticatedChunksParameters _authenticatedChunksSupport;
		
		private long _congestionWindow;
		
		private bool _cookieAckSent;
		
		private int _destinationPort;
		
		private valmebex.mitavik.SctpDynamicAddressReconfigurationSupportParameters _dynamicAddressReconfigurationSupport;
		
		private long _earliestAllowedRetransmissionTime;
		
		private long _earliestAllowedSackSendTime;
		
		private bool _extraPacketInFlight;
		
		private valmebex.mitavik.SctpSackChunk _freshestReceivedSack;
		
		/// <summary>
		/// Kept apart from _greatestReceivedTsn, but importTcbParameters fills both from the same
		/// source value.
		/// </summary>
		private long _greatestCumulativeTsnReceived;
		
		private long _greatestReceivedTsn;
		
		private valmebex.mitavik.SctpStreamCollection _inboundStreams;
		
		/// <summary>
		/// Assigned in the three-argument and six-argument constructors; the cookie constructor
		/// gets it through its chained call.
		/// </summary>
		private java.util.Date _lastSentTime;
		
		private long _maximumStaticCongestionWindow;
		
		private valmebex.mitavik.SctpForwardTsnChunk _mostRecentOutgoingForwardTsnChunk;
		
		private long _myVerificationTag;
		
		private long _nextTsnToSend;
		
		private int _numberOfDuplicateForwardTsnRequests;
		
		private valmebex.mitavik.SctpStreamCollection _outboundStreams;
		
		private int _overallErrorCount;
		
		private int _overallErrorThreshold;
		
		private long _partialBytesAcked;
		
		private valmebex.mitavik.SctpPartialReliabilitySupportParameters _partialReliabilitySupport;
		
		private long _peerReceiverWindowCredit;
		
		private long _peerVerificationTag;
		
		private bool _remoteLikelyInConnectedState;
		
		/// <summary>
		/// Stays 0 after the six-argument or cookie constructor until resetAssociationState or
		/// setRetransmissionTimeout runs.
		/// </summary>
		private long _retransmissionTimeout;
		
		private long _roundTripTimeVariation;
		
		private int _rtoPending;
		
		/// <summary>
		/// Reset to 0 by resetAssociationState, after it was briefly set to 4 in the same call.
		/// </summary>
		private int _sackCounter;
		
		/// <summary>
		/// Either a pooled buffer filled with random bytes, a key passed by the caller, or null for
		/// blocks built from a cookie.
		/// </summary>
		private valmebex.mitavik.DataBuffer _secretKeyForCookie;
		
		private valmebex.mitavik.ScheduledItem _sendForwardTsnScheduledItem;
		
		private long _smoothedRoundTripTime;
		
		private int _sourcePort;
		
		private long _ssThresh;
		
		/// <summary>
		/// Only the three-argument constructor and setState assign it; the other constructors leave
		/// it at its default.
		/// </summary>
		private valmebex.mitavik.SctpTcbState _state;
		
		#endregion
	}
}
