// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
using System.Collections.Generic;

namespace org.bouncycastle.crypto.tls
{
    /// <summary>
    /// Moves values between the Java API and BouncyCastle.Cryptography's TLS: extension tables, signature
    /// algorithm lists, alerts, and the handshake context and datagram transport.
    /// </summary>
    internal static class TlsBridge
    {
        internal static java.util.Hashtable ToJava(IDictionary<int, byte[]> extensions)
        {
            if (extensions == null)
            {
                return null;
            }
            var table = new java.util.Hashtable();
            foreach (var e in extensions)
            {
                table.put(java.lang.Integer.valueOf(e.Key), e.Value);
            }
            return table;
        }

        internal static IDictionary<int, byte[]> ToBc(java.util.Hashtable extensions)
        {
            if (extensions == null)
            {
                return null;
            }
            var result = new Dictionary<int, byte[]>();
            var keys = extensions.keys();
            while (keys.hasMoreElements())
            {
                object key = keys.nextElement();
                result[((java.lang.Integer)key).intValue()] = (byte[])extensions.get(key);
            }
            return result;
        }

        internal static IList<Org.BouncyCastle.Tls.SignatureAndHashAlgorithm> ToBcAlgorithms(java.util.Vector algorithms)
        {
            if (algorithms == null)
            {
                return null;
            }
            var result = new List<Org.BouncyCastle.Tls.SignatureAndHashAlgorithm>();
            for (int i = 0; i < algorithms.size(); i++)
            {
                result.Add(((SignatureAndHashAlgorithm)algorithms.get(i)).ToBc());
            }
            return result;
        }

        internal static java.util.Vector ToJavaAlgorithms(IList<Org.BouncyCastle.Tls.SignatureAndHashAlgorithm> algorithms)
        {
            if (algorithms == null)
            {
                return null;
            }
            var result = new java.util.Vector();
            foreach (var a in algorithms)
            {
                result.add(SignatureAndHashAlgorithm.From(a));
            }
            return result;
        }

        /// <summary>Runs Java-side code for the handshake, turning its fatal alerts into the handshake's own.</summary>
        internal static T Call<T>(System.Func<T> f)
        {
            try
            {
                return f();
            }
            catch (TlsFatalAlert e)
            {
                throw new Org.BouncyCastle.Tls.TlsFatalAlert(e.getAlertDescription(), e);
            }
        }

        internal static void Call(System.Action f)
        {
            Call<object>(() => { f(); return null; });
        }

        /// <summary>Runs the handshake or record layer for Java callers, turning its failures into java.io.IOException.</summary>
        internal static T Java<T>(System.Func<T> f)
        {
            try
            {
                return f();
            }
            catch (Org.BouncyCastle.Tls.TlsFatalAlert e)
            {
                var alert = new TlsFatalAlert(e.AlertDescription);
                alert.initCause(e);
                throw alert;
            }
            catch (System.IO.IOException e)
            {
                throw new java.io.IOException(e.Message, e);
            }
        }

        /// <summary>Calls a peer's notifyAlertRaised/notifyAlertReceived when the Java-side class declares one.</summary>
        internal static void NotifyAlert(object peer, string name, params object[] args)
        {
            var types = new System.Type[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                types[i] = i < 2 ? typeof(byte) : i == 2 ? typeof(string) : typeof(java.lang.Exception);
            }
            var method = peer.GetType().GetMethod(name, types);
            if (method != null)
            {
                if (args.Length > 3)
                {
                    args[3] = args[3] as java.lang.Exception ?? (args[3] == null ? null : new java.lang.Exception(((System.Exception)args[3]).Message, (System.Exception)args[3]));
                }
                args[0] = (byte)(short)args[0];
                args[1] = (byte)(short)args[1];
                method.Invoke(peer, args);
            }
        }

        internal sealed class Context : java.lang.Object, TlsContext
        {
            internal readonly Org.BouncyCastle.Tls.TlsContext bc;

            internal Context(Org.BouncyCastle.Tls.TlsContext bc)
            {
                this.bc = bc;
            }

            private byte[] srtpKeyingMaterial;

            /// <summary>
            /// The Java API exports keying material at any time after the handshake; the handshake here allows it only
            /// while it completes. The DTLS-SRTP export (RFC 5764 4.2: label EXTRACTOR-dtls_srtp, no context, two keys
            /// and two salts of an AES-CM profile, 60 bytes) is therefore taken then and kept for later calls.
            /// </summary>
            internal void OnHandshakeComplete()
            {
                srtpKeyingMaterial = bc.ExportKeyingMaterial(SrtpLabel, null, SrtpLength);
            }

            private const string SrtpLabel = "EXTRACTOR-dtls_srtp";
            private const int SrtpLength = 60;

            public byte[] exportKeyingMaterial(string asciiLabel, byte[] context_value, int length)
            {
                if (srtpKeyingMaterial != null && asciiLabel == SrtpLabel && context_value == null && length == SrtpLength)
                {
                    return (byte[])srtpKeyingMaterial.Clone();
                }
                return bc.ExportKeyingMaterial(asciiLabel, context_value, length);
            }

            public TlsSession getResumableSession() => bc.ResumableSession == null ? null : new TlsSession(bc.ResumableSession);
        }

        internal sealed class Datagram : Org.BouncyCastle.Tls.DatagramTransport
        {
            private readonly DatagramTransport j;

            internal Datagram(DatagramTransport j)
            {
                this.j = j;
            }

            public int GetReceiveLimit() => j.getReceiveLimit();

            public int GetSendLimit() => j.getSendLimit();

            public int Receive(byte[] buf, int off, int len, int waitMillis) => j.receive(buf, off, len, waitMillis);

            public void Send(byte[] buf, int off, int len) => j.send(buf, off, len);

            public void Close() => j.close();
        }

        internal sealed class Authentication : Org.BouncyCastle.Tls.TlsAuthentication
        {
            private readonly TlsAuthentication j;

            internal Authentication(TlsAuthentication j)
            {
                this.j = j;
            }

            public void NotifyServerCertificate(Org.BouncyCastle.Tls.TlsServerCertificate serverCertificate) =>
                Call(() => j.notifyServerCertificate(Certificate.From(serverCertificate?.Certificate)));

            public Org.BouncyCastle.Tls.TlsCredentials GetClientCredentials(Org.BouncyCastle.Tls.CertificateRequest certificateRequest) =>
                Call(() => (j.getClientCredentials(CertificateRequest.From(certificateRequest)) as ICredentials)?.Bc);
        }

        internal interface ICredentials
        {
            Org.BouncyCastle.Tls.TlsCredentials Bc { get; }
        }
    }
}
