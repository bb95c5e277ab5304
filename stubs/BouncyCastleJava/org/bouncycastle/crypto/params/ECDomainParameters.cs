// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.@params
{
    public class ECDomainParameters : java.lang.Object
    {
        internal readonly Org.BouncyCastle.Crypto.Parameters.ECDomainParameters Bc;

        public ECDomainParameters(math.ec.ECCurve curve, math.ec.ECPoint G, java.math.BigInteger n, java.math.BigInteger h)
        {
            Bc = new Org.BouncyCastle.Crypto.Parameters.ECDomainParameters(curve.Bc, G.Bc, Convert.ToBc(n), Convert.ToBc(h));
        }

        internal ECDomainParameters(Org.BouncyCastle.Crypto.Parameters.ECDomainParameters bc)
        {
            Bc = bc;
        }

        public math.ec.ECCurve getCurve() => new math.ec.ECCurve(Bc.Curve);

        public math.ec.ECPoint getG() => new math.ec.ECPoint(Bc.G);

        public java.math.BigInteger getN() => Convert.ToJava(Bc.N);

        public java.math.BigInteger getH() => Convert.ToJava(Bc.H);
    }
}
