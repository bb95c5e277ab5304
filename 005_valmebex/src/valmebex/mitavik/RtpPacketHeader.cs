using java.lang;

namespace valmebex.mitavik
{
  /// <summary>
  /// Header of one RTP packet: the 12-byte fixed part, an optional list of contributing sources and
  /// an optional header extension.
  /// </summary>
  public class RtpPacketHeader : Object
  {
    private int _contributingSourceCount;
    private long[] _contributingSources;
    private bool _extension;
    private IRtpHeaderExtension _headerExtension;
    /// <summary>
    /// Whether the packet contains a marker.
    /// </summary>
    private bool _marker;
    /// <summary>
    /// Whether the packet contains a padding.
    /// </summary>
    private bool _padding;
    private int _paddingLength;
    /// <summary>
    /// The payload type of the packet.
    /// </summary>
    private int _payloadType;
    /// <summary>
    /// The sequence number of the packet.
    /// </summary>
    private int _sequenceNumber;
    /// <summary>
    /// The synchronization source of the packet.
    /// </summary>
    private long _synchronizationSource;
    /// <summary>
    /// The timestamp of the packet.
    /// </summary>
    private long _timestamp;
    /// <summary>
    /// The version of the rtp packet header.
    /// </summary>
    private int _version;

    /// <summary>
    /// Creates a copy of the instance on which the method is called.
    /// </summary>
    /// <returns>
    /// The copy of the object.
    /// </returns>
    public virtual RtpPacketHeader clone()
    {
      // The contributing sources array is passed by reference, so the copy and the original share
      // one array.
      RtpPacketHeader packetHeader = new RtpPacketHeader();
      packetHeader.setVersion(this.getVersion());
      packetHeader.setMarker(this.getMarker());
      packetHeader.setPadding(this.getPadding());
      packetHeader.setExtension(this.getExtension());
      packetHeader.setContributingSourceCount(this.getContributingSourceCount());
      packetHeader.setPayloadType(this.getPayloadType());
      packetHeader.setSequenceNumber(this.getSequenceNumber());
      packetHeader.setTimestamp(this.getTimestamp());
      packetHeader.setSynchronizationSource(this.getSynchronizationSource());
      packetHeader.setContributingSources(this.getContributingSources());
      packetHeader.setHeaderExtension(this.getHeaderExtension());
      return packetHeader;
    }

    public virtual int getSequenceNumber()
    {
      return this._sequenceNumber;
    }

    /// <summary>
    /// Creates a new instance of the RtpPacketHeader class.
    /// </summary>
    public RtpPacketHeader()
    {
      // Version 2 is the default. A value of -1 marks payload type, sequence number, timestamp and
      // synchronization source as not yet set.
      this.setVersion(2);
      this.setPayloadType(-1);
      this.setSequenceNumber(-1);
      this.setTimestamp(-1L);
      this.setSynchronizationSource(-1L);
    }

    public virtual void setMarker(bool value)
    {
      this._marker = value;
    }

    /// <summary>
    /// Writes the object to a buffer.
    /// </summary>
    /// <param name="buffer">The buffer to write to.</param>
    /// <param name="offset">the offset within the buffer.</param>
    public virtual void writeTo(DataBuffer buffer, int offset)
    {
      // The first byte holds version (2 bits), padding, extension and the 4-bit contributing
      // source count. The second byte holds the marker and the 7-bit payload type.
      buffer.write2(this.getVersion(), offset, 0);
      buffer.write1(this.getPadding(), offset, 2);
      buffer.write1(this.getExtension(), offset, 3);
      buffer.write4(this.getContributingSourceCount(), offset, 4);
      buffer.write1(this.getMarker(), offset + 1, 0);
      buffer.write7(this.getPayloadType(), offset + 1, 1);
      // The 16-bit sequence number goes at 2, the 32-bit timestamp at 4 and the synchronization
      // source at 8, which fills the 12 fixed bytes.
      buffer.write16(this.getSequenceNumber(), offset + 2);
      buffer.write32(this.getTimestamp(), offset + 4);
      buffer.write32(this.getSynchronizationSource(), offset + 8);
      if (this.getContributingSourceCount() > 0)
      {
        // A count of zero skips the array entirely. Any other count must match the array length
        // exactly.
        if (this.getContributingSources() == null || this.getContributingSourceCount() != ArrayExtensions.getLength(this.getContributingSources()))
        {
          throw new RuntimeException(new java.lang.Exception("Contributing sources count has a non-zero value but the contributing sources array is null or contains an invalid count."));
        }
        for (int index = 0; index < this.getContributingSourceCount(); ++index)
          buffer.write32(this.getContributingSources()[index], offset + 12 + index * 4);
      }
      if (!this.getExtension())
        return;
      // The extension starts right after the contributing sources. For example, 2 sources give 12
      // + 2*4 = 20.
      int extensionOffset = getFixedHeaderLength() + this.getContributingSourceCount() * 4;
      int firstIdIndex = buffer.getIndex() + offset + extensionOffset;
      // The extension is laid out as two id bytes, a 16-bit length in 32-bit words, then the body
      // 4 bytes further on.
      buffer.getData()[firstIdIndex] = (byte) this.getHeaderExtension().getId()[0];
      int secondIdIndex = buffer.getIndex() + offset + extensionOffset + 1;
      buffer.getData()[secondIdIndex] = (byte) this.getHeaderExtension().getId()[1];
      buffer.write16(this.getHeaderExtension().getLength(), offset + extensionOffset + 2);
      this.getHeaderExtension().fillBuffer(buffer, offset + extensionOffset + 4);
    }

