// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.@params
{
    public class ECPublicKeyParameters : AsymmetricKeyParameter
    {
        internal readonly Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters Bc;

        public ECPublicKeyParameters(math.ec.ECPoint q, ECDomainParameters parameters) : base(false)
        {
            Bc = new Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters(q.Bc, parameters.Bc);
        }

        internal ECPublicKeyParameters(Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters bc) : base(false)
        {
            Bc = bc;
        }

        public math.ec.ECPoint getQ() => new math.ec.ECPoint(Bc.Q);

        public ECDomainParameters getParameters() => new ECDomainParameters(Bc.Parameters);

        public override Org.BouncyCastle.Crypto.ICipherParameters toBc() => Bc;
    }
}
