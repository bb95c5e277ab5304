// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    /// <summary>The use_srtp extension (RFC 5764 4.1.1): the protection profiles offered or chosen, and the MKI.</summary>
    public class UseSRTPData : java.lang.Object
    {
        private readonly int[] protectionProfiles;
        private readonly byte[] mki;

        public UseSRTPData(int[] protectionProfiles, byte[] mki)
        {
            this.protectionProfiles = protectionProfiles;
            this.mki = mki ?? new byte[0];
        }

        public virtual int[] getProtectionProfiles() => protectionProfiles;

        public virtual byte[] getMki() => mki;
    }
}
