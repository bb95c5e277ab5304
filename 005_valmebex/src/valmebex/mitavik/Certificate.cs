/*
 * Models an X.509 certificate as plain fields: names, validity dates, serial number, extensions,
 * signature algorithm and an asymmetric key. It converts between those fields and a signed
 * X509Certificate and its ASN.1 and byte forms. Static builders fill a caller-supplied subclass
 * instance, either by generating fresh values or by parsing bytes or ASN.1. Once an
 * X509Certificate is cached in __x509, the certificate counts as sealed and every guarded setter
 * throws. The X509 form, its ASN.1 sequence, the encoded buffer and three fingerprints are built
 * lazily under one lock, reused until regenerate clears them, and shared by clone.
 */
namespace valmebex.mitavik
{
    [global::IKVM.Attributes.Signature("<TCertificate:Lfm/mitavik/Certificate<TTCertificate;TTFingerprint;>;TFingerprint:Lfm" +
        "/mitavik/Fingerprint;>Ljava/lang/Object;")]
    public abstract class Certificate : java.lang.Object
    {
        /// <summary>
        /// Cached ASN.1 form. toAsn1 fills it from toX509, and fromAsn1 sets it to the parsed input
        /// so the original sequence is returned instead of a re-encoding.
        /// </summary>
        internal global::valmebex.mitavik.Asn1Sequence __asn1;
        /// <summary>
        /// Starts true in the constructor; in this class it is only read and written through
        /// getAutoRegenerate and setAutoRegenerate.
        /// </summary>
        private bool __autoRegenerate;
        /// <summary>
        /// Cached encoded bytes. getBuffer fills it from the ASN.1 form, and parseBytes sets it to
        /// the exact input bytes.
        /// </summary>
        internal global::valmebex.mitavik.DataBuffer __buffer;
        private java.util.Date __effectiveDate;
        private java.util.Date __expirationDate;
        private global::valmebex.mitavik.X509Extensions __extensions;
        private string __issuerName;
        private byte[] __issuerUniqueId;
        private global::valmebex.mitavik.AsymmetricKey __key;
        /// <summary>
        /// Fingerprint caches for MD5, SHA-1 and SHA-256, each filled on first request by
        /// calculateFingerprint and cleared by regenerate.
        /// </summary>
        internal global::valmebex.mitavik.DataBuffer __md5Fingerprint;
        /// <summary>
        /// Monitor for the double-checked builds of the caches, and for regenerate and the cache
        /// copy in clone. Monitors are reentrant, so getBuffer can call toAsn1 and toX509 while
        /// already holding this lock.
        /// </summary>
        private object __serializationLock;
        private byte[] __serialNumber;
        internal global::valmebex.mitavik.DataBuffer __sha1Fingerprint;
        internal global::valmebex.mitavik.DataBuffer __sha256Fingerprint;
        private global::valmebex.mitavik.X509AlgorithmIdentifier __signatureAlgorithm;
        private string __subjectName;
        private byte[] __subjectUniqueId;
        /// <summary>
        /// Signed form of the certificate. A non-null value marks the certificate as sealed (see
        /// getIsSealed), so the field setters refuse changes until regenerate clears it.
        /// </summary>
        internal global::valmebex.mitavik.X509Certificate __x509;
        /// <summary>
        /// Identifier assigned in the constructor. setId has no sealed check, so the identifier can
        /// change at any time.
        /// </summary>
        private string _id;

        /// <summary>
        /// Subclass factory called by calculateFingerprint with the algorithm name and the
        /// colon-separated uppercase hex digest.
        /// </summary>
        [global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/lang/String;)TTFingerprint;")]
        protected internal abstract global::valmebex.mitavik.Fingerprint __createFingerprint(string str1, string str2);

        /// <summary>
        /// Subclass factory that clone uses to get an empty instance of the concrete type.
        /// </summary>
        [global::IKVM.Attributes.Signature("()TTCertificate;")]
        protected internal abstract global::valmebex.mitavik.Certificate __createCertificate();

        /// <summary>
        /// Returns a copy of the encoded form. The first call serializes and signs through
        /// getBuffer, which also seals the certificate.
        /// </summary>
        public virtual byte[] getBytes() {
            return getBuffer().toArray();
        }

        public virtual void setId(string value) {
            _id = value;
        }

