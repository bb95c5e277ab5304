/*
 * Holds any SCTP type-length-value parameter as a raw type plus its value bytes, so it can be read
 * and written back without knowing what the type means. The constructor reads a big-endian 16-bit
 * type at offset 0 and a length at offset 2, then copies length minus 4 value bytes. parseBytes
 * wraps the constructor and reports how far the caller should advance. getBytes rebuilds the
 * header and pads the output to a 4-byte boundary, and toGenericParameter converts another
 * parameter by serializing it and parsing those bytes again.
 */
using System;

namespace valmebex.mitavik
{
  internal class SctpGenericChunkParameter : SctpTlvParameter
  {
    public static SctpGenericChunkParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus)
    {
        try
        {
            // unless reserved, don't try to stop it if it's too long (invalid) it'll come out in wash
            SctpGenericChunkParameter parameter = new SctpGenericChunkParameter(bytes);
            int consumed = 4 + parameter.getMeaningfulData().Length;
            // Rounds consumed up to a multiple of 4: with 4 header bytes and 5 data bytes, 9 plus
            // (4 - 1) % 4 = 3 gives 12, and an aligned 8 adds (4 - 0) % 4 = 0.
            consumed += (4 - (consumed % 4)) % 4;
            // Clamped to the buffer size, so a last parameter that arrives without its padding
            // does not move the offset past the end.
            offsetPlus.setValue(Math.Min(consumed, bytes.Length));
            return parameter;
        }
        catch (Exception ex)
        {
            Log.debug("Could not read SupportedExtensionsChunkParameter.");
            // On any failure the caller gets null and an advance of 0.
            offsetPlus.setValue(0);
        }
        return null;
    }


    private byte[] _meaningfulData;
    public virtual byte[] getMeaningfulData()
    {
      return _meaningfulData;
    }

    public static byte[] getBytes(SctpGenericChunkParameter parameter)
    {
      ByteCollection byteWriter = new ByteCollection();
      byteWriter.addRange(Binary.toBytes16(parameter.getType(), false));
      // The length field counts the 4-byte header and the data but not the padding written below.
      int theLengthINeed = 4 + parameter.getMeaningfulData().Length;
      byteWriter.addRange(Binary.toBytes16(theLengthINeed, false));
      byteWriter.addRange(parameter.getMeaningfulData());

      // handle padding if needed
      int paddingneeded = 4 - (theLengthINeed % 4);
      // A paddingneeded of 4 means the length is already aligned; length 10 gives 2, so two zero
      // bytes follow the data.
      if (paddingneeded != 4)
      {
        byteWriter.addRange(new byte[paddingneeded]);
      }

      return byteWriter.toArray();
    }

    public SctpGenericChunkParameter(byte[] bytes) : base()
    {
      setType(Binary.fromBytes16(bytes, 0, false));
      int length = Binary.fromBytes16(bytes, 2, false);
      // A length field below 4 gives a negative array size and throws, which parseBytes and
      // toGenericParameter catch and turn into null.
      setMeaningfulData(new byte[length - 4]);
      BitAssistant.copy(bytes, 4, getMeaningfulData(), 0, getMeaningfulData().Length);
    }

    public virtual void setMeaningfulData(byte[] value)
    {
      _meaningfulData = value;
    }
    
    public override byte[] getBytes()
    {
      return getBytes(this);
    }
    

    public static SctpGenericChunkParameter toGenericParameter(SctpTlvParameter parameter)
    {
        try
        {
            return new SctpGenericChunkParameter(parameter.getBytes());
        }
        catch (Exception ex)
        {
            Log.debug("Could not read SupportedExtensionsChunkParameter.");
        }
        return null;
    }
  }
}
