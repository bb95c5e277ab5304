// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public class DigitallySigned : java.lang.Object
    {
        internal readonly Org.BouncyCastle.Tls.DigitallySigned bc;

        internal DigitallySigned(Org.BouncyCastle.Tls.DigitallySigned bc)
        {
            this.bc = bc;
        }

        public virtual byte[] getSignature() => bc.Signature;
    }
}
