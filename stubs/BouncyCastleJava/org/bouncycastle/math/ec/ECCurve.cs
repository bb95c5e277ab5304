// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.math.ec
{
    public class ECCurve : java.lang.Object
    {
        internal readonly Org.BouncyCastle.Math.EC.ECCurve Bc;

        internal ECCurve(Org.BouncyCastle.Math.EC.ECCurve bc)
        {
            Bc = bc;
        }

        public ECFieldElement fromBigInteger(java.math.BigInteger x) => new ECFieldElement(Bc.FromBigInteger(Convert.ToBc(x)));

        public ECPoint createPoint(java.math.BigInteger x, java.math.BigInteger y) => new ECPoint(Bc.CreatePoint(Convert.ToBc(x), Convert.ToBc(y)));

        public int getFieldSize() => Bc.FieldSize;
    }
}
