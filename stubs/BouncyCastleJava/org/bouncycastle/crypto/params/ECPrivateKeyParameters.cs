// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.@params
{
    public class ECPrivateKeyParameters : AsymmetricKeyParameter
    {
        internal readonly Org.BouncyCastle.Crypto.Parameters.ECPrivateKeyParameters Bc;

        public ECPrivateKeyParameters(java.math.BigInteger d, ECDomainParameters parameters) : base(true)
        {
            Bc = new Org.BouncyCastle.Crypto.Parameters.ECPrivateKeyParameters(Convert.ToBc(d), parameters.Bc);
        }

        internal ECPrivateKeyParameters(Org.BouncyCastle.Crypto.Parameters.ECPrivateKeyParameters bc) : base(true)
        {
            Bc = bc;
        }

        public java.math.BigInteger getD() => Convert.ToJava(Bc.D);

        public ECDomainParameters getParameters() => new ECDomainParameters(Bc.Parameters);

        public override Org.BouncyCastle.Crypto.ICipherParameters toBc() => Bc;
    }
}
