// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    /// <summary>A certificate and the private key that signs for it in the handshake.</summary>
    public class DefaultTlsSignerCredentials : java.lang.Object, TlsSignerCredentials, TlsBridge.ICredentials
    {
        private readonly Org.BouncyCastle.Tls.TlsCredentials bc;

        public DefaultTlsSignerCredentials(TlsContext context, Certificate certificate, org.bouncycastle.crypto.@params.AsymmetricKeyParameter privateKey)
            : this(context, certificate, privateKey, null)
        {
        }

        public DefaultTlsSignerCredentials(TlsContext context, Certificate certificate, org.bouncycastle.crypto.@params.AsymmetricKeyParameter privateKey, SignatureAndHashAlgorithm signatureAndHashAlgorithm)
        {
            var bcContext = ((TlsBridge.Context)context).bc;
            var crypto = (Org.BouncyCastle.Tls.Crypto.Impl.BC.BcTlsCrypto)bcContext.Crypto;
            bc = new Org.BouncyCastle.Tls.Crypto.Impl.BC.BcDefaultTlsCredentialedSigner(new Org.BouncyCastle.Tls.Crypto.TlsCryptoParameters(bcContext), crypto,
                (Org.BouncyCastle.Crypto.AsymmetricKeyParameter)privateKey.toBc(), certificate.ToBc(crypto), signatureAndHashAlgorithm?.ToBc());
        }

        Org.BouncyCastle.Tls.TlsCredentials TlsBridge.ICredentials.Bc => bc;
    }
}
