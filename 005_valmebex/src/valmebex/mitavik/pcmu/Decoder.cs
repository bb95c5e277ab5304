/*
 * Converts PCMU (G.711 u-law) audio into 16-bit linear PCM as one element of an audio chain. A
 * frame comes in through the generic doProcessFrame override and is narrowed to audio types. Each
 * byte of its buffer is expanded through pcmu.Codec.decompress into a buffer twice as long, which
 * is added to the same frame before raiseFrame sends it on. The class has no fields of its own, so
 * each frame is handled on its own.
 */
namespace valmebex {
    namespace mitavik {
        namespace pcmu {
            [IKVM.Attributes.SourceFileAttribute("Decoder.java")]
            [IKVM.Attributes.InnerClassAttribute(innerClassName = "fm.mitavik.pcmu.Decoder$1", outerClassName = "fm.mitavik.pcmu.Decoder")]
            public partial class Decoder : valmebex.mitavik.AudioDecoder {
                /// <summary>
                /// The input format is PCMU and the output format is PCM, both from one config, so
                /// only the sample encoding differs between them.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 133, 130, 117 })]
                public Decoder(valmebex.mitavik.AudioConfig config) : base(new valmebex.mitavik.pcmu.Format(config), new valmebex.mitavik.pcm.Format(config)) {
                }
                
                /// <summary>
                /// One input byte yields one 16-bit sample, so 80 input bytes become 160 output
                /// bytes, with i running 0 to 79 and j running 0 to 158. Empty input yields an
                /// empty buffer.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 140, 130, 104, 127, 0, 99, 108, 117, 5, 199 })]
                private valmebex.mitavik.AudioBuffer decode(valmebex.mitavik.AudioBuffer inputBuffer) {
                    valmebex.mitavik.DataBuffer input = inputBuffer.getDataBuffer();
                    // Passing the output format's little-endian flag makes the new buffer follow
                    // that format's byte order.
                    valmebex.mitavik.DataBuffer output = valmebex.mitavik.DataBuffer.allocate(input.getLength() * 2, ((valmebex.mitavik.AudioFormat)(object)getOutputFormat()).getLittleEndian());
                    int i = 0;
                    int j = 0;
                    while (i < input.getLength()) {
                        output.write16(valmebex.mitavik.pcmu.Codec.decompress(input.read8(i)), j);
                        i++;
                        j += 2;
                    }
                    return new valmebex.mitavik.AudioBuffer(output, (valmebex.mitavik.AudioFormat)(object)getOutputFormat());
                }
                
                /// <summary>
                /// Appends the decoded buffer to the incoming frame and raises it to downstream
                /// elements.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 126, 130, 105, 100, 104, 138 })]
                protected internal virtual void doProcessFrame(valmebex.mitavik.AudioFrame frame, valmebex.mitavik.AudioBuffer inputBuffer) {
                    valmebex.mitavik.AudioBuffer result = decode(inputBuffer);
                    if (result != null) {
                        frame.addBuffer(result);
                        raiseFrame(frame);
                    }
                }
                
                /// <summary>
                /// The upstream element supplies the config, and it is connected only after the
                /// chained constructor has set up the formats.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 136, 162, 111, 106 })]
                public Decoder(valmebex.mitavik.IAudioOutput input) : this(input.getConfig()) {
                    addInput(input);
                }
                
                /// <summary>
                /// Without arguments, the config of a default PCMU format is used.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 131, 162, 115 })]
                public Decoder() : this(new valmebex.mitavik.pcmu.Format().getConfig()) {
                }
                
                [IKVM.Attributes.LineNumberTableAttribute(56)]
                protected internal override void doDestroy() {
                }
                
                [IKVM.Attributes.LineNumberTableAttribute(79)]
                public override string getLabel() {
                    return "PCMU (G.711u) Decoder";
                }
                
                /// <summary>
                /// Narrows the generic frame and buffer to audio types. A mismatched type throws
                /// InvalidCastException before any decoding.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(8)]
                protected internal override void doProcessFrame(valmebex.mitavik.MediaFrame mf, valmebex.mitavik.MediaBuffer mb) {
                    this.doProcessFrame((valmebex.mitavik.AudioFrame) mf, (valmebex.mitavik.AudioBuffer)mb);
                }
            }
        }
    }
}
