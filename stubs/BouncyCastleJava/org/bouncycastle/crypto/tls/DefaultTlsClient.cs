// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
using System.Collections.Generic;

namespace org.bouncycastle.crypto.tls
{
    /// <summary>
    /// A TLS/DTLS client: subclasses choose the cipher suites, versions, extensions and authentication. The handshake
    /// itself runs in BouncyCastle.Cryptography through a peer that asks this object at each step.
    /// </summary>
    public abstract class DefaultTlsClient : java.lang.Object, TlsClient
    {
        protected internal TlsContext context;
        protected internal int[] namedCurves;
        protected internal short[] clientECPointFormats;
        internal readonly Peer peer;

        protected DefaultTlsClient()
        {
            peer = new Peer(this);
        }

        public virtual int[] getCipherSuites() => peer.BaseGetCipherSuites();

        public virtual ProtocolVersion getClientVersion() => ProtocolVersion.DTLSv12;

        public virtual ProtocolVersion getMinimumVersion() => ProtocolVersion.DTLSv10;

        public virtual TlsSession getSessionToResume() => null;

        public virtual java.util.Hashtable getClientExtensions() => TlsBridge.ToJava(peer.BaseGetClientExtensions());

        public virtual void processServerExtensions(java.util.Hashtable serverExtensions) => peer.BaseProcessServerExtensions(TlsBridge.ToBc(serverExtensions));

        public abstract TlsAuthentication getAuthentication();

        public virtual void notifyHandshakeComplete() => peer.BaseNotifyHandshakeComplete();

        internal sealed class Peer : Org.BouncyCastle.Tls.DefaultTlsClient
        {
            private readonly DefaultTlsClient owner;

            internal Peer(DefaultTlsClient owner) : base(new Org.BouncyCastle.Tls.Crypto.Impl.BC.BcTlsCrypto(new Org.BouncyCastle.Security.SecureRandom()))
            {
                this.owner = owner;
            }

            public override void Init(Org.BouncyCastle.Tls.TlsClientContext context)
            {
                base.Init(context);
                owner.context = new TlsBridge.Context(context);
            }

            protected override Org.BouncyCastle.Tls.ProtocolVersion[] GetSupportedVersions() =>
                owner.getClientVersion().bc.DownTo(owner.getMinimumVersion().bc);

            public override int[] GetCipherSuites() => TlsBridge.Call(() => owner.getCipherSuites());

            internal int[] BaseGetCipherSuites() => base.GetCipherSuites();

            public override IDictionary<int, byte[]> GetClientExtensions() => TlsBridge.Call(() => TlsBridge.ToBc(owner.getClientExtensions()));

            internal IDictionary<int, byte[]> BaseGetClientExtensions() => base.GetClientExtensions();

            public override void ProcessServerExtensions(IDictionary<int, byte[]> serverExtensions) =>
                TlsBridge.Call(() => owner.processServerExtensions(TlsBridge.ToJava(serverExtensions)));

            internal void BaseProcessServerExtensions(IDictionary<int, byte[]> serverExtensions) => base.ProcessServerExtensions(serverExtensions);

            public override Org.BouncyCastle.Tls.TlsSession GetSessionToResume() => owner.getSessionToResume()?.bc;

            public override Org.BouncyCastle.Tls.TlsAuthentication GetAuthentication() => new TlsBridge.Authentication(owner.getAuthentication());

            public override void NotifyHandshakeComplete()
            {
                ((TlsBridge.Context)owner.context).OnHandshakeComplete();
                TlsBridge.Call(() => owner.notifyHandshakeComplete());
            }

            internal void BaseNotifyHandshakeComplete() => base.NotifyHandshakeComplete();

            public override void NotifyAlertRaised(short alertLevel, short alertDescription, string message, System.Exception cause) =>
                TlsBridge.NotifyAlert(owner, "notifyAlertRaised", alertLevel, alertDescription, message, cause);

            public override void NotifyAlertReceived(short alertLevel, short alertDescription) =>
                TlsBridge.NotifyAlert(owner, "notifyAlertReceived", alertLevel, alertDescription);
        }
    }
}
