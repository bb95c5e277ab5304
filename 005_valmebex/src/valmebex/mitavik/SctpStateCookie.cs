namespace valmebex.mitavik {

///<summary>
/// Represents a state_cookie (not a chunk).
///</summary>
internal class SctpStateCookie : java.lang.Object {
/// <returns> the timestamp<long></returns>
public virtual long getTimestamp() { return _timestamp; }

/// <returns> the my_verification_tag<long></returns>
public virtual long getMyVerificationTag() { return _myVerificationTag; }

/// <returns> the peer_verification_tag<long></returns>
public virtual long getPeerVerificationTag() { return _peerVerificationTag; }

/// <returns> the peer_receiver_window_credit<int></returns>
public virtual long getPeerReceiverWindowCredit() { return _peerReceiverWindowCredit; }

/// <returns> the last_received_tsn_from_peer<int></returns>
public virtual long getLastReceivedTsnFromPeer() { return _lastReceivedTsnFromPeer; }

/// <returns> the number_of_outbound_streams<short></returns>
public virtual int getNumberOfOutboundStreams() { return _numberOfOutboundStreams; }

/// <returns> the destination_port<short></returns>
public virtual int getDestinationPort() { return _destinationPort; }

/// <returns> the partial_reliability_extension_supported<boolean></returns>
public virtual bool getPartialReliabilityExtensionSupported() { return _partialReliabilityExtensionSupported; }

/// <returns> the secret_key<fm.DataBuffer></returns>
public virtual DataBuffer getSecretKey() { return _secretKey; }

/// <param name="cookie"> the cookie.</param>
public static byte[] getBytes(SctpStateCookie cookie) {var cookieBytes = new ByteCollection();cookieBytes.addRange(Binary.toBytes64(cookie.getTimestamp(), false));cookieBytes.addRange(Binary.toBytes32(cookie.getMyVerificationTag(), false));cookieBytes.addRange(Binary.toBytes32(cookie.getPeerVerificationTag(), false));cookieBytes.addRange(Binary.toBytes32(cookie.getPeerReceiverWindowCredit(), false));cookieBytes.addRange(Binary.toBytes32(cookie.getLastReceivedTsnFromPeer(), false));cookieBytes.addRange(Binary.toBytes16(cookie.getNumberOfOutboundStreams(), false));cookieBytes.addRange(Binary.toBytes16(cookie.getDestinationPort(), false));if (cookie.getPartialReliabilityExtensionSupported()) {cookieBytes.addRange(Binary.toBytes8(1));
} else {cookieBytes.addRange(Binary.toBytes8(0));
}cookieBytes.addRange(MacContextBase.compute(MacType.HmacSha1, cookie.getSecretKey(), DataBuffer.wrap(cookieBytes.toArray())).toArray());return cookieBytes.toArray();}

/// <param name="bytes"> the bytes.</param>
/// <param name="offsetPlus"> the offset += bytes read.</param>
/// <param name="secretKey"> the secret_key.</param>
public static SctpStateCookie parseBytes(byte[] bytes, IntegerHolder offsetPlus, DataBuffer secretKey) {var timestamp = Binary.fromBytes64(bytes, 0, false);var myVTag = Binary.fromBytes32(bytes, 8, false);var peerVTag = Binary.fromBytes32(bytes, 12, false);var peerReceiverWindowCredit = Binary.fromBytes32(bytes, 16, false);var lastReceivedTsnFromPeer = Binary.fromBytes32(bytes, 20, false);var outboundStreams = Binary.fromBytes16(bytes, 24, false);var destinationPort = Binary.fromBytes16(bytes, 26, false);var partialReliabilitySupportedInt = Binary.fromBytes8(bytes, 28);var partialReliabilitySupported = 0;if (partialReliabilitySupportedInt != 0) {partialReliabilitySupported = 1;
}var bytesToDigest = new byte[29];BitAssistant.copy(bytes, 0, bytesToDigest, 0, bytesToDigest.Length);var hash = MacContextBase.compute(MacType.HmacSha1, secretKey, DataBuffer.wrap(bytesToDigest)).toArray();var hashLen = hash.Length;bytesToDigest = new byte[hashLen];BitAssistant.copy(bytes, 29, bytesToDigest, 0, bytesToDigest.Length);if (BitAssistant.sequencesAreEqualConstantTime(bytesToDigest, hash)) {offsetPlus.setValue(29 + hashLen);return new SctpStateCookie(myVTag, peerVTag, peerReceiverWindowCredit, lastReceivedTsnFromPeer, outboundStreams, timestamp, secretKey, destinationPort, partialReliabilitySupported != 0);} else {offsetPlus.setValue(0);return null;
}}

/// <param name="myVTag"> the my_vtag</param>
/// <param name="peerVTag"> the peer_vtag</param>
/// <param name="peerReceiverWindowCredit"> the peer_receiver_window_credit</param>
/// <param name="lastReceivedTsnFromPeer"> the last_received_tsn_from_peer</param>
/// <param name="outboundStreams"> the outbound_streams</param>
/// <param name="timestamp"> the timestamp</param>
/// <param name="secretKey"> the secret_key</param>
/// <param name="destinationPort"> the destination_port</param>
/// <param name="partialReliabilitySupported"> the partial_reliability_supported</param>
public SctpStateCookie(long myVTag, long peerVTag, long peerReceiverWindowCredit, long lastReceivedTsnFromPeer, int outboundStreams, long timestamp, DataBuffer secretKey, int destinationPort, bool partialReliabilitySupported) {
// The argument order differs from the byte layout. timestamp is the sixth argument but the first
// field on the wire.
setMyVerificationTag(myVTag);setPeerVerificationTag(peerVTag);setPeerReceiverWindowCredit(peerReceiverWindowCredit);setLastReceivedTsnFromPeer(lastReceivedTsnFromPeer);setNumberOfOutboundStreams(outboundStreams);setTimestamp(timestamp);setSecretKey(secretKey);setDestinationPort(destinationPort);setPartialReliabilityExtensionSupported(partialReliabilitySupported);
}


/// <param name="value"> the my_verification_tag to set.</param>
public virtual void setMyVerificationTag(long value) {
_myVerificationTag = value;
}


/// <param name="value"> the peer_verification_tag to set.</param>
public virtual void setPeerVerificationTag(long value) {
_peerVerificationTag = value;
}


/// <param name="value"> the peer_receiver_window_credit to set.</param>
public virtual void setPeerReceiverWindowCredit(long value) {
_peerReceiverWindowCredit = value;
}


/// <param name="value"> the last_received_tsn_from_peer to set.</param>
public virtual void setLastReceivedTsnFromPeer(long value) {
_lastReceivedTsnFromPeer = value;
}


/// <param name="value"> the number_of_outbound_streams to set.</param>
public virtual void setNumberOfOutboundStreams(int value) {
_numberOfOutboundStreams = value;
}


/// <param name="value"> the timestamp to set.</param>
public virtual void setTimestamp(long value) {
_timestamp = value;
}


/// <param name="value"> the secret_key to set.</param>
public virtual void setSecretKey(DataBuffer value) {
_secretKey = value;
}


/// <param name="value"> the destination_port to set.</param>
public virtual void setDestinationPort(int value) {
_destinationPort = value;
}


/// <param name="value"> the partial_reliability_extension_supported to set.</param>
public virtual void setPartialReliabilityExtensionSupported(bool value) {
_partialReliabilityExtensionSupported = value;
}


/// <param name="value"> the value.</param>
/// <param name="startIndex"> the start_index.</param>
/// <param name="offsetPlus"> the offset += bytes read.</param>
/// <param name="secretKey"> the secret_key.</param>
public static SctpStateCookie parseBytes(byte[] value, int startIndex, IntegerHolder offsetPlus, DataBuffer secretKey) {
var cookieBytes = new byte[value.Length - startIndex];BitAssistant.copy(value, startIndex, cookieBytes, 0, cookieBytes.Length);return parseBytes(cookieBytes, offsetPlus, secretKey);
}


/// <returns> The serialized bytes of the chunk.</returns>
public virtual byte[] getBytes() {return getBytes(this);}

/// <summary>
/// Layout (big-endian): bytes 0-7 timestamp, 8-11 my tag, 12-15 peer tag, 16-19 window credit,
/// 20-23 last TSN, 24-25 outbound streams, 26-27 destination port, 28 partial reliability flag,
/// then an HMAC-SHA1 over bytes 0-28. With SHA-1's 20-byte output the total is 29 + 20 = 49 bytes.
/// Bytes past the MAC are ignored by parseBytes.
/// </summary>
private long _timestamp;
private long _myVerificationTag;
private long _peerVerificationTag;
private long _peerReceiverWindowCredit;
private long _lastReceivedTsnFromPeer;
/// <summary>
/// Written and read as a 16-bit field.
/// </summary>
private int _numberOfOutboundStreams;
/// <summary>
/// Written and read as a 16-bit field.
/// </summary>
private int _destinationPort;
/// <summary>
/// Serialized as one byte, 1 or 0. On parse, any nonzero byte reads as true.
/// </summary>
private bool _partialReliabilityExtensionSupported;
/// <summary>
/// The key is never serialized. parseBytes must be given the same key that getBytes used, or the
/// MAC comparison fails. On a failed comparison parseBytes returns null and sets the offset to 0.
/// The comparison runs in constant time. The timestamp is not checked against the current time
/// here.
/// </summary>
private DataBuffer _secretKey;}
}
