// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    /// <summary>A certificate and the RSA private key that decrypts the client's premaster secret.</summary>
    public class DefaultTlsEncryptionCredentials : java.lang.Object, TlsEncryptionCredentials, TlsBridge.ICredentials
    {
        private readonly Org.BouncyCastle.Tls.TlsCredentials bc;

        public DefaultTlsEncryptionCredentials(TlsContext context, Certificate certificate, org.bouncycastle.crypto.@params.AsymmetricKeyParameter privateKey)
        {
            var crypto = (Org.BouncyCastle.Tls.Crypto.Impl.BC.BcTlsCrypto)((TlsBridge.Context)context).bc.Crypto;
            bc = new Org.BouncyCastle.Tls.Crypto.Impl.BC.BcDefaultTlsCredentialedDecryptor(crypto, certificate.ToBc(crypto), (Org.BouncyCastle.Crypto.AsymmetricKeyParameter)privateKey.toBc());
        }

        Org.BouncyCastle.Tls.TlsCredentials TlsBridge.ICredentials.Bc => bc;
    }
}
