// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.spec.RSAPrivateCrtKeySpec.
namespace java.security.spec
{
    public class RSAPrivateCrtKeySpec : java.lang.Object, KeySpec
    {
        private readonly java.math.BigInteger modulus, publicExponent, privateExponent, primeP, primeQ, primeExponentP, primeExponentQ, crtCoefficient;

        public RSAPrivateCrtKeySpec(java.math.BigInteger modulus, java.math.BigInteger publicExponent, java.math.BigInteger privateExponent,
            java.math.BigInteger primeP, java.math.BigInteger primeQ, java.math.BigInteger primeExponentP, java.math.BigInteger primeExponentQ,
            java.math.BigInteger crtCoefficient)
        {
            this.modulus = modulus;
            this.publicExponent = publicExponent;
            this.privateExponent = privateExponent;
            this.primeP = primeP;
            this.primeQ = primeQ;
            this.primeExponentP = primeExponentP;
            this.primeExponentQ = primeExponentQ;
            this.crtCoefficient = crtCoefficient;
        }

        public java.math.BigInteger getModulus() => modulus;

        public java.math.BigInteger getPublicExponent() => publicExponent;

        public java.math.BigInteger getPrivateExponent() => privateExponent;

        public java.math.BigInteger getPrimeP() => primeP;

        public java.math.BigInteger getPrimeQ() => primeQ;

        public java.math.BigInteger getPrimeExponentP() => primeExponentP;

        public java.math.BigInteger getPrimeExponentQ() => primeExponentQ;

        public java.math.BigInteger getCrtCoefficient() => crtCoefficient;
    }
}
