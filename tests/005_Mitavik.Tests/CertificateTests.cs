using valmebex.mitavik;
using Xunit;

namespace Mitavik.Tests
{
    public class CertificateTests
    {
        private static long Seconds(java.util.Date date) => date.getTime() / 1000;

        [Fact]
        public void RsaCertificateMadeWrittenAndReadBack()
        {
            RsaKey key = RsaCrypto.createKey(1024);
            var expiration = new java.util.Date(java.lang.System.currentTimeMillis() + 30L * 24 * 3600 * 1000);
            var certificate = TlsCertificate.generateCertificate("issuer.test", "subject.test", expiration, key);

            byte[] der = certificate.getBytes();
            Assert.Equal(0x30, der[0]); // an ASN.1 SEQUENCE
            Assert.True(certificate.getIsSealed());

            var back = TlsCertificate.parseBytes(der);
            Assert.NotNull(back);
            Assert.Equal("issuer.test", back.getIssuerName());
            Assert.Equal("subject.test", back.getSubjectName());
            Assert.Equal(Seconds(certificate.getEffectiveDate()), Seconds(back.getEffectiveDate()));
            Assert.Equal(Seconds(expiration), Seconds(back.getExpirationDate()));
            Assert.Equal(certificate.getSerialNumber(), back.getSerialNumber());
            Assert.Equal(der, back.getBytes());
            Assert.Equal(certificate.calculateFingerprint(Fingerprint.getSha256Algorithm()).getValue(),
                back.calculateFingerprint(Fingerprint.getSha256Algorithm()).getValue());

            // the certificate carries the public half of the key, and its signature is the key's
            var publicKey = Assert.IsType<RsaKey>(back.getKey());
            Assert.False(publicKey.hasPrivate());
            Assert.Equal(key.getModulus(), publicKey.getModulus());
            Assert.Equal(key.getPublicExponent(), publicKey.getPublicExponent());
            var x509 = back.toX509();
            byte[] tbs = x509.getTbsCertificate().getSourceAsn().getSourceData().toArray();
            Assert.True(publicKey.verify(tbs, x509.getSignature(), x509.getSignatureAlgorithm()));
            tbs[tbs.Length - 1] ^= 1;
            Assert.False(publicKey.verify(tbs, x509.getSignature(), x509.getSignatureAlgorithm()));

            // the private key written out and read back makes the same certificate's key
            RsaKey keyBack = RsaKey.parseBytes(key.getBytes());
            var again = TlsCertificate.parseBytes(TlsCertificate.generateCertificate("issuer.test", "subject.test", keyBack).getBytes());
            Assert.Equal(key.getModulus(), ((RsaKey)again.getKey()).getModulus());
        }

        [Fact]
        public void EcdsaCertificateReadBackWithItsCurvePoint()
        {
            var certificate = TlsCertificate.generateCertificate("ec.test", AsymmetricKeyType.Ecdsa);
            var key = (EcdsaKey)certificate.getKey();

            var back = TlsCertificate.parseBytes(certificate.getBytes());

            Assert.Equal("ec.test", back.getSubjectName());
            var publicKey = Assert.IsType<EcdsaKey>(back.getKey());
            Assert.Equal(key.getNamedCurve(), publicKey.getNamedCurve());
            Assert.Equal(key.getPublicKey(), publicKey.getPublicKey());
            byte[] data = System.Text.Encoding.ASCII.GetBytes("payload");
            Assert.True(EcdsaCrypto.verify(data, EcdsaCrypto.sign(data, key), publicKey));
        }

        [Fact]
        public void BytesThatAreNoCertificateGiveNull()
        {
            var der = TlsCertificate.generateCertificate("x.test", AsymmetricKeyType.Ecdsa).getBytes();
            Assert.Null(TlsCertificate.parseBytes(new byte[] { 0x30, 0x03, 0x02, 0x01, 0x05 }));
            Assert.Null(TlsCertificate.parseBytes(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(der, der.Length / 2))));
        }
    }
}
