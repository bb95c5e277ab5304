// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle
{
    /// <summary>Moves numbers between java.math.BigInteger and Org.BouncyCastle.Math.BigInteger (both two's complement, big-endian).</summary>
    internal static class Convert
    {
        internal static Org.BouncyCastle.Math.BigInteger ToBc(java.math.BigInteger value) =>
            value == null ? null : new Org.BouncyCastle.Math.BigInteger(value.toByteArray());

        internal static java.math.BigInteger ToJava(Org.BouncyCastle.Math.BigInteger value) =>
            value == null ? null : new java.math.BigInteger(value.ToByteArray());
    }
}
