/*
 * Splits each encoded VP8 frame into RTP-sized pieces. doProcessFrame passes the incoming buffer's
 * data, width and height to packetize. It then adds the resulting PacketizedVideoBuffer to the
 * frame and raises the frame. packetize cuts the data into slices of nearly equal size, at most
 * 1049 bytes each. It sets the RTP marker only on the last slice's header. The output format comes
 * from the base type, which receives a VP8 Format when the object is constructed.
 */
using ms = System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex.mitavik.vp8 {
    public class Packetizer : VideoPacketizer {
        [LineNumberTable(new byte[] {159, 115, 130, 110})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Packetizer() : base((VideoFormat) new valmebex.mitavik.vp8.Format()) { }

        [LineNumberTable(new byte[] {159, 127, 98, 103, 105, 118, 100, 131, 101, 148, 114, 109, 100, 105, 100, 103, 135, 127, 0, 232, 58, 233, 73, 110, 110, 110, 125, 104, 116, 232, 60, 233, 70})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private VideoBuffer packetize(DataBuffer encodedBuffer, int width, int height) {
            java.util.ArrayList packets = new java.util.ArrayList();
            // Slices are capped at one byte below getMaxPacketSize(), which is 1049 bytes.
            int maxPacketSize = Packetizer.getMaxPacketSize() - 1;
            // Example: 2500 bytes gives ceil(2500 / 1049) = 3 slices. An empty buffer gives 0,
            // which is raised to 1 so that an empty frame still produces one packet.
            int frameCount = ByteCodeHelper.d2i(MathAssistant.ceil((double) encodedBuffer.getLength() / (double) maxPacketSize));
            if (frameCount == 0)
                frameCount = 1;
            // Data that fits in one slice is sent as the original buffer in a single packet, with
            // no copy or subset.
            if (frameCount == 1) {
                packets.add((object) new Packet(encodedBuffer, true));
            }
            else {
                int length = encodedBuffer.getLength();
                int count = frameCount;
                int baseFrameSize = frameCount != -1 ? length / count : -length;
                // The bytes are spread evenly. For 2500 bytes in 3 slices the base size is 833 and
                // the remainder is 1. The first slice gets 834 bytes and the others get 833, at
                // offsets 0, 834 and 1667.
                int remainder = encodedBuffer.getLength() - frameCount * baseFrameSize;
                int offset = 0;
                for (int index = 0; index < frameCount; ++index) {
                    int frameSize = baseFrameSize;
                    if (index < remainder)
                        ++frameSize;
                    // Each slice is a subset taken at the running offset. Only the slice at index
                    // 0 passes true to Packet.
                    packets.add((object) new Packet(encodedBuffer.subset(offset, frameSize), index == 0));
                    offset += frameSize;
                }
            }
            DataBuffer[] packetBuffers = new DataBuffer[ArrayListExtensions.getCount(packets)];
            RtpPacketHeader[] packetHeaders = new RtpPacketHeader[ArrayListExtensions.getCount(packets)];
            // Copies the packets into two parallel arrays. Entry i of packetBuffers belongs with
            // entry i of packetHeaders.
            for (int index = 0; index < ArrayListExtensions.getCount(packets); ++index)
            {
                packetBuffers[index] = ((Packet)(object)ArrayListExtensions.getItem(packets).get(index)).getBuffer();
                RtpPacketHeader packetHeader = new RtpPacketHeader();
                // Only the last header gets the marker, so a frame sent as a single packet has its
                // one header marked.
                packetHeader.setMarker(index == ArrayListExtensions.getCount(packets) - 1);
                packetHeaders[index] = packetHeader;
            }
            return (VideoBuffer) new PacketizedVideoBuffer(width, height, packetBuffers, (VideoFormat)(object)base.getOutputFormat(), packetHeaders);
        }

        /// <summary>
        /// The fixed cap of 1050 that packetize uses to work out the slice count.
        /// </summary>
        [LineNumberTable(56)]
        public static int getMaxPacketSize() => 1050;

        [LineNumberTable(new byte[] {159, 136, 98, 122, 100, 104, 138})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void doProcessFrame(VideoFrame frame, VideoBuffer inputBuffer) {
            // The packetized buffer is added to the same frame that came in, and that frame is
            // raised downstream.
            VideoBuffer videoBuffer = this.packetize(inputBuffer.getDataBuffer(), inputBuffer.getWidth(), inputBuffer.getHeight());
            if (videoBuffer != null) {
                frame.addBuffer(videoBuffer);
                this.raiseFrame(frame);
            }
        }

        [LineNumberTable(15)]
        protected internal override void doDestroy() { }

        [LineNumberTable(38)]
        public static int getHeaderPadding() => 20;

        [LineNumberTable(47)]
        public override string getLabel() => "VP8 Packetizer";

        [LineNumberTable(new byte[] {159, 117, 66, 105, 106})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Packetizer(IVideoOutput input) : this() {
            // The cast throws when the output is not a GardaRaOutput, so the constructor fails for
            // other IVideoOutput types.
            this.addInput((GardaRaOutput) input);
        }

        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb) => 
            this.doProcessFrame((VideoFrame) mf, (VideoBuffer) mb);
    }
}
