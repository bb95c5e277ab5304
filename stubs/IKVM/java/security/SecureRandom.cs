// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.SecureRandom, drawing its bits from the system's cryptographic generator.
namespace java.security
{
    [global::System.Serializable]
    public class SecureRandom : java.util.Random
    {
        [global::System.NonSerialized]
        private global::System.Security.Cryptography.RandomNumberGenerator rng;

        public SecureRandom()
            : base(0L)
        {
        }

        public override void setSeed(long seed)
        {
            // The system generator keeps its own entropy; a seed only adds to it in Java, so it is ignored here.
        }

        protected internal override int next(int bits)
        {
            if (rng == null)
            {
                rng = global::System.Security.Cryptography.RandomNumberGenerator.Create();
            }
            byte[] b = new byte[4];
            lock (this)
            {
                rng.GetBytes(b);
            }
            int v = global::System.BitConverter.ToInt32(b, 0);
            return (int)((uint)v >> (32 - bits));
        }
    }
}
