namespace valmebex.mitavik.pcmu
{
    /// <summary>
    /// G.711 mu-law: 16-bit linear PCM samples to 8-bit mu-law and back (ITU-T G.711, bias 0x84, clip 32635).
    /// </summary>
    public class Codec
    {
        private const int bias = 0x84;
        private const int clip = 32635;

        /// <summary>
        /// Compresses one 16-bit sample (the low 16 bits of <paramref name="sample"/>, two's complement) to a mu-law byte.
        /// </summary>
        public static int compress(int sample)
        {
            int pcm = (short)sample;
            int sign = 0;
            if (pcm < 0)
            {
                pcm = -pcm;
                sign = 0x80;
            }
            if (pcm > clip)
            {
                pcm = clip;
            }
            pcm += bias;
            int exponent = 7;
            for (int expMask = 0x4000; (pcm & expMask) == 0 && exponent > 0; expMask >>= 1)
            {
                exponent--;
            }
            int mantissa = (pcm >> (exponent + 3)) & 0x0F;
            return ~(sign | (exponent << 4) | mantissa) & 0xFF;
        }

        /// <summary>
        /// Expands one mu-law byte to a 16-bit sample (returned as a signed int).
        /// </summary>
        public static int decompress(int ulaw)
        {
            ulaw = ~ulaw & 0xFF;
            int t = ((ulaw & 0x0F) << 3) + bias;
            t <<= (ulaw & 0x70) >> 4;
            return (ulaw & 0x80) != 0 ? bias - t : t - bias;
        }
    }
}
