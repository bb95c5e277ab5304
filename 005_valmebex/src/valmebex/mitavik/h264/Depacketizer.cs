/*
 * Turns received H.264 RTP packets back into video. Each packet becomes a Fragment whose payload
 * has first gone through Utility.trimAud, and key-frame detection is handed to Utility.isKeyFrame.
 * The packetization mode starts at PacketizationMode's default and is replaced only when SDP
 * negotiation succeeds. The negotiation uses this depacketizer's input format, because the encoded
 * H.264 stream arrives on the input side.
 */
using System.Xml.Serialization;
using System.Net.Configuration;
using java.lang;
using System.ComponentModel;
using IKVM.Attributes;
using IKVM.Runtime;
namespace valmebex.mitavik.h264
{
    [IKVM.Attributes.Signature("Lfm/mitavik/VideoDepacketizer<Lfm/mitavik/h264/Fragment;>;")]
    public partial class Depacketizer : VideoDepacketizer
    {
		/// <summary>
		/// Current packetization mode. It holds the default until doProcessSdpMediaDescription
		/// negotiates a new value.
		/// </summary>
		internal int _packetizationMode;

        public static void ensureInitialized()
        {
        }

        [LineNumberTable(new byte[] { 159, 115, 98, 104 })]
        private void setPacketizationMode(int value)
        {
            _packetizationMode = value;
        }

        [LineNumberTable(new byte[] { 159, 135, 66, 105, 106 })]
        public Depacketizer(IVideoOutput input) : this()
        {
            // The parameterless constructor runs first, so the format and default mode are in
            // place before the upstream output is linked.
            base.addInput((GardaRaOutput)input);
        }

        [LineNumberTable(new byte[] { 159, 138, 98, 110, 110 })]
        public Depacketizer() : base(new Format())
        {
            setPacketizationMode(PacketizationMode.getDefault());
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        protected internal virtual VideoFragment __n45366737cb9cce0e4536c963(RtpPacketHeader rph, DataBuffer db)
        {
            // Bridge that forwards to doCreateFragment.
            return doCreateFragment(rph, db);
        }

        [LineNumberTable(49)]
        protected internal override void doDestroy()
        {
        }

        [LineNumberTable(new byte[] 
        {
            159, 126, 65, 69, 107, 100, 131, 99, 105, 126, 105, 100, 100, 131, 104
        })]
        protected internal override Error doProcessSdpMediaDescription(global::valmebex.mitavik.sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription)
        {
            // The base class checks the description first, and any error it finds stops the
            // process before the mode is negotiated.
            Error error = base.doProcessSdpMediaDescription(mediaDescription, isOffer, isLocalDescription);
            if (error != null)
            {
                return error;
            }
            int packetizationMode = 0;
            // The holder acts as an out parameter, because negotiatePacketizationMode writes the
            // chosen mode into it.
            IntegerHolder integerHolder = new IntegerHolder(packetizationMode);
            Error negotiationError = Utility.negotiatePacketizationMode(mediaDescription, isOffer, isLocalDescription, (VideoFormat)getInputFormat(), getPacketizationMode(), integerHolder);
            packetizationMode = integerHolder.getValue();
            // The holder is read before this check, but the mode is only stored when negotiation
            // returned no error, so a failed negotiation keeps the previous mode.
            if (negotiationError != null)
            {
                return negotiationError;
            }
            setPacketizationMode(packetizationMode);
            return null;
        }

        [HideFromJava]
        static Depacketizer()
        {
            // Makes sure the base class's static setup has run before this type is used.
            VideoDepacketizer.ensureInitialized();
        }

        [LineNumberTable(95)]
        public virtual int getPacketizationMode()
        {
            return _packetizationMode;
        }

        [LineNumberTable(40)]
        protected internal override VideoFragment doCreateFragment(RtpPacketHeader header, DataBuffer dataBuffer)
        {
            // The payload is trimmed with trimAud before it is wrapped, so the fragment keeps only
            // the trimmed data.
            return new Fragment(header, Utility.trimAud(dataBuffer));
        }

        [LineNumberTable(86)]
        public override string getLabel()
        {
            return "H.264 Depacketizer";
        }

        [LineNumberTable(105)]
        protected internal override bool isKeyFrame(DataBuffer inputBuffer)
        {
            return Utility.isKeyFrame(inputBuffer);
        }
    }
}
