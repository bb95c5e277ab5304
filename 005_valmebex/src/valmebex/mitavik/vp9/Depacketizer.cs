/*
 * Rebuilds VP9 video from RTP packets by specialising VideoDepacketizer. The constructor gives the
 * base type a VP9 Format. doCreateFragment wraps each packet header and payload in a VP9 Fragment,
 * and isKeyFrame passes the data buffer to Utility.isKeyFrame. A sequence-numbering flag is kept
 * behind a public getter and a private setter. The second constructor also registers an upstream
 * output as this stage's input.
 */
using ms = System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex.mitavik.vp9 {
    [Signature("Lfm/mitavik/VideoDepacketizer<Lfm/mitavik/vp9/Fragment;>;")]
    public partial class Depacketizer : VideoDepacketizer {
        /// <summary>
        /// Starts as false. It is exposed through getSequenceNumberingViolated, and in this file it
        /// is written only through setSequenceNumberingViolated.
        /// </summary>
        private bool _sequenceNumberingViolated;

        [HideFromJava]
        static Depacketizer() => VideoDepacketizer.ensureInitialized();

        /// <summary>
        /// The body is empty. Calling it runs the static constructor if it has not run yet, and
        /// that initialises the base type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void ensureClassInitialized() { }

        [LineNumberTable(new byte[] {159, 135, 66, 110})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Depacketizer() : base((VideoFormat) new valmebex.mitavik.vp9.Format()) { }

        [LineNumberTable(39)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override VideoFragment doCreateFragment(RtpPacketHeader header, DataBuffer dataBuffer) => 
            (valmebex.mitavik.vp9.Fragment) new valmebex.mitavik.vp9.Fragment(header, dataBuffer);

        [LineNumberTable(new byte[] {159, 138, 130, 105, 106})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Depacketizer(IVideoOutput input) : this() {
            // The cast throws InvalidCastException for any IVideoOutput that is not a
            // GardaRaOutput, so construction fails.
            base.addInput((GardaRaOutput) input);
        }

        [LineNumberTable(48)]
        protected internal override void doDestroy() { }

        [LineNumberTable(56)]
        public override string getLabel() => "VP9 Depacketizer";

        /// <summary>
        /// Returns the stored flag unchanged, which is false until the setter has stored true.
        /// </summary>
        [LineNumberTable(66)]
        public virtual bool getSequenceNumberingViolated() => this._sequenceNumberingViolated;

        [LineNumberTable(76)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override bool isKeyFrame(DataBuffer inputBuffer) => 
            Utility.isKeyFrame(inputBuffer);

        [LineNumberTable(new byte[] {159, 122, 65, 67, 104})]
        private void setSequenceNumberingViolated(bool value) => this._sequenceNumberingViolated = value;

        /// <summary>
        /// Forwards to doCreateFragment, so overriding that method also changes this one's result.
        /// </summary>
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        protected internal virtual VideoFragment __n45366737cb9cce0e4536c963(RtpPacketHeader rph, DataBuffer db) => 
            this.doCreateFragment(rph, db);
    }
}
