/*
 * Converts PCMA (G.711 A-law) audio into 16-bit linear PCM as one element of an audio chain. A
 * frame arrives through the generic doProcessFrame override and is narrowed to audio types. Each
 * byte of its buffer is expanded through pcma.Codec.decompress into a new buffer of twice the
 * length, and that buffer is added to the same frame before raiseFrame passes it on. The class
 * holds no fields of its own, so frames are handled independently.
 */
namespace valmebex {
    namespace mitavik {
        namespace pcma {
            [IKVM.Attributes.SourceFileAttribute("Decoder.java")]
            [IKVM.Attributes.InnerClassAttribute(innerClassName = "fm.mitavik.pcma.Decoder$1", outerClassName = "fm.mitavik.pcma.Decoder")]
            public partial class Decoder : valmebex.mitavik.AudioDecoder {
                /// <summary>
                /// The input format is PCMA and the output format is PCM, both built from one
                /// config, so clock rate and channel count carry over and only the sample encoding
                /// changes.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 133, 130, 117 })]
                public Decoder(valmebex.mitavik.AudioConfig config) : base(new valmebex.mitavik.pcma.Format(config), new valmebex.mitavik.pcm.Format(config)) {
                }
                
                /// <summary>
                /// Each input byte becomes one 16-bit sample, so 160 input bytes give 320 output
                /// bytes, with i running 0 to 159 and j running 0 to 318 in steps of 2. Empty input
                /// gives an empty buffer.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 140, 130, 104, 127, 0, 99, 108, 117, 5, 199 })]
                private valmebex.mitavik.AudioBuffer decode(valmebex.mitavik.AudioBuffer inputBuffer) {
                    valmebex.mitavik.DataBuffer input = inputBuffer.getDataBuffer();
                    // The allocation takes the output format's little-endian flag, so the buffer
                    // matches the byte order that format declares.
                    valmebex.mitavik.DataBuffer output = valmebex.mitavik.DataBuffer.allocate(input.getLength() * 2, ((valmebex.mitavik.AudioFormat)(object)getOutputFormat()).getLittleEndian());
                    int i = 0;
                    int j = 0;
                    while (i < input.getLength()) {
                        output.write16(valmebex.mitavik.pcma.Codec.decompress(input.read8(i)), j);
                        i++;
                        j += 2;
                    }
                    return new valmebex.mitavik.AudioBuffer(output, (valmebex.mitavik.AudioFormat)(object)getOutputFormat());
                }
                
                /// <summary>
                /// Reuses the incoming frame by adding the decoded buffer to it, then raises it
                /// downstream.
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
                /// Takes its config from the upstream element so the formats match it, and connects
                /// that element only after the chained constructor has set the formats.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 136, 162, 111, 106 })]
                public Decoder(valmebex.mitavik.IAudioOutput input) : this(input.getConfig()) {
                    addInput(input);
                }
                
                /// <summary>
                /// With no arguments, the config of a default PCMA format is used.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 131, 162, 115 })]
                public Decoder() : this(new valmebex.mitavik.pcma.Format().getConfig()) {
                }
                
                [IKVM.Attributes.LineNumberTableAttribute(56)]
                protected internal override void doDestroy() {
                }
                
                [IKVM.Attributes.LineNumberTableAttribute(79)]
                public override string getLabel() {
                    return "PCMA (G.711a) Decoder";
                }
                
                /// <summary>
                /// Narrows the generic frame and buffer to audio types. A non-audio argument throws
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
