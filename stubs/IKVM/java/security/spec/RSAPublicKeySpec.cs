// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.spec.RSAPublicKeySpec.
namespace java.security.spec
{
    public class RSAPublicKeySpec : java.lang.Object, KeySpec
    {
        private readonly java.math.BigInteger modulus;
        private readonly java.math.BigInteger publicExponent;

        public RSAPublicKeySpec(java.math.BigInteger modulus, java.math.BigInteger publicExponent)
        {
            this.modulus = modulus;
            this.publicExponent = publicExponent;
        }

        public java.math.BigInteger getModulus() => modulus;

        public java.math.BigInteger getPublicExponent() => publicExponent;
    }
}
