/*
 * Carries the opaque sender-specific bytes of an SCTP heartbeat info parameter. parseBytes reads
 * the big-endian length at offset 2, copies the value bytes after the 4-byte header and advances
 * offsetPlus past the value and any padding. getBytes writes the type, a length of 4 plus the data
 * size, the data, then padding through SctpChunk.addPadding. The heartbeat chunk classes cast
 * their parsed parameter to this type.
 */
using System;

namespace valmebex.mitavik
{
  internal class SctpHeartbeatInfoChunkParameter : SctpTlvParameter
  {
    public static SctpHeartbeatInfoChunkParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus)
    {
        try
        {
            // bytes must start at this parameter's type field.
            int length = Binary.fromBytes16(bytes, 2, false);

            //Extract the information that    the sender provided
            byte[] senderInfo = new byte[length - 4];
            // A length below 4 makes the array size negative and throws into the catch, returning
            // null with an advance of 0.
            BitAssistant.copy(bytes, 4, senderInfo, 0, length - 4);

            //We may also have padding, those we simply drop
            int padding = SctpChunk.calculatePaddingBytes(length);
            // The advance adds the padding bytes to the declared length, so the next item starts
            // after the pad bytes, which are dropped.
            offsetPlus.setValue(length + padding);

            return new SctpHeartbeatInfoChunkParameter(senderInfo);
        }
        catch (Exception ex)
        {
            Log.debug("Could not read HeartbeatInfoChunkParameter.");
            offsetPlus.setValue(0);
        }
        return null;
    }

    public static byte[] getBytes(SctpHeartbeatInfoChunkParameter parameter)
    {
        ByteCollection byteWriter = new ByteCollection();
        try
        {
            //Type
            byteWriter.addRange(Binary.toBytes16((int)parameter.getType(), false));
            //Length
            /* HeartbeatInformation*/
            byte[] heartbeatInfo = parameter.getSenderSpecificHeartbeatInfo();
            // The length counts the header and data but not the padding.
            byteWriter.addRange(Binary.toBytes16(4 + heartbeatInfo.Length, false));
            byteWriter.addRange(heartbeatInfo);

            //Padding
            SctpChunk.addPadding(byteWriter);
        }
        catch (Exception ex)
        {
            // Any exception here gives null, not a partly written parameter.
            Log.error("SCTP: could not generate IPv4ChunkParameter");
            return null;
        }
        return byteWriter.toArray();
    }


    private byte[] _senderSpecificHeartbeatInfo;
    public virtual byte[] getSenderSpecificHeartbeatInfo()
    {
      return _senderSpecificHeartbeatInfo;
    }

    public SctpHeartbeatInfoChunkParameter(byte[] senderSpecificHeartbeatInfo) : base()
    {
      setType(SctpParameterType._heartbeatInfo);
      setSenderSpecificHeartbeatInfo(senderSpecificHeartbeatInfo);
    }

    public virtual void setSenderSpecificHeartbeatInfo(byte[] value)
    {
      _senderSpecificHeartbeatInfo = value;
    }

    public override byte[] getBytes()
    {
      return getBytes(this);
    }
  }
}
