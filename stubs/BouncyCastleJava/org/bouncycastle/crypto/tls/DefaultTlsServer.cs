// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
using System.Collections.Generic;

namespace org.bouncycastle.crypto.tls
{
    /// <summary>
    /// A TLS/DTLS server: subclasses choose the cipher suites, versions, extensions, credentials and the certificate
    /// request. The handshake itself runs in BouncyCastle.Cryptography through a peer that asks this object at each step.
    /// </summary>
    public abstract class DefaultTlsServer : java.lang.Object, TlsServer
    {
        protected internal TlsContext context;
        protected internal java.util.Vector supportedSignatureAlgorithms;
        protected internal ProtocolVersion serverVersion;
        internal readonly Peer peer;

        protected DefaultTlsServer()
        {
            peer = new Peer(this);
        }

        protected internal virtual int[] getCipherSuites() => peer.BaseGetCipherSuites();

        protected internal virtual ProtocolVersion getMaximumVersion() => ProtocolVersion.DTLSv12;

        protected internal virtual ProtocolVersion getMinimumVersion() => ProtocolVersion.DTLSv10;

        public virtual CertificateRequest getCertificateRequest() => null;

        /// <summary>Called only when a certificate was requested; a server that requests one overrides this.</summary>
        public virtual void notifyClientCertificate(Certificate clientCertificate) => throw new TlsFatalAlert(AlertDescription.internal_error);

        public virtual void processClientExtensions(java.util.Hashtable clientExtensions) => peer.BaseProcessClientExtensions(TlsBridge.ToBc(clientExtensions));

        public virtual java.util.Hashtable getServerExtensions() => TlsBridge.ToJava(peer.BaseGetServerExtensions());

        protected internal virtual TlsSignerCredentials getECDSASignerCredentials() => throw new TlsFatalAlert(AlertDescription.internal_error);

        protected internal virtual TlsSignerCredentials getRSASignerCredentials() => throw new TlsFatalAlert(AlertDescription.internal_error);

        protected internal virtual TlsEncryptionCredentials getRSAEncryptionCredentials() => throw new TlsFatalAlert(AlertDescription.internal_error);

        internal sealed class Peer : Org.BouncyCastle.Tls.DefaultTlsServer
        {
            private readonly DefaultTlsServer owner;

            internal Peer(DefaultTlsServer owner) : base(new Org.BouncyCastle.Tls.Crypto.Impl.BC.BcTlsCrypto(new Org.BouncyCastle.Security.SecureRandom()))
            {
                this.owner = owner;
            }

            public override void Init(Org.BouncyCastle.Tls.TlsServerContext context)
            {
                base.Init(context);
                owner.context = new TlsBridge.Context(context);
            }

            protected override Org.BouncyCastle.Tls.ProtocolVersion[] GetSupportedVersions() =>
                owner.getMaximumVersion().bc.DownTo(owner.getMinimumVersion().bc);

            public override int[] GetCipherSuites() => TlsBridge.Call(() => owner.getCipherSuites());

            internal int[] BaseGetCipherSuites() => base.GetCipherSuites();

            public override Org.BouncyCastle.Tls.ProtocolVersion GetServerVersion()
            {
                var version = base.GetServerVersion();
                owner.serverVersion = ProtocolVersion.From(version);
                return version;
            }

            public override void ProcessClientExtensions(IDictionary<int, byte[]> clientExtensions)
            {
                owner.supportedSignatureAlgorithms = TlsBridge.ToJavaAlgorithms(Org.BouncyCastle.Tls.TlsExtensionsUtilities.GetSignatureAlgorithmsExtension(clientExtensions));
                TlsBridge.Call(() => owner.processClientExtensions(TlsBridge.ToJava(clientExtensions)));
            }

            internal void BaseProcessClientExtensions(IDictionary<int, byte[]> clientExtensions) => base.ProcessClientExtensions(clientExtensions);

            public override IDictionary<int, byte[]> GetServerExtensions() => TlsBridge.Call(() => TlsBridge.ToBc(owner.getServerExtensions()));

            internal IDictionary<int, byte[]> BaseGetServerExtensions() => base.GetServerExtensions();

            public override Org.BouncyCastle.Tls.CertificateRequest GetCertificateRequest() => TlsBridge.Call(() => owner.getCertificateRequest()?.ToBc());

            public override void NotifyClientCertificate(Org.BouncyCastle.Tls.Certificate clientCertificate) =>
                TlsBridge.Call(() => owner.notifyClientCertificate(Certificate.From(clientCertificate)));

            protected override Org.BouncyCastle.Tls.TlsCredentialedSigner GetECDsaSignerCredentials() =>
                TlsBridge.Call(() => (Org.BouncyCastle.Tls.TlsCredentialedSigner)((TlsBridge.ICredentials)owner.getECDSASignerCredentials())?.Bc);

            protected override Org.BouncyCastle.Tls.TlsCredentialedSigner GetRsaSignerCredentials() =>
                TlsBridge.Call(() => (Org.BouncyCastle.Tls.TlsCredentialedSigner)((TlsBridge.ICredentials)owner.getRSASignerCredentials())?.Bc);

            protected override Org.BouncyCastle.Tls.TlsCredentialedDecryptor GetRsaEncryptionCredentials() =>
                TlsBridge.Call(() => (Org.BouncyCastle.Tls.TlsCredentialedDecryptor)((TlsBridge.ICredentials)owner.getRSAEncryptionCredentials())?.Bc);

            public override void NotifyHandshakeComplete()
            {
                base.NotifyHandshakeComplete();
                ((TlsBridge.Context)owner.context).OnHandshakeComplete();
            }

            public override void NotifyAlertRaised(short alertLevel, short alertDescription, string message, System.Exception cause) =>
                TlsBridge.NotifyAlert(owner, "notifyAlertRaised", alertLevel, alertDescription, message, cause);

            public override void NotifyAlertReceived(short alertLevel, short alertDescription) =>
                TlsBridge.NotifyAlert(owner, "notifyAlertReceived", alertLevel, alertDescription);
        }
    }
}
