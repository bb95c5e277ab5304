/*
 * Pairs an RTP header with its payload buffer; both are set once in the constructor and cannot be
 * changed afterwards.
 */
using java.lang;

namespace valmebex.mitavik
{
  internal class RtpPacketPair : Object
  {
    private RtpPacketHeader _header;
    private DataBuffer _payload;

    public virtual int getCombinedSize()
    {
      // Header length plus payload length, a null payload counting as 0; e.g. a 12-byte header and
      // a 100-byte payload give 112.
      return this.getHeader().calculateHeaderLength() + (this.getPayload() != (DataBuffer) null ? this.getPayload().getLength() : 0);
    }

    public virtual RtpPacketHeader getHeader()
    {
      return this._header;
    }

    public virtual DataBuffer getPayload()
    {
      return this._payload;
    }

    public RtpPacketPair(RtpPacketHeader header, DataBuffer payload)
    {
      this.setHeader(header);
      this.setPayload(payload);
    }

    private void setHeader(RtpPacketHeader value)
    {
      this._header = value;
    }

    private void setPayload(DataBuffer value)
    {
      this._payload = value;
    }
  }
}
