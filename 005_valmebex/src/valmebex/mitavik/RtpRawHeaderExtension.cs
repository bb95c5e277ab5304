/*
 * Holds an RTP header extension as a two-byte id and a body buffer, and writes that body back out
 * unchanged.
 */
using java.lang;

namespace valmebex.mitavik
{
  internal class RtpRawHeaderExtension : Object, IRtpHeaderExtension
  {
    private DataBuffer __buffer;
    private byte[] __id;

    public RtpRawHeaderExtension(byte[] idValue, DataBuffer buffer)
    {
      this.__id = idValue;
      this.__buffer = buffer;
    }

    public virtual void fillBuffer(DataBuffer buffer, int offset)
    {
      buffer.write(this.__buffer, offset);
    }

    public virtual void free()
    {
      if (!this.__buffer.getIsPooled())
        return;
      this.__buffer.free();
    }

    public virtual byte[] getId()
    {
      return this.__id;
    }

    public virtual int getLength()
    {
      // Length in 32-bit words; e.g. a 12-byte body gives 3, and any remainder under 4 bytes is
      // dropped.
      return this.__buffer.getLength() / 4;
    }
  }
}
