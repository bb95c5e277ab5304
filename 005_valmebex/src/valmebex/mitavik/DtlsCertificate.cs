namespace valmebex.mitavik
{
    /// <summary>
    /// Represents a DTLS certificate.
    /// </summary>
    public class DtlsCertificate : Certificate
    {
        internal static ILog Log = global::valmebex.mitavik.Log.getLogger(typeof(DtlsCertificate));
        /// <summary>
        /// Static and process-wide, read and written without a lock. Every overload that takes
        /// neither key nor key type reads it at call time, so a change applies only to certificates
        /// generated afterwards.
        /// </summary>
        private static AsymmetricKeyType __defaultKeyType = AsymmetricKeyType.Decent;
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public DtlsCertificate()
        {
        }
        /// <summary>
        /// Gets the default key type for DTLS certificates.
        /// </summary>
        /// <returns>The key type.</returns>
		public static AsymmetricKeyType getDefaultKeyType()
        {
            return __defaultKeyType;
        }
        /// <summary>
        /// Generates a DTLS certificate with the default key type for DTLS certificates.
        /// </summary>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate()
        {
            // Reads the default on each call, so a setDefaultKeyType call between two generations
            // gives them different key types.
            return generateCertificate(getDefaultKeyType());
        }
        /// <summary>
        /// Generates a DTLS certificate with the specified issuer name, subject name,
        /// and key.
        /// </summary>
        /// <param name="issuerName">The issuer name.</param>
        /// <param name="subjectName">The subject name.</param>
        /// <param name="key">The key.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate(string issuerName, string subjectName, AsymmetricKey key)
        {
            // A fresh DtlsCertificate is passed for the base class to build into. The cast throws
            // InvalidCastException if the base returns anything that is not a DtlsCertificate.
            return (DtlsCertificate)Certificate.generateCertificate(issuerName, subjectName, key, new DtlsCertificate());
        }
        /// <summary>
        /// Generates a DTLS certificate with the specified issuer name, subject name,
        /// and key type.
        /// </summary>
        /// <param name="issuerName">The issuer name.</param>
        /// <param name="subjectName">The subject name.</param>
        /// <param name="keyType">The key type.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate(string issuerName, string subjectName, AsymmetricKeyType keyType)
        {
            // Creates a new key on every call. To put one key under several certificates, create
            // it once and use the overload that takes an AsymmetricKey.
            return generateCertificate(issuerName, subjectName, AsymmetricKey.createKey(keyType));
        }
        /// <summary>
        /// Generates a DTLS certificate with the specified issuer name, subject name,
        /// expiration date, and key.
        /// </summary>
        /// <param name="issuerName">The issuer name.</param>
        /// <param name="subjectName">The subject name.</param>
        /// <param name="expirationDate">The expiration date.</param>
        /// <param name="key">The key.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate(string issuerName, string subjectName, java.util.Date expirationDate, AsymmetricKey key)
        {
            // Same as the overload without a date, except that the expiration date is passed
            // through to the base class.
            return (DtlsCertificate)Certificate.generateCertificate(issuerName, subjectName, expirationDate, key, new DtlsCertificate());
        }
        /// <summary>
        /// Generates a DTLS certificate with the specified issuer name, subject name,
        /// expiration date, and key type.
        /// </summary>
        /// <param name="issuerName">The issuer name.</param>
        /// <param name="subjectName">The subject name.</param>
        /// <param name="expirationDate">The expiration date.</param>
        /// <param name="keyType">The key type.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate(string issuerName, string subjectName, java.util.Date expirationDate, AsymmetricKeyType keyType)
        {
            // Creates a new key on every call, as the overload without a date does.
            return generateCertificate(issuerName, subjectName, expirationDate, AsymmetricKey.createKey(keyType));
        }
        /// <summary>
        /// Generates a DTLS certificate with the specified name and key.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="key">The key.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate(string name, AsymmetricKey key)
        {
            // Takes a single name in place of separate issuer and subject names.
            return (DtlsCertificate)Certificate.generateCertificate(name, key, new DtlsCertificate());
        }
        /// <summary>
        /// Generates a DTLS certificate with the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate(AsymmetricKey key)
        {
            // Only the key is supplied; the base class picks every other certificate field.
            return (DtlsCertificate)Certificate.generateCertificate(key, new DtlsCertificate());
        }
        /// <summary>
        /// Generates a DTLS certificate with the specified key type.
        /// </summary>
        /// <param name="keyType">The key type.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate(AsymmetricKeyType keyType)
        {
            // Creates a new key on every call.
            return generateCertificate(AsymmetricKey.createKey(keyType));
        }
        /// <summary>
        /// Generates a DTLS certificate with the specified name and key type.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="keyType">The key type.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate(string name, AsymmetricKeyType keyType)
        {
            return generateCertificate(name, AsymmetricKey.createKey(keyType));
        }
        /// <summary>
        /// Generates a DTLS certificate with the specified issuer and subject names and
        /// the default key type for DTLS certificates.
        /// </summary>
        /// <param name="issuerName">The issuer name.</param>
        /// <param name="subjectName">The subject name.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate(string issuerName, string subjectName)
        {
            // Uses the default key type read at call time.
            return generateCertificate(issuerName, subjectName, getDefaultKeyType());
        }
        /// <summary>
        /// Generates a DTLS certificate with the specified issuer name, subject name,
        /// expiration date, and default key type for data certificates.
        /// </summary>
        /// <param name="issuerName">The issuer name.</param>
        /// <param name="subjectName">The subject name.</param>
        /// <param name="expirationDate">The expiration date.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate(string issuerName, string subjectName, java.util.Date expirationDate)
        {
            return generateCertificate(issuerName, subjectName, expirationDate, getDefaultKeyType());
        }
        /// <summary>
        /// Generates a DTLS certificate with the specified name and the default key type
        /// for DTLS certificates.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificate(string name)
        {
            return generateCertificate(name, getDefaultKeyType());
        }
        /// <summary>
        /// Generates a certificate from the specified existing certificate.
        /// </summary>
        /// <param name="oldCertificate">The existing data certificate.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate generateCertificateFromOldCertificate(DtlsCertificate oldCertificate)
        {
            // The new certificate is built into a fresh DtlsCertificate instance. The old one is
            // only passed to the base class as the source.
            return (DtlsCertificate)Certificate.generateCertificateFromOldCertificate(oldCertificate, new DtlsCertificate());
        }
        /// <summary>
        /// Generates a certificate from the specified existing certificate and expiration
        /// date.
        /// </summary>
        /// <param name="oldCertificate">The existing certificate.</param>
        /// <param name="expirationDate">The expiration date.</param>
        /// <returns>The new certificate.</returns>
        public static DtlsCertificate generateCertificateFromOldCertificate(DtlsCertificate oldCertificate, java.util.Date expirationDate)
        {
            // Same as the overload above, with the expiration date passed through to the base
            // class.
            return (DtlsCertificate)Certificate.generateCertificateFromOldCertificate(oldCertificate, expirationDate, new DtlsCertificate());
        }
        /// <summary>
        /// Parses DTLS certificate information stored in bytes, assuming a TLS encoding.
        /// </summary>
        /// <param name="bytes">The byte array.</param>
        /// <returns>The DTLS certificate.</returns>
        public static DtlsCertificate parseBytes(byte[] bytes)
        {
            // The cast throws InvalidCastException if the base returns anything that is not a
            // DtlsCertificate.
            return (DtlsCertificate)Certificate.parseBytes(bytes, new DtlsCertificate());
        }
		public static void setDefaultKeyType(AsymmetricKeyType value)
        {
            // Replaces the default for all callers in the process; certificates that already exist
            // keep their key.
            __defaultKeyType = value;
        }
        /// <summary>
        /// Creates a fingerprint.
        /// </summary>
        /// <param name="algorithm">The algorithm.</param>
        /// <param name="value">The value.</param>
        /// <returns>The fingerprint.</returns>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected internal override Fingerprint __createFingerprint(string algorithm, string value)
        {
            // Untyped hook that forwards to the virtual createFingerprint, so a subclass override
            // of that method is the one used.
            return createFingerprint(algorithm, value);
        }
        /// <summary>
        /// Called internally to create an instance of the class.
        /// </summary>
        /// <returns>An instance of the class.</returns>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected internal override Certificate __createCertificate()
        {
            // Untyped hook that forwards to the virtual createCertificate, so a subclass override
            // decides the instance type.
            return createCertificate();
        }
        /// <summary>
        /// Creates a fingerprint.
        /// </summary>
        /// <param name="algorithm">The algorithm.</param>
        /// <param name="value">The value.</param>
        /// <returns>The fingerprint.</returns>
		protected internal virtual DtlsFingerprint createFingerprint(string algorithm, string value)
        {
            // The guard avoids building the formatted message when debug logging is off.
            if (DtlsCertificate.Log.getIsDebugEnabled())
            {
                DtlsCertificate.Log.debug(StringExtensions.format("Calculated DTLS certificate fingerprint {0} for algorithm {1}.", value, algorithm));
            }
            return new DtlsFingerprint(algorithm, value);
        }
        /// <summary>
        /// Called internally to create an instance of the class.
        /// </summary>
        /// <returns>An instance of the class.</returns>
		protected internal virtual DtlsCertificate createCertificate()
        {
            // Returns a new, unfilled instance on every call.
            return new DtlsCertificate();
        }
    }
}