        public virtual string getId() {
            return _id;
        }

        public virtual string getIssuerName() {
            return __issuerName;
        }

        /// <summary>
        /// Like every guarded setter below, this throws a RuntimeException wrapping a descriptive
        /// Exception once __x509 is set. Builders must therefore call the setters before anything
        /// seals the instance.
        /// </summary>
        internal virtual void setIssuerName(string value) {
            if (getIsSealed()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Cannot set issuer name. Certificate is sealed.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            __issuerName = value;
        }

        public virtual string getSubjectName() {
            return __subjectName;
        }

        internal virtual void setSubjectName(string value) {
            if (getIsSealed()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Cannot set subject name. Certificate is sealed.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            __subjectName = value;
        }

        public virtual java.util.Date getEffectiveDate() {
            return __effectiveDate;
        }

        internal virtual void setEffectiveDate(java.util.Date value) {
            if (getIsSealed()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Cannot set effective date. Certificate is sealed.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            __effectiveDate = value;
        }

        public virtual java.util.Date getExpirationDate() {
            return __expirationDate;
        }

        internal virtual void setExpirationDate(java.util.Date value) {
            if (getIsSealed()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Cannot set expiration date. Certificate is sealed.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            __expirationDate = value;
        }

        internal virtual byte[] getIssuerUniqueId() {
            return __issuerUniqueId;
        }

        internal virtual void setIssuerUniqueId(byte[] value) {
            if (getIsSealed()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Cannot set issuer unique ID. Certificate is sealed.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            __issuerUniqueId = value;
        }

        internal virtual byte[] getSubjectUniqueId() {
            return __subjectUniqueId;
        }

        internal virtual void setSubjectUniqueId(byte[] value) {
            if (getIsSealed()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Cannot set subject unique ID. Certificate is sealed.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            __subjectUniqueId = value;
        }

        internal virtual global::valmebex.mitavik.X509Extensions getExtensions() {
            return __extensions;
        }

        internal virtual void setExtensions(global::valmebex.mitavik.X509Extensions value) {
            if (getIsSealed()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Cannot set extensions. Certificate is sealed.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            __extensions = value;
        }

        internal virtual byte[] getSerialNumber() {
            return __serialNumber;
        }

        internal virtual void setSerialNumber(byte[] value) {
            if (getIsSealed()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Cannot set serial number. Certificate is sealed.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            __serialNumber = value;
        }

        internal virtual global::valmebex.mitavik.X509AlgorithmIdentifier getSignatureAlgorithm() {
            return __signatureAlgorithm;
        }

        internal virtual void setSignatureAlgorithm(global::valmebex.mitavik.X509AlgorithmIdentifier value) {
            if (getIsSealed()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Cannot set signature algorithm. Certificate is sealed.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            __signatureAlgorithm = value;
        }

        public virtual global::valmebex.mitavik.AsymmetricKey getKey() {
            return __key;
        }

        /// <summary>
        /// Public, but under the same sealed rule. toX509 needs a key with a private part before it
        /// can sign.
        /// </summary>
        public virtual void setKey(global::valmebex.mitavik.AsymmetricKey value) {
            if (getIsSealed()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Cannot set key. Certificate is sealed.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            __key = value;
        }

        /// <summary>
        /// Fills certificate from a parsed X509Certificate and returns it. It returns null when the
        /// input, its TBS part, its subject public key, or its validity is missing, or when the
        /// outer and inner signature algorithms differ.
        /// </summary>
        [global::IKVM.Attributes.Signature("<TC:Lfm/mitavik/Certificate<TTC;TTF;>;TF:Lfm/mitavik/Fingerprint;>(Lfm/mitavik/X50" +
            "9Certificate;TTC;)TTC;")]
        internal static global::valmebex.mitavik.Certificate fromX509(global::valmebex.mitavik.X509Certificate x509Certificate, global::valmebex.mitavik.Certificate certificate) {
            if (x509Certificate == null) {
                return null;
            }
            var signature = x509Certificate.getSignature();
            var tbsCertificate = x509Certificate.getTbsCertificate();
            if (tbsCertificate == null) {
                return null;
            }
            // The outer signature algorithm must equal the one inside the TBS certificate. Any
            // mismatch discards the whole certificate.
            if (!global::valmebex.mitavik.X509AlgorithmIdentifier.areEqual(x509Certificate.getSignatureAlgorithm(), tbsCertificate.getSignatureAlgorithm())) {
                return null;
            }
            var subjectPublicKeyInfo = tbsCertificate.getSubjectPublicKeyInfo();
            if (subjectPublicKeyInfo == null || subjectPublicKeyInfo.getSubjectPublicKey() == null) {
                return null;
            }
            global::valmebex.mitavik.AsymmetricKey key = null;
            // The key is built only when a signature is present. With no signature, key stays null
            // and setKey(null) is stored further down.
            if (signature != null) {
                key = global::valmebex.mitavik.AsymmetricKey.fromSubjectPublicKeyInfo(subjectPublicKeyInfo);
                if (tbsCertificate.getSourceAsn() == null) {
                    if (!key.verify(tbsCertificate.toAsn1().getBytes(), signature, x509Certificate.getSignatureAlgorithm())) {
                    }
                }
                else {
                    // When the TBS part came from parsed input, its original source bytes are used
                    // rather than a re-encoding.
                    var stbsCertificate = tbsCertificate.getSourceAsn().getSourceData();
                    var ttbsCertificate = tbsCertificate.toAsn1().getBuffer();
                    // Compares the original TBS bytes with a fresh encoding of the same structure.
                    // A difference only produces a warning that logs both as hex; processing
                    // continues.
                    var equals = stbsCertificate.sequenceEquals(ttbsCertificate);
                    if (!equals) {
                        global::valmebex.mitavik.Log.warn(global::valmebex.StringExtensions.format("Certificate ASN.1 input does not match certificate ASN.1 output.\nINPU" +
                        "T: {0}\nOUTPUT: {1}", stbsCertificate.toHexString(), ttbsCertificate.toHexString()));
                    }
                    if (!key.verify(stbsCertificate.toArray(), signature, x509Certificate.getSignatureAlgorithm())) {
                    }
                }
            }
            // Validity is checked only after the key step, so a certificate without validity still
            // runs the key work before null is returned.
            if (tbsCertificate.getValidity() == null) {
                return null;
            }
            // Each setter throws if certificate is already sealed, so the target must be a fresh
            // or unsealed instance.
            certificate.setSignatureAlgorithm(x509Certificate.getSignatureAlgorithm());
            certificate.setSerialNumber(tbsCertificate.getSerialNumber());
            certificate.setEffectiveDate(tbsCertificate.getValidity().getNotBefore().getValue());
            certificate.setExpirationDate(tbsCertificate.getValidity().getNotAfter().getValue());
            // Only the common-name attribute of each X.501 name is kept. Other attributes are
            // dropped, and names without a common name become null.
            certificate.setIssuerName(global::valmebex.mitavik.Certificate.getCommonName(tbsCertificate.getIssuer()));
            certificate.setSubjectName(global::valmebex.mitavik.Certificate.getCommonName(tbsCertificate.getSubject()));
            certificate.setIssuerUniqueId(tbsCertificate.getIssuerUniqueId());
            certificate.setSubjectUniqueId(tbsCertificate.getSubjectUniqueId());
            certificate.setExtensions(tbsCertificate.getExtensions());
            certificate.setKey(key);
            // Assigned last on purpose: setting __x509 seals the instance, and any setter called
            // after it would throw.
            certificate.__x509 = x509Certificate;
            return certificate;
        }

        /// <summary>
        /// Returns the first common-name attribute as a string, or null when the name or the
        /// attribute is absent.
        /// </summary>
        private static string getCommonName(global::valmebex.mitavik.X501Name name) {
            if (name == null) {
                return null;
            }
            var attribute = name.getAttribute(global::valmebex.mitavik.X501AttributeType.getCommonName());
            if (attribute == null) {
                return null;
            }
            return attribute.attributeValueAsString();
        }

        /// <summary>
        /// Builds a certificate that expires 864000 seconds (10 days) after the current UTC time.
        /// </summary>
        [global::IKVM.Attributes.Signature("<TC:Lfm/mitavik/Certificate<TTC;TTF;>;TF:Lfm/mitavik/Fingerprint;>(Ljava/lang/String;" +
            "Ljava/lang/String;Lfm/mitavik/AsymmetricKey;TTC;)TTC;")]
        internal static global::valmebex.mitavik.Certificate generateCertificate(string issuerName, string subjectName, global::valmebex.mitavik.AsymmetricKey key, global::valmebex.mitavik.Certificate certificate) {
            var expirationDate = global::valmebex.mitavik.DateExtensions.addSeconds(global::valmebex.mitavik.DateExtensions.getUtcNow(), 864000);
            return global::valmebex.mitavik.Certificate.generateCertificate(issuerName, subjectName, expirationDate, key, certificate);
        }

        /// <summary>
        /// Core builder. It checks the key, then fills certificate without signing it; signing
        /// happens later, when toX509 runs.
        /// </summary>
        [global::IKVM.Attributes.Signature("<TC:Lfm/mitavik/Certificate<TTC;TTF;>;TF:Lfm/mitavik/Fingerprint;>(Ljava/lang/Strin" +
            "g;Ljava/lang/String;Ljava/util/Date;Lfm/mitavik/AsymmetricKey;TTC;)TTC;")]
        internal static global::valmebex.mitavik.Certificate generateCertificate(string issuerName, string subjectName, java.util.Date expirationDate, global::valmebex.mitavik.AsymmetricKey key, global::valmebex.mitavik.Certificate certificate) {
            // Captured once so that the effective date is computed from the same moment for every
            // caller.
            var nowUTC = global::valmebex.mitavik.DateExtensions.getUtcNow();
            if (key == null) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Key cannot be null.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            // A key needs both its public and private parts: the public part goes into the
            // certificate and the private part signs it in toX509.
            if (!key.hasPublic()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Key is missing public details.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            if (!key.hasPrivate()) {
                global::java.lang.Exception exception = new global::java.lang.Exception("Key is missing private details.");
                java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            // Either name left null falls back to the same fixed default string.
            certificate.setIssuerName(issuerName == null ? "MitaVik" : issuerName);
            certificate.setSubjectName(subjectName == null ? "MitaVik" : subjectName);
            // The effective date is backdated by 10 days. For example, a call at day 100 with the
            // default expiry gives a window from day 90 to day 110.
            certificate.setEffectiveDate(global::valmebex.mitavik.DateExtensions.addSeconds(nowUTC, -864000));
            certificate.setExpirationDate(expirationDate);
            // The serial number is the byte form of one 32-bit value from LockedRandomizer.
            certificate.setSerialNumber(global::valmebex.mitavik.Binary.toBytes32(global::valmebex.mitavik.LockedRandomizer.next(), false));
            certificate.setSignatureAlgorithm(key.getPreferredSignatureAlgorithm());
            certificate.setKey(key);
            return certificate;
        }

        /// <summary>
        /// Uses one name for both the issuer and the subject, which gives a self-issued
        /// certificate.
        /// </summary>
        [global::IKVM.Attributes.Signature("<TC:Lfm/mitavik/Certificate<TTC;TTF;>;TF:Lfm/mitavik/Fingerprint;>(Ljava/lang/Strin" +
            "g;Lfm/mitavik/AsymmetricKey;TTC;)TTC;")]
        internal static global::valmebex.mitavik.Certificate generateCertificate(string name, global::valmebex.mitavik.AsymmetricKey key, global::valmebex.mitavik.Certificate certificate) {
            return global::valmebex.mitavik.Certificate.generateCertificate(name, name, key, certificate);
        }

        /// <summary>
        /// Lazily builds the ASN.1 form from toX509 under the lock, with a second null check so
        /// that concurrent callers build it once. Calling it seals the certificate.
        /// </summary>
        internal virtual global::valmebex.mitavik.Asn1Sequence toAsn1() {
            if (__asn1 == null) {
                lock (__serializationLock) {
                    if (__asn1 == null) {
                        var x509Certificate = toX509();
                        if (x509Certificate != null) {
                            __asn1 = x509Certificate.toAsn1();
                        }
                    }
                }
            }
            return __asn1;
        }

        /// <summary>
        /// Lazily encodes toAsn1 under the same lock. Nested locking is allowed because the monitor
        /// is reentrant.
        /// </summary>
        public virtual global::valmebex.mitavik.DataBuffer getBuffer() {
            if (__buffer == null) {
                lock (__serializationLock) {
                    if (__buffer == null) {
                        var asn = toAsn1();
                        if (asn != null) {
                            __buffer = asn.getBuffer();
                        }
                    }
                }
            }
            return __buffer;
        }

        /// <summary>
        /// Parses an ASN.1 sequence through X509Certificate and fromX509, and returns null if
        /// either step fails. On success it keeps the given sequence as the cached ASN.1 form.
        /// </summary>
        [global::IKVM.Attributes.Signature("<TC:Lfm/mitavik/Certificate<TTC;TTF;>;TF:Lfm/mitavik/Fingerprint;>(Lfm/mitavik/Asn" +
            "1Sequence;TTC;)TTC;")]
        internal static global::valmebex.mitavik.Certificate fromAsn1(global::valmebex.mitavik.Asn1Sequence any, global::valmebex.mitavik.Certificate certificate) {
            var x509Certificate = global::valmebex.mitavik.X509Certificate.fromAsn1(any);
            if (x509Certificate == null) {
                return null;
            }
            var result = global::valmebex.mitavik.Certificate.fromX509(x509Certificate, certificate);
            if (result == null) {
                return null;
            }
            // Keeping the input sequence means that later serialization reproduces the parsed
            // encoding exactly.
            result.__asn1 = any;
            return result;
        }

        /// <summary>
        /// Clears every cache, including __x509, which unseals the instance. It then sets the new
        /// expiry and a fresh random serial number, and swaps in key.regenerate() when a key
        /// exists.
        /// </summary>
        public virtual void regenerate(java.util.Date expirationDate) {
            lock (__serializationLock) {
                // The caches must be cleared before the setters run; while __x509 is still set,
                // the setters would throw.
                __buffer = null;
                __asn1 = null;
                __x509 = null;
                __md5Fingerprint = null;
                __sha1Fingerprint = null;
                __sha256Fingerprint = null;

                setExpirationDate(expirationDate);
                setSerialNumber(global::valmebex.mitavik.Binary.toBytes32(global::valmebex.mitavik.LockedRandomizer.next(), false));
                var key = getKey();
                if (key != null) {
                    setKey(key.regenerate());
                }
            }
        }

        /// <summary>
        /// Sealed means an X509Certificate has been built, parsed or copied into __x509.
        /// </summary>
        public virtual bool getIsSealed() {
            return __x509 != null;
        }

        /// <summary>
        /// Builds and signs the X509Certificate once, under the lock. It throws when the key is
        /// missing or has no private part, and the result seals the certificate.
        /// </summary>
        internal virtual global::valmebex.mitavik.X509Certificate toX509() {
            if (__x509 == null) {
                lock (__serializationLock) {
                    if (__x509 == null) {
                        var key = getKey();
                        if (key == null || !key.hasPrivate()) {
                            global::java.lang.Exception exception = new global::java.lang.Exception("Key is missing private information.");
                            java.lang.Throwable.__n350b49d78442d68bfb57f494();
                            throw new global::java.lang.RuntimeException(exception);
                        }
                        var tbsCertificate = new global::valmebex.mitavik.X509TbsCertificate();
                        // Always encodes a version-3 TBS certificate.
                        tbsCertificate.setVersion(global::valmebex.mitavik.X509TbsCertificate.getVersion3());
                        tbsCertificate.setSerialNumber(getSerialNumber());
                        tbsCertificate.setSignatureAlgorithm(getSignatureAlgorithm());
                        // The issuer, and the subject further down, are written as a single RDN
                        // holding one common-name attribute, encoded as a printable string.
                        tbsCertificate.setIssuer(new global::valmebex.mitavik.X501Name(new global::valmebex.mitavik.X501RelativeDistinguishedName[] {new global::valmebex.mitavik.X501RelativeDistinguishedName(new global::valmebex.mitavik.X501Attribute[] {new global::valmebex.mitavik.X501Attribute(global::valmebex.mitavik.X501AttributeType.getCommonName(), new global::valmebex.mitavik.X501DirectoryString(getIssuerName()).toAsn1Printable().getBytes())})}));
                        var validity = new global::valmebex.mitavik.X509Validity();
                        // Both validity bounds are encoded as UTC time values.
                        validity.setNotBefore(new global::valmebex.mitavik.X509Time(getEffectiveDate(), global::valmebex.mitavik.X509TimeType.Utc));
                        validity.setNotAfter(new global::valmebex.mitavik.X509Time(getExpirationDate(), global::valmebex.mitavik.X509TimeType.Utc));
                        tbsCertificate.setValidity(validity);
                        tbsCertificate.setSubject(new global::valmebex.mitavik.X501Name(new global::valmebex.mitavik.X501RelativeDistinguishedName[] {new global::valmebex.mitavik.X501RelativeDistinguishedName(new global::valmebex.mitavik.X501Attribute[] {new global::valmebex.mitavik.X501Attribute(global::valmebex.mitavik.X501AttributeType.getCommonName(), new global::valmebex.mitavik.X501DirectoryString(getSubjectName()).toAsn1Printable().getBytes())})}));
                        // Only the public part of the key is embedded in the certificate; the
                        // private part is used just for the signature below.
                        tbsCertificate.setSubjectPublicKeyInfo(key.toSubjectPublicKeyInfo());
                        tbsCertificate.setIssuerUniqueId(getIssuerUniqueId());
                        tbsCertificate.setSubjectUniqueId(getSubjectUniqueId());
                        tbsCertificate.setExtensions(getExtensions());
                        var stbs = tbsCertificate;
                        var x509Certificate = new global::valmebex.mitavik.X509Certificate();
                        x509Certificate.setTbsCertificate(stbs);
                        x509Certificate.setSignatureAlgorithm(getSignatureAlgorithm());
                        // Signs the encoded TBS bytes with the stored signature algorithm, the
                        // same algorithm written in both the TBS and outer structures.
                        x509Certificate.setSignature(key.sign(stbs.toAsn1().getBytes(), getSignatureAlgorithm()));
                        // Stored last, so the certificate becomes sealed only after signing has
                        // finished.
                        __x509 = x509Certificate;
                    }
                }
            }
            return __x509;
        }

        /// <summary>
        /// Copies all fields into a new instance from __createCertificate, then copies the caches.
        /// The key, extensions and byte arrays are passed as references, not deep copies.
        /// </summary>
        [global::IKVM.Attributes.Signature("()TTCertificate;")]
        public virtual global::valmebex.mitavik.Certificate clone() {
            var clone = __createCertificate();
            // The setters must run before __x509 is copied below; copying it earlier would seal
            // the clone and make these calls throw.
            clone.setId(getId());
            clone.setIssuerName(getIssuerName());
            clone.setSubjectName(getSubjectName());
            clone.setEffectiveDate(getEffectiveDate());
            clone.setExpirationDate(getExpirationDate());
            clone.setIssuerUniqueId(getIssuerUniqueId());
            clone.setSubjectUniqueId(getSubjectUniqueId());
            clone.setExtensions(getExtensions());
            clone.setSerialNumber(getSerialNumber());
            clone.setSignatureAlgorithm(getSignatureAlgorithm());
            clone.setKey(getKey());
            // The caches, including the sealed X509 form, are read under this instance's lock so
            // that the clone takes a consistent snapshot.
            lock (__serializationLock) {
                clone.__buffer = __buffer;
                clone.__asn1 = __asn1;
                clone.__x509 = __x509;
                clone.__md5Fingerprint = __md5Fingerprint;
                clone.__sha1Fingerprint = __sha1Fingerprint;
                clone.__sha256Fingerprint = __sha256Fingerprint;
            }
            return clone;
        }

        /// <summary>
        /// Hashes the encoded certificate and formats the digest as uppercase hex pairs joined by
        /// colons. It returns null for an unsupported algorithm, or for MD5 when FIPS mode is on.
        /// </summary>
        [global::IKVM.Attributes.Signature("(Ljava/lang/String;)TTFingerprint;")]
        public virtual global::valmebex.mitavik.Fingerprint calculateFingerprint(string algorithm) {
            // Serializes, and so seals, the certificate before any algorithm check, including when
            // null is returned later.
            var bytes = getBytes();
            global::valmebex.mitavik.DataBuffer bufferFingerprint = null;
            // Each digest is cached in its own field, built under the lock with a second null
            // check, and reused until regenerate.
            if (global::valmebex.mitavik.Global.equals(algorithm, global::valmebex.mitavik.Fingerprint.getSha256Algorithm())) {
                if (__sha256Fingerprint == null) {
                    lock (__serializationLock)
                        if (__sha256Fingerprint == null) {
                            __sha256Fingerprint = valmebex.mitavik.HashContextBase.compute(global::valmebex.mitavik.HashType.Sha256, global::valmebex.mitavik.DataBuffer.wrap(bytes));
                        }
                }
                bufferFingerprint = __sha256Fingerprint;
            }
            else if (global::valmebex.mitavik.Global.equals(algorithm, global::valmebex.mitavik.Fingerprint.getSha1Algorithm())) {
                if (__sha1Fingerprint == null) {
                    lock (__serializationLock)
                        if (__sha1Fingerprint == null) {
                            __sha1Fingerprint = valmebex.mitavik.HashContextBase.compute(global::valmebex.mitavik.HashType.Sha1, global::valmebex.mitavik.DataBuffer.wrap(bytes));
                        }
                }
                bufferFingerprint = __sha1Fingerprint;
            }
            else if (global::valmebex.mitavik.Global.equals(algorithm, global::valmebex.mitavik.Fingerprint.getMd5Algorithm())) {
                // MD5 is refused whenever the platform reports FIPS algorithms in use, even if a
                // cached MD5 value exists.
                if (global::valmebex.mitavik.Platform.getInstance().getUseFipsAlgorithms()) {
                    global::valmebex.mitavik.Log.error("MD5 is not a permitted algorithm when FIPS is enabled");
                    return null;
                }
                if (__md5Fingerprint == null) {
                    lock (__serializationLock)
                        if (__md5Fingerprint == null) {
                            __md5Fingerprint = valmebex.mitavik.HashContextBase.compute(global::valmebex.mitavik.HashType.Md5, global::valmebex.mitavik.DataBuffer.wrap(bytes));
                        }
                }
                bufferFingerprint = __md5Fingerprint;
            }
            else {
                global::valmebex.mitavik.Log.error(global::valmebex.StringExtensions.format("Unsupported fingerprint algorithm: {0}.", algorithm));
                return null;
            }
            // Inserts a colon before every pair except the first. For example, hex "ab12cd"
            // becomes "AB:12:CD".
            var hex = bufferFingerprint.toHexString();
            var formatted = new global::java.lang.StringBuilder();
            var length = global::valmebex.StringExtensions.getLength(hex);
            for (var i = 0; i < length; i += 2) {
                if (i > 0) {
                    global::valmebex.mitavik.StringBuilderExtensions.append(formatted, ":");
                }
                global::valmebex.mitavik.StringBuilderExtensions.append(formatted, global::valmebex.StringExtensions.toUpper(global::valmebex.StringExtensions.substring(hex, i, 2)));
            }
            return __createFingerprint(algorithm, formatted.toString());
        }

        /// <summary>
        /// Both dates default to the time of construction. The instance starts unsealed and
        /// receives a new identifier.
        /// </summary>
        public Certificate() {
            __effectiveDate = new global::java.util.Date();
            __expirationDate = new global::java.util.Date();

            __autoRegenerate = true;
            __serializationLock = new global::java.lang.Object();
            // The identifier is a new GUID string with its hyphens removed.
            setId(global::valmebex.mitavik.Guid.newGuid().toString().Replace("-", ""));
        }

        /// <summary>
        /// Uses the fixed default name for both the issuer and the subject.
        /// </summary>
        [global::IKVM.Attributes.Signature("<TC:Lfm/mitavik/Certificate<TTC;TTF;>;TF:Lfm/mitavik/Fingerprint;>(Lfm/mitavik/Asym" +
            "metricKey;TTC;)TTC;")]
        internal static global::valmebex.mitavik.Certificate generateCertificate(global::valmebex.mitavik.AsymmetricKey key, global::valmebex.mitavik.Certificate certificate) {
            return global::valmebex.mitavik.Certificate.generateCertificate("MitaVik", key, certificate);
        }

        /// <summary>
        /// Copies the issuer and subject names from oldCertificate, creates a new key of the same
        /// key type, and applies the given expiry. The old key is not reused, and oldCertificate
        /// must have a key.
        /// </summary>
        [global::IKVM.Attributes.Signature("<TC:Lfm/mitavik/Certificate<TTC;TTF;>;TF:Lfm/mitavik/Fingerprint;>(TTC;Ljava/util/D" +
            "ate;TTC;)TTC;")]
        internal static global::valmebex.mitavik.Certificate generateCertificateFromOldCertificate(global::valmebex.mitavik.Certificate oldCertificate, java.util.Date expirationDate, global::valmebex.mitavik.Certificate certificate) {
            return global::valmebex.mitavik.Certificate.generateCertificate(oldCertificate.getIssuerName(), oldCertificate.getSubjectName(), expirationDate, global::valmebex.mitavik.AsymmetricKey.createKey(oldCertificate.getKey().getType()), certificate);
        }

        /// <summary>
        /// Same as the overload above, but with the default expiry of 10 days from now.
        /// </summary>
        [global::IKVM.Attributes.Signature("<TC:Lfm/mitavik/Certificate<TTC;TTF;>;TF:Lfm/mitavik/Fingerprint;>(TTC;TTC;)TTC;")]
        internal static global::valmebex.mitavik.Certificate generateCertificateFromOldCertificate(global::valmebex.mitavik.Certificate oldCertificate, global::valmebex.mitavik.Certificate certificate) {
            return global::valmebex.mitavik.Certificate.generateCertificate(oldCertificate.getIssuerName(), oldCertificate.getSubjectName(), global::valmebex.mitavik.AsymmetricKey.createKey(oldCertificate.getKey().getType()), certificate);
        }

        /// <summary>
        /// Returns the flag set in the constructor or through setAutoRegenerate.
        /// </summary>
        public virtual bool getAutoRegenerate() {
            return __autoRegenerate;
        }

        /// <summary>
        /// Expired when the current UTC tick count is past the expiration tick count. An expiry
        /// exactly equal to now is not yet expired.
        /// </summary>
        public virtual bool getIsExpired() {
            var nowMilliseconds = global::valmebex.mitavik.DateExtensions.getTicks(global::valmebex.mitavik.DateExtensions.getUtcNow());
            var expirationMilliseconds = global::valmebex.mitavik.DateExtensions.getTicks(getExpirationDate());
            return nowMilliseconds > expirationMilliseconds;
        }

        /// <summary>
        /// True when less than one day of ticks remains. Because the difference goes negative after
        /// the expiry, an expired certificate also counts as expiring.
        /// </summary>
        public virtual bool getIsExpiring() {
            var nowMilliseconds = global::valmebex.mitavik.DateExtensions.getTicks(global::valmebex.mitavik.DateExtensions.getUtcNow());
            var expirationMilliseconds = global::valmebex.mitavik.DateExtensions.getTicks(getExpirationDate());
            return (expirationMilliseconds - nowMilliseconds) < global::valmebex.mitavik.Constants.getTicksPerDay();
        }

        /// <summary>
        /// Parses bytes as an ASN.1 value and requires a sequence. Other ASN.1 types or parse
        /// failures yield null, as does a failed fromAsn1.
        /// </summary>
        [global::IKVM.Attributes.Signature("<TC:Lfm/mitavik/Certificate<TTC;TTF;>;TF:Lfm/mitavik/Fingerprint;>([BTTC;)TTC;")]
        internal static global::valmebex.mitavik.Certificate parseBytes(byte[] bytes, global::valmebex.mitavik.Certificate certificate) {
            var asn = (global::valmebex.mitavik.Asn1Sequence)valmebex.mitavik.Global.tryCast(global::valmebex.mitavik.Asn1Any.parseBytes(bytes), global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.Asn1Sequence>.Value);
            if (asn == null) {
                return null;
            }
            var result = global::valmebex.mitavik.Certificate.fromAsn1(asn, certificate);
            if (result == null) {
                return null;
            }
            // Wraps the original input as the cached buffer, so getBytes returns the parsed bytes
            // rather than a re-encoding.
            result.__buffer = global::valmebex.mitavik.DataBuffer.wrap(bytes);
            return result;
        }

        /// <summary>
        /// Regenerates with an expiry 864000 seconds (10 days) after the current UTC time.
        /// </summary>
        public virtual void regenerate() {
            var expirationDate = global::valmebex.mitavik.DateExtensions.addSeconds(global::valmebex.mitavik.DateExtensions.getUtcNow(), 864000);
            regenerate(expirationDate);
        }

        public virtual void setAutoRegenerate(bool value) {
            __autoRegenerate = value;
        }

        /// <summary>
        /// Delegates to clone and returns its result typed as object.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] { "java.lang.CloneNotSupportedException" }), global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public virtual object __n5a29863c39811c002e3c2751() {
            return this.clone();
        }
    }
}
