namespace valmebex.mitavik.pcma
{
    /// <summary>
    /// G.711 A-law: 16-bit linear PCM samples to 8-bit A-law and back (ITU-T G.711, segment/quantization tables).
    /// </summary>
    public class Codec
    {
        private static readonly int[] segmentEnds = { 0xFF, 0x1FF, 0x3FF, 0x7FF, 0xFFF, 0x1FFF, 0x3FFF, 0x7FFF };

        /// <summary>
        /// Compresses one 16-bit sample (the low 16 bits of <paramref name="sample"/>, two's complement) to an A-law byte.
        /// </summary>
        public static int compress(int sample)
        {
            int pcm = (short)sample >> 3; // A-law works on 13 bits
            int mask;
            if (pcm >= 0)
            {
                mask = 0xD5;
            }
            else
            {
                mask = 0x55;
                pcm = -pcm - 1;
            }
            int seg = 0;
            while (seg < 8 && pcm > (segmentEnds[seg] >> 3))
            {
                seg++;
            }
            if (seg >= 8)
            {
                return 0x7F ^ mask;
            }
            int aval = seg << 4;
            aval |= seg < 2 ? (pcm >> 1) & 0x0F : (pcm >> seg) & 0x0F;
            return (aval ^ mask) & 0xFF;
        }

        /// <summary>
        /// Expands one A-law byte to a 16-bit sample (returned as a signed int).
        /// </summary>
        public static int decompress(int alaw)
        {
            alaw = (alaw ^ 0x55) & 0xFF;
            int t = (alaw & 0x0F) << 4;
            int seg = (alaw & 0x70) >> 4;
            switch (seg)
            {
                case 0:
                    t += 8;
                    break;
                case 1:
                    t += 0x108;
                    break;
                default:
                    t += 0x108;
                    t <<= seg - 1;
                    break;
            }
            return (alaw & 0x80) != 0 ? t : -t;
        }
    }
}
