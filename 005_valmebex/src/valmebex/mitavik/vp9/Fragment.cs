/*
 * Builds a VP9 video fragment: first from the payload's start-of-layer-frame bit, last from the
 * RTP marker, buffer from the payload.
 */
namespace valmebex.mitavik.vp9
{
    public class Fragment : VideoFragment
    {
        
        public Fragment(RtpPacketHeader header, DataBuffer dataBuffer)
        {
            Fragment _this = this;
            Packet vp9Packet = Packet.wrap(dataBuffer);
            _this.setFirst(vp9Packet.getStartOfLayerFrame());
            _this.setLast(header.getMarker());
            _this.setBuffer(vp9Packet.getPayload());
        }
    }
}
