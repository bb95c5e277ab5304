// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.asn1.x509
{
    /// <summary>An X.509 certificate structure, held as its DER encoding.</summary>
    public class Certificate : java.lang.Object
    {
        private readonly byte[] encoded;

        internal Certificate(byte[] encoded)
        {
            this.encoded = encoded;
        }

        public virtual byte[] getEncoded() => (byte[])encoded.Clone();
    }
}
