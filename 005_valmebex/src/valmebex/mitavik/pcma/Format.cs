/*
 * Defines the PCMA format as a G.711 format with a fixed name and a fixed static payload type. The
 * two convenience constructors both lead into the clock rate and channel count one, so every
 * instance gets the same name and payload type.
 */
namespace valmebex {
    namespace mitavik {
        namespace pcma {
            /// <summary>
            /// Represents a PCMA media format that can be connected to other media elements.
            /// </summary>
            [IKVM.Attributes.SourceFileAttribute("Format.java")]
            public partial class Format : valmebex.mitavik.g711.Format {
                /// <summary>
                /// Copies only the clock rate and channel count from the config.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 135, 66, 117 })]
                public Format(valmebex.mitavik.AudioConfig config) : this(config.getClockRate(), config.getChannelCount()) {
                }
                
                /// <summary>
                /// Starts from the shared G.711 default config.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 133, 98, 110 })]
                public Format() : this(valmebex.mitavik.g711.Format.getDefaultConfig()) {
                }
                
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 138, 98, 112, 106 })]
                public Format(int clockRate, int channelCount) : base(valmebex.mitavik.AudioFormat.getPcmaName(), clockRate, channelCount) {
                    // 8 is the static RTP payload type for PCMA.
                    setStaticPayloadType(8);
                }
            }
        }
    }
}
