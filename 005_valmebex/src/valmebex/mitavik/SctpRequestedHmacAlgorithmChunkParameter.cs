/*
 * Reads and writes an SCTP Requested HMAC Algorithm parameter: a 16-bit type, then a 16-bit length
 * that counts the 4-byte header, then a list of 16-bit HMAC identifiers, then padding. parseBytes
 * reports through offsetPlus how many bytes it used, and getBytes does the reverse encoding.
 */
using System;
using ikvm.@internal;
using IKVM.Runtime;

namespace valmebex.mitavik
{
  internal class SctpRequestedHmacAlgorithmChunkParameter : SctpTlvParameter
  {
    private int[] _hmacIdentifiers;

    /// <summary>
    /// Expects bytes to begin at the parameter itself, since length is read at offset 2 and
    /// identifiers from offset 4. Example: length 8 gives (8 - 4) / 2 = 2 identifiers at offsets 4
    /// and 6, and offsetPlus becomes 8 plus padding. A failure that maps to a Java exception, such
    /// as reading past the array, returns null with offsetPlus 0; other failures are rethrown.
    /// </summary>
    public static SctpRequestedHmacAlgorithmChunkParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus)
    {
      try
      {
        int length = Binary.fromBytes16(bytes, 2, false);
        int[] hmacIdentifiers = new int[(length - 4) / 2];
        for (int index = 0; index < hmacIdentifiers.Length; ++index)
          hmacIdentifiers[index] = Binary.fromBytes16(bytes, 4 + index * 2, false);
        int paddingBytes = SctpChunk.calculatePaddingBytes(length);
        offsetPlus.setValue(length + paddingBytes);
        return new SctpRequestedHmacAlgorithmChunkParameter(hmacIdentifiers);
      }
      catch (Exception ex)
      {
        if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
          throw;
      }
      offsetPlus.setValue(0);
      Log.debug("Could not read RequestedHMACAlgorithmChunkParameter.");
      return (SctpRequestedHmacAlgorithmChunkParameter) null;
    }

    public virtual int[] getHmacIdentifiers()
    {
      return this._hmacIdentifiers;
    }

    public SctpRequestedHmacAlgorithmChunkParameter(int[] hmacIdentifiers)
    {
      this.setType(SctpParameterType._requestedHmacAlgorithmParameter);
      this.setHmacIdentifiers(hmacIdentifiers);
    }

    public override byte[] getBytes()
    {
      return SctpRequestedHmacAlgorithmChunkParameter.getBytes(this);
    }

    public static byte[] getBytes(SctpRequestedHmacAlgorithmChunkParameter parameter)
    {
      ByteCollection byteCollection = new ByteCollection();
      byteCollection.addRange(Binary.toBytes16(parameter.getType(), false));
      // Length counts the header and the identifiers but not the padding, matching what parseBytes
      // reads.
      int length = ArrayExtensions.getLength(parameter.getHmacIdentifiers()) * 2 + 4;
      byteCollection.addRange(Binary.toBytes16(length, false));
      foreach (int hmacIdentifier in parameter.getHmacIdentifiers())
        byteCollection.addRange(Binary.toBytes16(hmacIdentifier, false));
      SctpChunk.addPadding(byteCollection);
      return byteCollection.toArray();
    }

    public virtual void setHmacIdentifiers(int[] value)
    {
      this._hmacIdentifiers = value;
    }
  }
}
