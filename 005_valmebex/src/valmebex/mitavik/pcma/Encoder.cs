/*
 * Compresses 16-bit linear PCM into PCMA (G.711 A-law) as one element of an audio chain. A frame
 * arrives through the generic doProcessFrame override and is narrowed to audio types. Each 16-bit
 * sample is packed through pcma.Codec.compress into one byte of a buffer half the input length,
 * and that buffer is added to the same frame before raiseFrame passes it on. The class keeps no
 * fields of its own, so frames are independent.
 */
namespace valmebex {
    namespace mitavik {
        namespace pcma {
            [IKVM.Attributes.SourceFileAttribute("Encoder.java")]
            [IKVM.Attributes.InnerClassAttribute(innerClassName = "fm.mitavik.pcma.Encoder$1", outerClassName = "fm.mitavik.pcma.Encoder")]
            public partial class Encoder : valmebex.mitavik.AudioEncoder {
                /// <summary>
                /// Output length is the input length divided by two, rounded down, and the loop
                /// runs over output positions, reading two input bytes for each. For example, 321
                /// input bytes give 160 output bytes, with j reaching 318, so the trailing odd byte
                /// is ignored. A 0- or 1-byte input gives an empty buffer.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 134, 98, 104, 127, 0, 99, 108, 117, 5, 199 })]
                private valmebex.mitavik.AudioBuffer encode(valmebex.mitavik.AudioBuffer inputBuffer) {
                    valmebex.mitavik.DataBuffer input = inputBuffer.getDataBuffer();
                    // Integer division drops a trailing odd byte, so the read16 calls below never
                    // read past the input.
                    valmebex.mitavik.DataBuffer output = valmebex.mitavik.DataBuffer.allocate(input.getLength() / 2, ((valmebex.mitavik.AudioFormat)(object)getOutputFormat()).getLittleEndian());
                    int i = 0;
                    int j = 0;
                    // The loop is bounded by the output length, not the input length, which keeps
                    // j + 1 inside the input.
                    while (i < output.getLength()) {
                        output.write8(valmebex.mitavik.pcma.Codec.compress(input.read16(j)), i);
                        i++;
                        j += 2;
                    }
                    return new valmebex.mitavik.AudioBuffer(output, (valmebex.mitavik.AudioFormat)(object)getOutputFormat());
                }
                
                /// <summary>
                /// The input format is PCM and the output format is PCMA, the mirror of the
                /// decoder, and both come from one config so clock rate and channel count stay the
                /// same.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 125, 130, 117 })]
                public Encoder(valmebex.mitavik.AudioConfig config) : base(new valmebex.mitavik.pcm.Format(config), new valmebex.mitavik.pcma.Format(config)) {
                }
                
                /// <summary>
                /// Adds the encoded buffer to the incoming frame and raises that frame downstream.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 136, 98, 105, 100, 104, 138 })]
                protected internal virtual void doProcessFrame(valmebex.mitavik.AudioFrame frame, valmebex.mitavik.AudioBuffer inputBuffer) {
                    valmebex.mitavik.AudioBuffer result = encode(inputBuffer);
                    if (result != null) {
                        frame.addBuffer(result);
                        raiseFrame(frame);
                    }
                }
                
                [IKVM.Attributes.LineNumberTableAttribute(15)]
                protected internal override void doDestroy() {
                }
                
                /// <summary>
                /// The config comes from the upstream element, and that element is attached only
                /// after the formats exist.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 130, 130, 111, 106 })]
                public Encoder(valmebex.mitavik.IAudioOutput input) : this(input.getConfig()) {
                    addInput(input);
                }
                
                /// <summary>
                /// With no arguments, the encoder uses the config of a default PCMA format.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 127, 66, 115 })]
                public Encoder() : this(new valmebex.mitavik.pcma.Format().getConfig()) {
                }
                
                [IKVM.Attributes.LineNumberTableAttribute(79)]
                public override string getLabel() {
                    return "PCMA (G.711a) Encoder";
                }
                
                /// <summary>
                /// Casts the generic frame and buffer to audio types. Any other type throws
                /// InvalidCastException before encoding starts.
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
