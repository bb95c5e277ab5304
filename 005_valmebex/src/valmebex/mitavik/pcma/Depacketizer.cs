/*
 * Specializes BasicAudioDepacketizer for PCMA. It only hands the base class a PCMA format built
 * from the chosen config and supplies a label, and all processing is inherited.
 */
namespace valmebex {
    namespace mitavik {
        namespace pcma {
            [IKVM.Attributes.SourceFileAttribute("Depacketizer.java")]
            [IKVM.Attributes.InnerClassAttribute(innerClassName = "fm.mitavik.pcma.Depacketizer$1", outerClassName = "fm.mitavik.pcma.Depacketizer")]
            public partial class Depacketizer : valmebex.mitavik.BasicAudioDepacketizer {
                /// <summary>
                /// Builds the PCMA format from the config so its clock rate and channel count match
                /// the rest of the chain.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 138, 66, 111 })]
                public Depacketizer(valmebex.mitavik.AudioConfig config) : base(new valmebex.mitavik.pcma.Format(config)) {
                }
                
                /// <summary>
                /// Reads the config from the upstream element and then connects to it, once the
                /// format is already in place.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 136, 130, 111, 106 })]
                public Depacketizer(valmebex.mitavik.IAudioOutput input) : this(input.getConfig()) {
                    addInput(input);
                }
                
                /// <summary>
                /// Falls back to the config of a default PCMA format when neither a config nor an
                /// upstream element is given.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 133, 66, 115 })]
                public Depacketizer() : this(new valmebex.mitavik.pcma.Format().getConfig()) {
                }
                
                [IKVM.Attributes.LineNumberTableAttribute(45)]
                public override string getLabel() {
                    return "PCMA (G.711a) Depacketizer";
                }
            }
        }
    }
}
