/*
 * Rebuilds VP8 video from RTP packets by specialising VideoDepacketizer. The constructor gives the
 * base type a VP8 Format. doCreateFragment wraps each packet header and its payload in a VP8
 * Fragment, and isKeyFrame passes the data buffer on to Utility.isKeyFrame. The second constructor
 * also registers an upstream output as this stage's input. doDestroy holds no cleanup.
 */
using ms = System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex.mitavik.vp8 {
    [Signature("Lfm/mitavik/VideoDepacketizer<Lfm/mitavik/vp8/Fragment;>;")]
    public class Depacketizer : VideoDepacketizer {
        /// <summary>
        /// The base type's ensureInitialized() runs before this class is first used.
        /// </summary>
        [HideFromJava]
        static Depacketizer() => VideoDepacketizer.ensureInitialized();

        /// <summary>
        /// The body is empty. Calling this static method forces the static constructor to run first
        /// if it has not run yet, and that constructor initialises the base type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void ensureClassInitialized() { }

        [LineNumberTable(new byte[] {159, 139, 162, 110})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Depacketizer() : base((VideoFormat) new valmebex.mitavik.vp8.Format()) { }

        [LineNumberTable(37)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override VideoFragment doCreateFragment(RtpPacketHeader header, DataBuffer dataBuffer) => 
            (valmebex.mitavik.vp8.Fragment) new valmebex.mitavik.vp8.Fragment(header, dataBuffer);

        [LineNumberTable(new byte[] {159, 136, 98, 105, 106})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Depacketizer(IVideoOutput input) : this() {
            // The cast throws InvalidCastException when the given output is not a GardaRaOutput,
            // so construction fails for any other IVideoOutput type.
            base.addInput((GardaRaOutput) input);
        }

        [LineNumberTable(46)]
        protected internal override void doDestroy() { }

        [LineNumberTable(54)]
        public override string getLabel() => "VP8 Depacketizer";

        [LineNumberTable(64)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override bool isKeyFrame(DataBuffer inputBuffer) => 
            Utility.isKeyFrame(inputBuffer);

        /// <summary>
        /// Forwards to doCreateFragment, so an override of that method also changes what this one
        /// returns.
        /// </summary>
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        protected internal virtual VideoFragment __n45366737cb9cce0e4536c963(RtpPacketHeader rph, DataBuffer db) => 
            this.doCreateFragment(rph, db);
    }
}
