// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.asn1.x9
{
    public class X9ECParameters : java.lang.Object
    {
        internal readonly Org.BouncyCastle.Asn1.X9.X9ECParameters Bc;

        internal X9ECParameters(Org.BouncyCastle.Asn1.X9.X9ECParameters bc)
        {
            Bc = bc;
        }

        public math.ec.ECCurve getCurve() => new math.ec.ECCurve(Bc.Curve);

        public math.ec.ECPoint getG() => new math.ec.ECPoint(Bc.G);

        public java.math.BigInteger getN() => Convert.ToJava(Bc.N);

        public java.math.BigInteger getH() => Convert.ToJava(Bc.H);
    }
}
