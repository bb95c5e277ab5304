/*
 * Keeps recently sent RTP packets in a fixed-size ring indexed by sequence number, so they can be
 * fetched again by that number. write stores a frame's packets, read returns the packet for one
 * sequence number, and both use the same lock.
 */
using System.Threading;
using java.lang;

namespace valmebex.mitavik
{
  internal class RtpSendBuffer : Object
  {
    private object __ioLock;
    private RtpPacketPair[] __rtpPacketCache;
    private string _name;

    public virtual bool write(MediaFrame frame)
    {
      int cached = 0;
      object obj = this.__ioLock;
      Monitor.Enter(obj);
      try
      {
        int bufferIndex = ArrayExtensions.getLength((object[]) frame.getBuffers()) - 1;
        DataBuffer[] dataBufferArray = (DataBuffer[]) null;
        RtpPacketPair rtpPacketPair = (RtpPacketPair) null;
        // Scans the frame's buffers from last to first and stops at the first packetized one,
        // which supplies the packets.
        while (dataBufferArray == null && bufferIndex >= 0)
        {
          MediaBuffer mediaBuffer = frame.getBuffers()[bufferIndex];
          if (mediaBuffer.getFormat().getIsPacketized())
            dataBufferArray = mediaBuffer.getDataBuffers();
          --bufferIndex;
        }
        if (dataBufferArray != null)
        {
          for (int index = 0; index < ArrayExtensions.getLength((object[]) dataBufferArray); ++index)
          {
            // keep is called before the buffer goes into the cache; the buffer is freed once a
            // later packet takes its slot.
            dataBufferArray[index].keep();
            rtpPacketPair = new RtpPacketPair(frame.getLastBuffer().getRtpHeaders()[index], dataBufferArray[index]);
            int sequenceNumber = rtpPacketPair.getHeader().getSequenceNumber();
            // The slot is the sequence number modulo the cache size; e.g. with 1024 slots,
            // sequence 1030 goes to slot 6, freeing the payload of whatever packet was there.
            RtpPacketPair previousPair = this.__rtpPacketCache[sequenceNumber % this.getLength()];
            if (previousPair != (RtpPacketPair) null)
              previousPair.getPayload().free();
            this.__rtpPacketCache[sequenceNumber % this.getLength()] = rtpPacketPair;
            cached = 1;
          }
          return cached != 0;
        }
        return false;
      }
      finally
      {
        Monitor.Exit(obj);
      }
    }

    public virtual RtpPacketPair read(int rtpSequenceNumber)
    {
      RtpPacketPair rtpPacketPair = (RtpPacketPair) null;
      object obj = this.__ioLock;
      Monitor.Enter(obj);
      try
      {
        rtpPacketPair = this.__rtpPacketCache[rtpSequenceNumber % this.getLength()];
      }
      finally
      {
        Monitor.Exit(obj);
      }
      // A slot may hold a newer packet whose number maps to the same index; e.g. with 1024 slots,
      // read(6) returns null once slot 6 holds 1030.
      if (rtpPacketPair != (RtpPacketPair) null && rtpPacketPair.getHeader().getSequenceNumber() != rtpSequenceNumber)
        return (RtpPacketPair) null;
      return rtpPacketPair;
    }

    public RtpSendBuffer(string name, int size)
    {
      this.__ioLock = new Object();
      this.setName(name);
      this.__rtpPacketCache = new RtpPacketPair[size];
    }

    public virtual int getLength()
    {
      return ArrayExtensions.getLength((object[]) this.__rtpPacketCache);
    }

    private void setName(string value)
    {
      this._name = value;
    }

    public virtual string getName()
    {
      return this._name;
    }
  }
}
