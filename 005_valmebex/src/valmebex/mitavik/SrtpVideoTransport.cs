/*
 * Adapts an SRTP transport to carry video. The constructor passes the lock object and the RTP and
 * RTCP transports unchanged to the base class. When the base class asks for a frame through the
 * general MediaFormat overload, that overload casts the format to VideoFormat and hands off to the
 * video overload, which wraps the received payload in a VideoFrame.
 */
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    [global::IKVM.Attributes.SignatureAttribute("Lfm/mitavik/SrtpTransport<Lfm/mitavik/VideoFrame;Lfm/mitavik/VideoBuffer;Lfm/mitavik/VideoBufferCollection;Lfm/mitavik/VideoFormat;Lfm/mitavik/VideoFormatCollection;>;")]
    internal class SrtpVideoTransport : SrtpTransport
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 140, 98, 108 })]
        public SrtpVideoTransport(object lockObject, global::valmebex.mitavik.Transport rtpTransport, global::valmebex.mitavik.Transport rtcpTransport)
            : base(((object)(lockObject)), ((global::valmebex.mitavik.Transport)(rtpTransport)), ((global::valmebex.mitavik.Transport)(rtcpTransport)))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(5)]
        public virtual global::valmebex.mitavik.VideoFrame doCreateFrame(global::valmebex.mitavik.RtpPacketHeader header, global::valmebex.mitavik.DataBuffer payload, global::valmebex.mitavik.VideoFormat format)
        {
            // The format's packetized flag picks the buffer type. A packetized format gets a
            // PacketizedVideoBuffer, which also keeps the RTP header next to the payload. Any
            // other format gets a plain VideoBuffer that holds only the payload and the format.
            // Both receive the same two -1 arguments.
            return new global::valmebex.mitavik.VideoFrame(!format.getIsPacketized() ? ((global::valmebex.mitavik.VideoBuffer)new global::valmebex.mitavik.VideoBuffer(-1, -1, ((global::valmebex.mitavik.DataBuffer)(payload)), ((global::valmebex.mitavik.VideoFormat)(format)))) : ((global::valmebex.mitavik.VideoBuffer)new global::valmebex.mitavik.PacketizedVideoBuffer(-1, -1, ((global::valmebex.mitavik.DataBuffer)(payload)), ((global::valmebex.mitavik.VideoFormat)(format)), header)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [global::IKVM.Attributes.LineNumberTableAttribute(3)]
        public override global::valmebex.mitavik.MediaFrame doCreateFrame(global::valmebex.mitavik.RtpPacketHeader rph, global::valmebex.mitavik.DataBuffer db, global::valmebex.mitavik.MediaFormat mf)
        {
            // Bridge from the base signature: the explicit cast means any MediaFormat that is not
            // a VideoFormat fails here with an invalid cast.
            return ((global::valmebex.mitavik.MediaFrame)(object)doCreateFrame(((global::valmebex.mitavik.RtpPacketHeader)(rph)), ((global::valmebex.mitavik.DataBuffer)(db)), ((global::valmebex.mitavik.VideoFormat)(mf))));
        }
    }
}
