namespace valmebex.mitavik {

///<summary>
/// Represents a shutdown complete chunk.
///</summary>
internal class SctpShutdownCompleteChunk : SctpControlChunk {
/// <returns> the verification_tag_reflected<boolean></returns>
public virtual bool getVerificationTagReflected() { return _verificationTagReflected; }

/// <param name="bytes"> the bytes.</param>
/// <param name="offsetPlus"> the offset += bytes read.</param>
public static SctpShutdownCompleteChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus) {try {var verificationTagReflected = ((sbyte)bytes[1] == 1);offsetPlus.setValue(4);return new SctpShutdownCompleteChunk(verificationTagReflected);
} catch (System.Exception) {offsetPlus.setValue(0);
} return null;}

/// <param name="chunk"> the chunk.</param>
public static byte[] getBytes(SctpShutdownCompleteChunk chunk) {var bytes = new ByteCollection();bytes.add((byte)(sbyte)chunk.getType());bytes.add(chunk.getVerificationTagReflected() ? (byte)1 : (byte)0);bytes.insertRange(2, Binary.toBytes16(4, false));return bytes.toArray();}

/// <param name="verificationTagReflected"> the verification_tag_reflected</param>
public SctpShutdownCompleteChunk(bool verificationTagReflected) {
// The wire form is 4 bytes: the type, a flags byte, and the 16-bit big-endian length 4.
// insertRange at index 2 lands right after the two bytes already added, so it acts as an append.
// parseBytes counts only a flags byte of exactly 1 as reflected; 0 or any other value, such as 3,
// reads as false.
base.setCanBundleWithDataAndSackChunks(false);base.setType((sbyte)SctpChunkType.getShutdownComplete());setVerificationTagReflected(verificationTagReflected);base.setUnrecognized(false);
}


/// <param name="value"> the verification_tag_reflected to set.</param>
public virtual void setVerificationTagReflected(bool value) {
_verificationTagReflected = value;
}


/// <returns> The serialized bytes of the chunk.</returns>
public override byte[] getBytes() {return getBytes(this);}

private bool _verificationTagReflected;}
}
