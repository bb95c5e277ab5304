/*
 * Splits encoded H.264 frames into RTP-ready packets. doProcessFrame trims the encoded data with
 * trimAud, and packetize cuts it into packets according to the current packetization mode. The
 * packets are wrapped, with one RTP header each, in a PacketizedVideoBuffer that is added to the
 * frame before the frame is raised. The mode starts at PacketizationMode's default and is replaced
 * only when SDP negotiation, run against the output format, succeeds.
 */
using System.Xml.Serialization;
using System.Net.Configuration;
using java.lang;
using System.ComponentModel;
using IKVM.Attributes;
using IKVM.Runtime;
namespace valmebex.mitavik.h264
{
    public partial class Packetizer : VideoPacketizer
    {
        private int _packetizationMode;

        [LineNumberTable(new byte[]
        {
            159, 119, 162, 110, 100, 131, 109, 109, 108, 108, 
            104, 115, 230, 60, 231, 70
        })]
        private VideoBuffer packetize(DataBuffer encodedBuffer, int width, int height)
        {
            // A null result means there is nothing to send, and doProcessFrame then drops the
            // frame.
            Packet[] packets = Packet.packetize(encodedBuffer, getPacketizationMode());
            if (packets == null)
            {
                return null;
            }
            // buffers and headers are parallel arrays, so the entry at an index in one belongs to
            // the packet at the same index in the other.
            DataBuffer[] buffers = new DataBuffer[ArrayExtensions.getLength(packets)];
            RtpPacketHeader[] headers = new RtpPacketHeader[ArrayExtensions.getLength(packets)];
            int index = 0;
            while (index < ArrayExtensions.getLength(packets))
            {
                buffers[index] = packets[index].getBuffer();
                RtpPacketHeader rtpPacketHeader = new RtpPacketHeader();
                // Only the last packet of the frame gets the marker bit. For example, with 3
                // packets the indices are 0, 1 and 2, and only index 2 is marked.
                rtpPacketHeader.setMarker(index == ArrayExtensions.getLength(packets) - 1);
                headers[index] = rtpPacketHeader;
                index++;
            }
            // Width and height come from the caller, which passes the input buffer's dimensions.
            return new PacketizedVideoBuffer(width, height, buffers, (VideoFormat)getOutputFormat(), headers);
        }

        [LineNumberTable(new byte[] { 159, 120, 162, 110 })]
        private void initialize()
        {
            // Both constructors call this, so each instance starts with the default mode.
            setPacketizationMode(PacketizationMode.getDefault());
        }

        [LineNumberTable(new byte[] { 159, 111, 162, 106, 105 })]
        public Packetizer(IVideoOutput input) : base(input)
        {
            initialize();
        }

        [LineNumberTable(new byte[] { 159, 113, 66, 110, 105 })]
        public Packetizer() : base(new Format())
        {
            initialize();
        }

        [LineNumberTable(new byte[] { 159, 109, 66, 104 })]
        private void setPacketizationMode(int value)
        {
            _packetizationMode = value;
        }

        [LineNumberTable(87)]
        public virtual int getPacketizationMode()
        {
            return _packetizationMode;
        }

        [LineNumberTable(78)]
        public static int getMaxPacketSize()
        {
            // A fixed value of 1050 that does not depend on any instance or on the current mode.
            return 1050;
        }

        [LineNumberTable(new byte[]
        {
            159, 131, 161, 69, 107, 100, 131, 99, 105, 126, 
            105, 100, 100, 131, 104
        })]
        protected internal override Error doProcessSdpMediaDescription(valmebex.mitavik.sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription)
        {
            Error error = base.doProcessSdpMediaDescription(mediaDescription, isOffer, isLocalDescription);
            if (error != null)
            {
                return error;
            }
            int packetizationMode = 0;
            IntegerHolder integerHolder = new IntegerHolder(packetizationMode);
            // Unlike the depacketizer, this negotiates against the output format, because the
            // H.264 stream leaves through this packetizer's output.
            Error negotiationError = Utility.negotiatePacketizationMode(mediaDescription, isOffer, isLocalDescription, (VideoFormat)getOutputFormat(), getPacketizationMode(), integerHolder);
            // The holder is read before the error check, but the mode is only stored after a
            // successful negotiation, so a failure keeps the previous mode.
            packetizationMode = integerHolder.getValue();
            if (negotiationError != null)
            {
                return negotiationError;
            }
            setPacketizationMode(packetizationMode);
            return null;
        }

        [LineNumberTable(new byte[] { 159, 136, 162, 127, 0, 100, 104, 138 })]
        protected internal virtual void doProcessFrame(VideoFrame frame, VideoBuffer inputBuffer)
        {
            // trimAud is applied before splitting, and the packetized buffer takes the width and
            // height of the incoming buffer.
            VideoBuffer videoBuffer = packetize(Utility.trimAud(inputBuffer.getDataBuffer()), inputBuffer.getWidth(), inputBuffer.getHeight());
            if (videoBuffer != null)
            {
                ((MediaFrame)frame).addBuffer((MediaBuffer)videoBuffer);
                // The packetized buffer is added to the same frame that came in, and that frame is
                // raised only when packetizing produced a buffer.
                raiseFrame(frame);
            }
        }

        [LineNumberTable(69)]
        public override string getLabel()
        {
            return "H.264 Packetizer";
        }

        [LineNumberTable(17)]
        protected internal override void doDestroy()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
        {
            // Bridge that casts the generic media types and forwards to the video overload.
            doProcessFrame((VideoFrame)mf, (VideoBuffer)mb);
        }
    }
}
