// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Random, Java's 48-bit linear congruential generator.
namespace java.util
{
    [global::System.Serializable]
    public class Random : java.lang.Object
    {
        private const long Multiplier = 0x5DEECE66DL;
        private const long Addend = 0xBL;
        private const long Mask = (1L << 48) - 1;
        private static long seedUniquifier = 8682522807148012L;
        private long seed;

        public Random()
            : this(NextUniquifier() ^ global::System.DateTime.UtcNow.Ticks * 100)
        {
        }

        public Random(long seed)
        {
            setSeed(seed);
        }

        private static long NextUniquifier()
        {
            lock (typeof(Random))
            {
                seedUniquifier *= 1181783497276652981L;
                return seedUniquifier;
            }
        }

        public virtual void setSeed(long seed)
        {
            lock (this)
            {
                this.seed = (seed ^ Multiplier) & Mask;
            }
        }

        protected internal virtual int next(int bits)
        {
            lock (this)
            {
                seed = (seed * Multiplier + Addend) & Mask;
                return (int)((ulong)seed >> (48 - bits));
            }
        }

        public virtual int nextInt()
        {
            return next(32);
        }

        public virtual int nextInt(int bound)
        {
            if (bound <= 0)
            {
                throw new java.lang.IllegalArgumentException("bound must be positive");
            }
            int r = next(31);
            int m = bound - 1;
            if ((bound & m) == 0)
            {
                return (int)((bound * (long)r) >> 31);
            }
            for (int u = r; u - (r = u % bound) + m < 0; u = next(31))
            {
            }
            return r;
        }

        public virtual long nextLong()
        {
            return ((long)next(32) << 32) + next(32);
        }

        public virtual bool nextBoolean()
        {
            return next(1) != 0;
        }

        public virtual double nextDouble()
        {
            return (((long)next(26) << 27) + next(27)) * (1.0 / (1L << 53));
        }

        public virtual void nextBytes(byte[] bytes)
        {
            for (int i = 0, len = bytes.Length; i < len;)
            {
                for (int rnd = nextInt(), n = global::System.Math.Min(len - i, 4); n-- > 0; rnd >>= 8)
                {
                    bytes[i++] = (byte)rnd;
                }
            }
        }
    }
}