    /// <summary>
    /// Calculate the RTP header length given the extension and CSRC.
    /// </summary>
    public virtual int calculateHeaderLength()
    {
      // For example, 1 contributing source and an extension of 2 words give 12 + 4 + (2*4 + 4) =
      // 28 bytes.
      int length = getFixedHeaderLength() + this.getContributingSourceCount() * 4;
      if (this.getExtension())
        length += this.getHeaderExtension().getLength() * 4 + 4;
      return length;
    }

    /// <summary>
    /// Whether the packet contains a marker.
    /// </summary>
    public virtual bool getMarker()
    {
      return this._marker;
    }

    /// <summary>
    /// The payload type of the packet.
    /// </summary>
    /// <param name="value"></param>
    public virtual void setPayloadType(int value)
    {
      this._payloadType = value;
    }

    /// <summary>
    /// The payload type of the packet.
    /// </summary>
    public virtual int getPayloadType()
    {
      return this._payloadType;
    }

    /// <summary>
    /// The sequence number of the packet.
    /// </summary>
    /// <param name="value"></param>
    public virtual void setSequenceNumber(int value)
    {
      this._sequenceNumber = value;
    }

    /// <summary>
    /// Reads values from a buffer into a new RtpPacketHeader instance.
    /// </summary>
    /// <param name="buffer">The buffer to read from.</param>
    /// <returns>
    /// The new RtpPacketHeader.
    /// </returns>
    public static RtpPacketHeader readFrom(DataBuffer buffer)
    {
      // Fields are read from position 0 of the buffer, so the buffer must start at the packet's
      // first byte.
      if (buffer.getLength() < getFixedHeaderLength())
      {
        throw new RuntimeException(new java.lang.Exception("Buffer is too short to contain an RTP header."));
      }
      RtpPacketHeader rtpPacketHeader = new RtpPacketHeader();
      rtpPacketHeader.setVersion(buffer.read2(0, 0));
      rtpPacketHeader.setPadding(buffer.read1(0, 2));
      rtpPacketHeader.setExtension(buffer.read1(0, 3));
      rtpPacketHeader.setContributingSourceCount(buffer.read4(0, 4));
      rtpPacketHeader.setMarker(buffer.read1(1, 0));
      rtpPacketHeader.setPayloadType(buffer.read7(1, 1));
      rtpPacketHeader.setSequenceNumber(buffer.read16(2));
      rtpPacketHeader.setTimestamp(buffer.read32(4));
      rtpPacketHeader.setSynchronizationSource(buffer.read32(8));
      // This check has to come after the count is parsed. A count of up to 15 needs up to 12 + 60
      // = 72 bytes.
      if (buffer.getLength() < getFixedHeaderLength() + rtpPacketHeader.getContributingSourceCount() * 4)
      {
        throw new RuntimeException(new java.lang.Exception("Buffer is too short to contain the RTP contributing sources."));
      }
      if (rtpPacketHeader.getContributingSourceCount() > 0)
      {
        rtpPacketHeader.setContributingSources(new long[rtpPacketHeader.getContributingSourceCount()]);
        for (int index = 0; index < rtpPacketHeader.getContributingSourceCount(); ++index)
          rtpPacketHeader.getContributingSources()[index] = buffer.read32(12 + index * 4);
      }
      // The padding length is the last byte of the buffer, so the buffer must end exactly where
      // the packet ends.
      if (rtpPacketHeader.getPadding())
        rtpPacketHeader.setPaddingLength(buffer.read8(buffer.getLength() - 1));
      if (rtpPacketHeader.getExtension())
      {
        int extensionOffset = getFixedHeaderLength() + rtpPacketHeader.getContributingSourceCount() * 4;
        // The extension needs at least its 4-byte preamble of id and length.
        if (buffer.getLength() < extensionOffset + 4)
        {
          throw new RuntimeException(new java.lang.Exception("Buffer is too short to contain the RTP header extension."));
        }
        int extensionLength = buffer.read16(extensionOffset + 2);
        // The declared length is in 32-bit words. For example, 3 words need 12 bytes after the
        // preamble.
        if (buffer.getLength() - (extensionOffset + 4) < extensionLength * 4)
        {
          throw new RuntimeException(new java.lang.Exception("RTP header extension length exceeds the buffer length."));
        }
        byte[] extensionId = new byte[2]
        {
          (byte) buffer.getData()[buffer.getIndex() + extensionOffset],
          (byte) buffer.getData()[buffer.getIndex() + extensionOffset + 1]
        };
        // The body is the extensionLength*4 bytes that follow the preamble.
        DataBuffer extensionBody = buffer.subset(extensionOffset + 4, extensionLength * 4);
        rtpPacketHeader.setHeaderExtension((IRtpHeaderExtension) new RtpRawHeaderExtension(extensionId, extensionBody));
      }
      return rtpPacketHeader;
    }

