/*
 * Carries a host name parameter as a string, decoded from and encoded to UTF-8. parseBytes reads
 * the big-endian length at offset 2 and decodes the length minus 4 bytes after the header.
 * getBytes writes the host name type, a length of 4 plus the encoded byte count, the bytes, then
 * padding.
 */
using System;

namespace valmebex.mitavik
{
  internal class SctpHostNameAddressChunkParameter : SctpTlvParameter
  {
    public static SctpHostNameAddressChunkParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus)
    {
        try
        {
            int length = Binary.fromBytes16(bytes, 2, false);
            // The advance is the declared length without padding, unlike the heartbeat info
            // parameter, so any pad bytes are left for the caller.
            offsetPlus.setValue(length);
            return new SctpHostNameAddressChunkParameter(Encoding.getUTF8().getString(bytes, 4, length - 4));
        }
        catch(Exception ex)
        {
            Log.debug("Could not read HostNameAddressChunkParameter.");
            offsetPlus.setValue(0);
        }
        return null;
    }

    public static byte[] getBytes(SctpHostNameAddressChunkParameter parameter)
    {
      ByteCollection byteWriter = new ByteCollection();
      byteWriter.addRange(Binary.toBytes16(SctpParameterType._hostNameAddress, false));
      var hostname = Encoding.getUTF8().getBytes(parameter.getHostName());
      // The length uses the UTF-8 byte count, not the character count: "héllo" has 5 characters
      // but 6 bytes, giving 10.
      byteWriter.addRange(Binary.toBytes16(hostname.Length + 4, false));
      byteWriter.addRange(hostname);
      SctpChunk.addPadding(byteWriter);
      return byteWriter.toArray();
    }


    private string _hostName;
    public virtual string getHostName()
    {
      return _hostName;
    }

    public SctpHostNameAddressChunkParameter(string hostName) : base()
    {
      setType(SctpParameterType._hostNameAddress);
      setHostName(hostName);
    }

    public virtual void setHostName(string value)
    {
      _hostName = value;
    }

    public override byte[] getBytes()
    {
      return getBytes(this);
    }
  }
}
