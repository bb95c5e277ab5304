/*
 * Specializes BasicAudioPacketizer for PCMU. It supplies a PCMU format built from the chosen
 * config and a label, and the packetizing itself is inherited.
 */
namespace valmebex {
    namespace mitavik {
        namespace pcmu {
            [IKVM.Attributes.SourceFileAttribute("Packetizer.java")]
            [IKVM.Attributes.InnerClassAttribute(innerClassName = "fm.mitavik.pcmu.Packetizer$1", outerClassName = "fm.mitavik.pcmu.Packetizer")]
            public partial class Packetizer : valmebex.mitavik.BasicAudioPacketizer {
                /// <summary>
                /// Builds the PCMU format from the config so clock rate and channel count agree
                /// with neighbouring elements.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 133, 66, 111 })]
                public Packetizer(valmebex.mitavik.AudioConfig config) : base(new valmebex.mitavik.pcmu.Format(config)) {
                }
                
                [IKVM.Attributes.LineNumberTableAttribute(15)]
                public override string getLabel() {
                    return "PCMU (G.711u) Packetizer";
                }
                
                /// <summary>
                /// Takes the config from the upstream element and connects to it after the format
                /// exists.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 136, 98, 111, 106 })]
                public Packetizer(valmebex.mitavik.IAudioOutput input) : this(input.getConfig()) {
                    addInput(input);
                }
                
                /// <summary>
                /// Uses the config of a default PCMU format when nothing is supplied.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 131, 98, 115 })]
                public Packetizer() : this(new valmebex.mitavik.pcmu.Format().getConfig()) {
                }
            }
        }
    }
}
