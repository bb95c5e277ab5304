// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.math.ec
{
    public class ECPoint : java.lang.Object
    {
        internal readonly Org.BouncyCastle.Math.EC.ECPoint Bc;

        internal ECPoint(Org.BouncyCastle.Math.EC.ECPoint bc)
        {
            Bc = bc;
        }

        public ECFieldElement getAffineXCoord() => new ECFieldElement(Bc.Normalize().AffineXCoord);

        public ECFieldElement getAffineYCoord() => new ECFieldElement(Bc.Normalize().AffineYCoord);

        public byte[] getEncoded(bool compressed) => Bc.GetEncoded(compressed);
    }
}
