/*
 * Checks a DTLS server's certificate against an expected fingerprint and supplies the client's own
 * certificate and signing key, acting as the Bouncy Castle TlsAuthentication callback for one
 * handshake. The constructor captures the handshake context, the local certificate, the expected
 * fingerprint algorithm and value, and an action, and the class only reads them afterwards.
 * notifyServerCertificate hashes the first certificate the server sent and ends the handshake with
 * a fatal alert unless the hash matches. getClientCredentials answers a certificate request by
 * trying an ECDSA key first and then an RSA key.
 */
using System;
using System.Runtime.CompilerServices;
using java.io;
using org.bouncycastle.crypto.tls;
using java.util;
using IKVM.Attributes;
using IKVM.Runtime;
using org.bouncycastle.crypto.@params;

namespace valmebex.mitavik
{
    internal partial class DtlsClientAuthentication : java.lang.Object, org.bouncycastle.crypto.tls.TlsAuthentication
    {
        /// <summary>
        /// Local certificate whose key and certificate getClientCredentials hands back when the
        /// server asks for one; always read through getCertificate.
        /// </summary>
        private DtlsCertificate certificate;
        private org.bouncycastle.crypto.tls.TlsContext context;
        /// <summary>
        /// Expected algorithm name and fingerprint for the server's leaf certificate; the
        /// fingerprint may contain colons, which the comparison removes.
        /// </summary>
        public string remoteFingerprintAlgorithm;
        public string remoteFingerprint;
        [Signature("Lfm/mitavik/IAction1<Lfm/mitavik/DtlsCertificate;>;")]
        private IAction1 onRemoteCertificate;

        /// <summary>
        /// Stores the arguments without checking them. notifyServerCertificate later calls ToLower
        /// and Replace on both fingerprint strings, so they must be non-null by the time the
        /// server's certificate arrives.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 133, 130, 105, 104, 104, 104, 105, 105 })]
        public DtlsClientAuthentication(org.bouncycastle.crypto.tls.TlsContext context, DtlsCertificate certificate, string remoteFingerprintAlgorithm, string remoteFingerprint, IAction1 onRemoteCertificate)
        {
            this.context = context;
            this.certificate = certificate;
            this.remoteFingerprintAlgorithm = remoteFingerprintAlgorithm;
            this.remoteFingerprint = remoteFingerprint;
            this.onRemoteCertificate = onRemoteCertificate;
        }

        [LineNumberTable((ushort)34)]
        public virtual DtlsCertificate getCertificate()
        {
            return certificate;
        }

        [LineNumberTable((ushort)16)]
        public virtual string getRemoteFingerprintAlgorithm()
        {
            return remoteFingerprintAlgorithm;
        }

        [LineNumberTable((ushort)22)]
        public virtual string getRemoteFingerprint()
        {
            return remoteFingerprint;
        }

