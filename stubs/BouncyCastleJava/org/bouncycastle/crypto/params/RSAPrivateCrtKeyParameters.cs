// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.@params
{
    public class RSAPrivateCrtKeyParameters : AsymmetricKeyParameter
    {
        private readonly Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters bc;

        public RSAPrivateCrtKeyParameters(java.math.BigInteger modulus, java.math.BigInteger publicExponent, java.math.BigInteger privateExponent, java.math.BigInteger p, java.math.BigInteger q, java.math.BigInteger dP, java.math.BigInteger dQ, java.math.BigInteger qInv) : base(true)
        {
            bc = new Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters(Convert.ToBc(modulus), Convert.ToBc(publicExponent), Convert.ToBc(privateExponent), Convert.ToBc(p), Convert.ToBc(q), Convert.ToBc(dP), Convert.ToBc(dQ), Convert.ToBc(qInv));
        }

        public override Org.BouncyCastle.Crypto.ICipherParameters toBc() => bc;
    }
}
