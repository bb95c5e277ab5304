namespace valmebex.mitavik {

///<summary>
/// Represents a state cookie chunk parameter.
///</summary>
internal class SctpStateCookieChunkParameter : SctpTlvParameter {
/// <returns> the state_cookie<SctpStateCookie></returns>
public virtual SctpStateCookie getStateCookie() { return _stateCookie; }

/// <returns> the state_cookie_bytes<byte[]></returns>
public virtual byte[] getStateCookieBytes() { return _stateCookieBytes; }

/// <param name="bytes"> the bytes.</param>
/// <param name="offsetPlus"> the offset += bytes read.</param>
public static SctpStateCookieChunkParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus) {try {var chunkLength = Binary.fromBytes16(bytes, 2, false);var cookieBytes = new byte[chunkLength - 4];BitAssistant.copy(bytes, 4, cookieBytes, 0, cookieBytes.Length);offsetPlus.setValue(chunkLength + SctpChunk.calculatePaddingBytes(chunkLength));return new SctpStateCookieChunkParameter(cookieBytes);
} catch (System.Exception) {Log.debug("Could not read StateCookieChunkParameter.");offsetPlus.setValue(0);
} return null;}

/// <param name="parameter"> the parameter.</param>
public static byte[] getBytes(SctpStateCookieChunkParameter parameter) {var bytes = new ByteCollection();bytes.addRange(Binary.toBytes16(SctpParameterType._stateCookie, false));var stateCookieBytes = parameter.getStateCookie() == null ? parameter.getStateCookieBytes() : parameter.getStateCookie().getBytes();bytes.addRange(Binary.toBytes16(4 + stateCookieBytes.Length, false));bytes.addRange(stateCookieBytes);SctpChunk.addPadding(bytes);return bytes.toArray();}

/// <param name="stateCookieBytes"> the state_cookie_bytes</param>
public SctpStateCookieChunkParameter(byte[] stateCookieBytes) {
// Type 7. A parsed parameter keeps only the raw cookie bytes, because no key is available to
// verify them. getStateCookie stays null until it is set. parseBytes treats the 16-bit length at
// offset 2 as including the 4-byte header. The offset it reports adds the padding
// SctpChunk.calculatePaddingBytes gives for that length. A length below 4 makes the array size
// negative. That throws, is caught, and yields null with an offset of 0.
base.setType(SctpParameterType._stateCookie);setStateCookieBytes(stateCookieBytes);
}


/// <param name="value"> the state_cookie to set.</param>
public virtual void setStateCookie(SctpStateCookie value) {
_stateCookie = value;
}


/// <param name="value"> the state_cookie_bytes to set.</param>
public virtual void setStateCookieBytes(byte[] value) {
_stateCookieBytes = value;
}


/// <param name="value"> the value.</param>
/// <param name="startIndex"> the start_index.</param>
/// <param name="offsetPlus"> the offset += bytes read.</param>
public static SctpStateCookieChunkParameter parseBytes(byte[] value, int startIndex, IntegerHolder offsetPlus) {try {var cookieBytes = new byte[value.Length - startIndex];BitAssistant.copy(value, startIndex, cookieBytes, 0, cookieBytes.Length);return parseBytes(cookieBytes, offsetPlus);
} catch (System.Exception) {offsetPlus.setValue(0);
} return null;}

/// <param name="stateCookie"> the state_cookie</param>
public SctpStateCookieChunkParameter(SctpStateCookie stateCookie) {
// When a decoded cookie is present, getBytes re-serializes it, computing a fresh MAC with the
// cookie's own key, instead of using any raw bytes.
base.setType(SctpParameterType._stateCookie);setStateCookie(stateCookie);
}


/// <returns> the serialized bytes of the chunk.</returns>
public override byte[] getBytes() {return getBytes(this);}

private SctpStateCookie _stateCookie;
/// <summary>
/// getBytes falls back to these bytes only when no decoded cookie is set. If both are null,
/// getBytes throws when it reads Length.
/// </summary>
private byte[] _stateCookieBytes;}
}