        [LineNumberTable((ushort)28)]
        [Signature("()Lfm/mitavik/IAction1<Lfm/mitavik/DtlsCertificate;>;")]
        public virtual IAction1 getOnRemoteCertificate()
        {
            return onRemoteCertificate;
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 130, 66, 132, 174, 104, 136, 174, 101, 99, 126, 120, 146, 159, 2, 126, 120, 146, 222, 174, 159, 47, 238, 79 })]
        public virtual void notifyServerCertificate(org.bouncycastle.crypto.tls.Certificate serverCertificate)
        {
            // A missing Certificate message or an empty certificate list is rejected with
            // bad_certificate, which keeps it distinct from the access_denied used for fingerprint
            // problems.
            if (serverCertificate == null)
            {
                short certParseError = AlertDescription.bad_certificate;
                throw new org.bouncycastle.crypto.tls.TlsFatalAlert(certParseError);
            }
            else
            {
                org.bouncycastle.asn1.x509.Certificate[] certificateList = serverCertificate.getCertificateList();
                if (certificateList == null || certificateList.Length == 0)
                {
                    short certParseError1 = AlertDescription.bad_certificate;
                    throw new org.bouncycastle.crypto.tls.TlsFatalAlert(certParseError1);
                }
                // Only the first entry, the sender's own certificate, is fingerprinted; any chain
                // certificates after it are ignored and no chain validation happens here.
                org.bouncycastle.asn1.x509.Certificate certificate = certificateList[0];
                string fingerprint = null;
                // Names match case-insensitively: "SHA-256", "sha256" and "Sha2" all select
                // SHA-256, while "sha", "sha1" and "SHA-1" select SHA-1. Any other name, such as
                // "sha-384", reaches the else branch.
                if (string.Equals(remoteFingerprintAlgorithm.ToLower(), "sha2") || string.Equals(remoteFingerprintAlgorithm.ToLower(), "sha256") || string.Equals(remoteFingerprintAlgorithm.ToLower(), "sha-256"))
                {
                    fingerprint = HashContextBase.compute(HashType.Sha256, DataBuffer.wrap(certificate.getEncoded())).toHexString();
                }
                else if (string.Equals(remoteFingerprintAlgorithm.ToLower(), "sha") || string.Equals(remoteFingerprintAlgorithm.ToLower(), "sha1") || string.Equals(remoteFingerprintAlgorithm.ToLower(), "sha-1"))
                {
                    fingerprint = HashContextBase.compute(HashType.Sha1, DataBuffer.wrap(certificate.getEncoded())).toHexString();
                }
                else
                {
                    // An unrecognised algorithm ends the handshake instead of skipping the
                    // comparison, so the server certificate is always either matched or refused.
                    short accessDenied = AlertDescription.access_denied;
                    throw new org.bouncycastle.crypto.tls.TlsFatalAlert(accessDenied);
                }
                // Both sides are lowercased and colons are stripped from the expected value, so an
                // expected "AB:CD:EF…" matches a computed "abcdef…" whatever case the hex
                // conversion uses.
                if (!string.Equals(fingerprint.ToLower(), remoteFingerprint.Replace(":", "").ToLower()))
                {
                    short accessDenied = AlertDescription.access_denied;
                    throw new org.bouncycastle.crypto.tls.TlsFatalAlert(accessDenied);
                }
            }
        }

        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 117, 66, 139, 104, 132, 227, 69, 109, 132, 137, 187, 110, 132, 252, 71, 109, 132, 137, 187, 111, 133, 253, 69 })]
        public virtual TlsCredentials getClientCredentials(CertificateRequest certificateRequest)
        {
            Log.debug("Generating DTLS 'client certificate' message.");
            short[] types = certificateRequest.getCertificateTypes();
            // With no certificate types in the request, the method returns null and supplies no
            // client credentials.
            if (types == null)
                return null;
            // ECDSA is tried first. If the certificate yields no ECDSA key, or none of the
            // server's listed signature algorithms fits it, control falls through to the RSA
            // branch.
            AsymmetricKeyParameter privateKey1 = DtlsUtility.getEcdsaPrivateKey(getCertificate());
            SignatureAndHashAlgorithm algorithm;
            if (privateKey1 != null)
            {
                // With no supported-algorithms list, the credentials are built without a
                // signature-and-hash pair.
                if (certificateRequest.getSupportedSignatureAlgorithms() == null)
                    return new DefaultTlsSignerCredentials(context, DtlsUtility.getCertificate(getCertificate()), privateKey1);
                // Selects from the server's list using selector 3 here and 1 in the RSA branch; a
                // null result means nothing matched this key.
                algorithm = DtlsUtility.getSignatureAndHashAlgorithm(certificateRequest.getSupportedSignatureAlgorithms(), 3);
                if (algorithm != null)
                    return new DefaultTlsSignerCredentials(context, DtlsUtility.getCertificate(getCertificate()), privateKey1, algorithm);
            }
            AsymmetricKeyParameter privateKey2 = DtlsUtility.getRsaPrivateKey(getCertificate());
            if (privateKey2 != null)
            {
                if (certificateRequest.getSupportedSignatureAlgorithms() == null)
                    return new DefaultTlsSignerCredentials(context, DtlsUtility.getCertificate(getCertificate()), privateKey2);
                algorithm = DtlsUtility.getSignatureAndHashAlgorithm(certificateRequest.getSupportedSignatureAlgorithms(), 1);
                if (algorithm != null)
                    return new DefaultTlsSignerCredentials(context, DtlsUtility.getCertificate(getCertificate()), privateKey2, algorithm);
            }
            // Neither key type produced credentials, so no client credentials are returned.
            return null;
        }
    }
}
