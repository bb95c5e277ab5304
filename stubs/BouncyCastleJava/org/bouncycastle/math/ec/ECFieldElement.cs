// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.math.ec
{
    public class ECFieldElement : java.lang.Object
    {
        internal readonly Org.BouncyCastle.Math.EC.ECFieldElement Bc;

        internal ECFieldElement(Org.BouncyCastle.Math.EC.ECFieldElement bc)
        {
            Bc = bc;
        }

        public java.math.BigInteger toBigInteger() => Convert.ToJava(Bc.ToBigInteger());

        /// <summary>The value in big-endian form, padded to the field size.</summary>
        public byte[] getEncoded() => Bc.GetEncoded();
    }
}
