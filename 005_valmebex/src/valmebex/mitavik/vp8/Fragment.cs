/*
 * Builds a VP8 video fragment from an RTP header and data wrapped as a VP8 Packet.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik.vp8
{
    public class Fragment : VideoFragment
    {
        [LineNumberTable(new byte[]
		{
		159,
		138,
		98,
		105,
		104,
		109,
		109,
		111
		}), MethodImpl(MethodImplOptions.NoInlining)]
        public Fragment(RtpPacketHeader header, DataBuffer dataBuffer)
        {
            Packet packet = Packet.wrap(dataBuffer);
            base.setFirst(packet.getStartOfPartition());
            // The RTP marker bit marks the frame's last fragment.
            base.setLast(header.getMarker());
            base.setBuffer(packet.getPayload());
        }
    }
}
