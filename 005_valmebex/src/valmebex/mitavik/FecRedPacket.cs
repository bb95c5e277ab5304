namespace valmebex.mitavik
{
    /// <summary>
    /// An RTP packet carrying a RED (RFC 2198) payload: the header takes the RED payload type and the payload
    /// starts with a one-byte block header naming the payload type it wraps (a FEC or a media packet).
    /// </summary>
    public class FecRedPacket : java.lang.Object
    {
        // Q8 excess overhead allowed over the target FEC rate.
        private static int __maxExcessOverhead = 50;
        private static int __minimumMediaPackets = 4;
        private static int __highProtectionThreshold = 80;

        private RtpPacketHeader _header;
        private DataBuffer _payload;

        public static int getMaxExcessOverhead()
        {
            return __maxExcessOverhead;
        }

        public static int getMinimumMediaPackets()
        {
            return __minimumMediaPackets;
        }

        public static int getHighProtectionThreshold()
        {
            return __highProtectionThreshold;
        }

        public FecRedPacket(RtpPacketHeader header)
        {
            _header = header;
        }

        public virtual void assignPayload(DataBuffer payload, int redPayloadType)
        {
            DataBuffer red = DataBuffer.allocate(payload.getLength() + 1);
            red.write8(_header.getPayloadType() & 0x7F, 0);
            red.write(payload, 1);
            _header.setPayloadType(redPayloadType);
            _payload = red;
        }

        public virtual void setSequenceNumber(int sequenceNumber)
        {
            _header.setSequenceNumber(sequenceNumber);
        }

        public virtual void clearMarkerBit()
        {
            _header.setMarker(false);
        }

        public virtual RtpPacketHeader getHeader()
        {
            return _header;
        }

        public virtual DataBuffer getPayload()
        {
            return _payload;
        }

        public virtual int getLength()
        {
            return _payload == null ? 0 : _payload.getLength();
        }
    }
}