    public virtual void setHeaderExtension(IRtpHeaderExtension value)
    {
      this._headerExtension = value;
    }

    /// <summary>
    /// The timestamp of the packet.
    /// </summary>
    /// <param name="value"></param>
    public virtual void setTimestamp(long value)
    {
      this._timestamp = value;
    }

    /// <summary>
    /// The synchronization source of the packet.
    /// </summary>
    /// <param name="value"></param>
    public virtual void setSynchronizationSource(long value)
    {
      this._synchronizationSource = value;
    }

    public virtual void setContributingSources(long[] value)
    {
      this._contributingSources = value;
    }

    /// <summary>
    /// The synchronization source of the packet.
    /// </summary>
    public virtual long getSynchronizationSource()
    {
      return this._synchronizationSource;
    }

    /// <summary>
    /// The timestamp of the packet.
    /// </summary>
    public virtual long getTimestamp()
    {
      return this._timestamp;
    }

    /// <summary>
    /// Gets the default length of the RTP header. Read-only.
    /// </summary>
    public static int getFixedHeaderLength()
    {
      // Version, flags, payload type, sequence number, timestamp and synchronization source
      // together take 12 bytes.
      return 12;
    }

    public virtual int getContributingSourceCount()
    {
      return this._contributingSourceCount;
    }

    /// <summary>
    /// Whether the packet contains an extension.
    /// </summary>
    public virtual bool getExtension()
    {
      return this._extension;
    }

    public virtual IRtpHeaderExtension getHeaderExtension()
    {
      return this._headerExtension;
    }

    public virtual int getVersion()
    {
      return this._version;
    }

    /// <summary>
    /// The version of the rtp packet header.
    /// </summary>
    /// <param name="value"></param>
    public virtual void setVersion(int value)
    {
      this._version = value;
    }

    /// <summary>
    /// Whether the packet contains a padding.
    /// </summary>
    public virtual bool getPadding()
    {
      return this._padding;
    }

    /// <summary>
    /// Whether the packet contains a padding.
    /// </summary>
    /// <param name="value"></param>
    public virtual void setPadding(bool value)
    {
      this._padding = value;
    }

    /// <summary>
    /// This is private, so the extension flag is set only by readFrom and clone.
    /// </summary>
    private void setExtension(bool value)
    {
      this._extension = value;
    }

    public virtual void setContributingSourceCount(int value)
    {
      this._contributingSourceCount = value;
    }

    public virtual long[] getContributingSources()
    {
      return this._contributingSources;
    }

    /// <summary>
    /// This is private, so it is set only by readFrom. Headers built otherwise report 0.
    /// </summary>
    private void setPaddingLength(int value)
    {
      this._paddingLength = value;
    }

    public virtual int getPaddingLength()
    {
      return this._paddingLength;
    }
  }
}
