namespace valmebex.mitavik {

///<summary>
/// Represents a shutdown chunk.
///</summary>
internal class SctpShutdownChunk : SctpControlChunk {
/// <returns> the cumulative_tsn_ack<int></returns>
public virtual long getCumulativeTsnAck() { return _cumulativeTsnAck; }

/// <param name="bytes"> the bytes.</param>
/// <param name="offsetPlus"> the offset += bytes read.</param>
public static SctpShutdownChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus) {try {offsetPlus.setValue(8);return new SctpShutdownChunk(Binary.fromBytes32(bytes, 4, false));
} catch (System.Exception) {offsetPlus.setValue(0);
} return null;}

/// <param name="chunk"> the chunk.</param>
public static byte[] getBytes(SctpShutdownChunk chunk) {var bytes = new ByteCollection();bytes.add((byte)(sbyte)chunk.getType());bytes.add((byte)0);bytes.addRange(Binary.toBytes16(8, false));bytes.addRange(Binary.toBytes32(chunk.getCumulativeTsnAck(), false));return bytes.toArray();}

/// <param name="cumulativeTSNAck"> the cumulative_tsn_ack</param>
public SctpShutdownChunk(long cumulativeTSNAck) {
// The wire form is always 8 bytes: the type, a zero flags byte, the 16-bit big-endian length 8,
// and the 32-bit big-endian cumulative TSN ack. parseBytes reads the ack from offset 4 and reports
// 8 bytes consumed, or 0 with null on any exception.
base.setType((sbyte)SctpChunkType.getShutdown());setCumulativeTsnAck(cumulativeTSNAck);base.setCanBundleWithDataAndSackChunks(false);base.setUnrecognized(false);
}


/// <param name="value"> the cumulative_tsn_ack to set.</param>
public virtual void setCumulativeTsnAck(long value) {
_cumulativeTsnAck = value;
}


/// <returns> The serialized bytes of the chunk.</returns>
public override byte[] getBytes() {return getBytes(this);}

/// <summary>
/// Held as long, but getBytes writes it as a 32-bit field.
/// </summary>
private long _cumulativeTsnAck;}
}
