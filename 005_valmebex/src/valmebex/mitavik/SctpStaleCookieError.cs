namespace valmebex.mitavik {

///<summary>
/// Represents a stale cookie error.
///</summary>
internal class SctpStaleCookieError : SctpErrorCause {
/// <returns> the measure_of_staleness<int></returns>
public virtual long getMeasureOfStaleness() { return _measureOfStaleness; }

/// <param name="bytes"> the bytes.</param>
/// <param name="offsetPlus"> the offset += bytes read.</param>
public static SctpStaleCookieError parseBytes(byte[] bytes, IntegerHolder offsetPlus) {try {offsetPlus.setValue(8);return new SctpStaleCookieError(new NullableLong(Binary.fromBytes32(bytes, 4, false)));
} catch (System.Exception) {offsetPlus.setValue(0);
} return null;}

/// <param name="cause"> the cause.</param>
public static byte[] getBytes(SctpStaleCookieError cause) {var bytes = new ByteCollection();bytes.addRange(Binary.toBytes16(cause.getCauseCode(), false));bytes.addRange(Binary.toBytes16(8, false));bytes.addRange(Binary.toBytes32(cause.getMeasureOfStaleness(), false));return bytes.toArray();}

/// <param name="staleTime"> the stale time.</param>
public SctpStaleCookieError(NullableLong staleTime) {
// Cause code 3 marks a stale cookie. A staleTime without a value is stored as a measure of 0. The
// wire form is the cause code, the 16-bit length 8, and the 32-bit measure at offset 4. parseBytes
// always reports 8 bytes consumed on success.
base.setCauseCode(3);{var val = staleTime;setMeasureOfStaleness(!val.getHasValue() ? 0L : val.getValueOrDefault());}Log.debug(StringExtensions.format("SCTP Error: stale cookie by {0}", staleTime.toString()));
}


/// <param name="value"> the measure_of_staleness to set.</param>
public virtual void setMeasureOfStaleness(long value) {
_measureOfStaleness = value;
}


/// <returns> The serialized bytes of the chunk.</returns>
public override byte[] getBytes() {return getBytes(this);}

private long _measureOfStaleness;}
}
