/*
 * Specializes BasicAudioPacketizer for PCMA. It gives the base class a PCMA format built from the
 * chosen config and a label, and all packetizing is inherited.
 */
namespace valmebex {
    namespace mitavik {
        namespace pcma {
            [IKVM.Attributes.SourceFileAttribute("Packetizer.java")]
            [IKVM.Attributes.InnerClassAttribute(innerClassName = "fm.mitavik.pcma.Packetizer$1", outerClassName = "fm.mitavik.pcma.Packetizer")]
            public partial class Packetizer : valmebex.mitavik.BasicAudioPacketizer {
                /// <summary>
                /// Builds the PCMA format from the config so clock rate and channel count agree
                /// with the elements around it.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 133, 66, 111 })]
                public Packetizer(valmebex.mitavik.AudioConfig config) : base(new valmebex.mitavik.pcma.Format(config)) {
                }
                
                [IKVM.Attributes.LineNumberTableAttribute(15)]
                public override string getLabel() {
                    return "PCMA (G.711a) Packetizer";
                }
                
                /// <summary>
                /// Takes the config from the upstream element, then connects to it after the format
                /// has been created.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 136, 98, 111, 106 })]
                public Packetizer(valmebex.mitavik.IAudioOutput input) : this(input.getConfig()) {
                    addInput(input);
                }
                
                /// <summary>
                /// Uses the config of a default PCMA format when nothing is supplied.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 131, 98, 115 })]
                public Packetizer() : this(new valmebex.mitavik.pcma.Format().getConfig()) {
                }
            }
        }
    }
}
