/*
 * Creates TLS certificates through a family of static generateCertificate overloads that fill in
 * any missing argument and then hand the work to the Certificate base class along with a new empty
 * TlsCertificate, casting the result back. Overloads that take no key build one with
 * AsymmetricKey.createKey. Overloads that take no key type first read the shared static default,
 * which starts as Rsa and can be replaced through setDefaultKeyType for all later calls. Parsing
 * raw bytes and renewing from an old certificate follow the same hand-off. Two hidden overrides
 * route the base class's hooks to createCertificate and createFingerprint, so fingerprints made
 * for this type come back as TlsFingerprint.
 */
using System;
using System.Security;
using String = System.String;
using java.lang;
using IKVM.Attributes;
using ikvm.runtime;

namespace valmebex.mitavik
{
    /// <signature>Lfm/mitavik/Certificate&lt;Lfm/mitavik/TlsCertificate;Lfm/mitavik/TlsFingerprint;&gt;;</signature>
    public partial class TlsCertificate : valmebex.mitavik.Certificate
    {
        /// <summary>
        /// Shared by every caller in the process. The overloads that take no key type read it at
        /// call time, so a change made through setDefaultKeyType affects only certificates
        /// generated afterwards.
        /// </summary>
        private static valmebex.mitavik.AsymmetricKeyType __defaultKeyType;
        
        
        
        [IKVM.Attributes.LineNumberTable(80)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate(global::System.String name, valmebex.mitavik.AsymmetricKey key)
        {
            // The new TlsCertificate is passed as the instance for the base call. The cast throws
            // if the base returns an object of any other type.
            return (TlsCertificate)valmebex.mitavik.Certificate.generateCertificate(name, key, new TlsCertificate());
        }
        
        [IKVM.Attributes.LineNumberTable(208)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public static valmebex.mitavik.AsymmetricKeyType getDefaultKeyType()
        {
            // Returns the current default, which is Rsa until setDefaultKeyType is called.
            return valmebex.mitavik.TlsCertificate.__defaultKeyType;
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 85, 162, 107 })]
        static TlsCertificate()
        {
            // Runs once when the type is first used, so calls that omit a key type get an RSA key
            // unless a caller has changed the default.
            __defaultKeyType = valmebex.mitavik.AsymmetricKeyType.Rsa;
        }
        
        [IKVM.Attributes.LineNumberTable(142)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate(global::System.String issuerName, global::System.String subjectName, java.util.Date expirationDate, valmebex.mitavik.AsymmetricKeyType keyType)
        {
            // A key is requested from AsymmetricKey.createKey on every call and handed, with the
            // expiration date, to the overload that takes a key.
            return valmebex.mitavik.TlsCertificate.generateCertificate(issuerName, subjectName, expirationDate, valmebex.mitavik.AsymmetricKey.createKey(keyType));
        }
        
        [IKVM.Attributes.LineNumberTable(93)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate(global::System.String issuerName, global::System.String subjectName, valmebex.mitavik.AsymmetricKey key)
        {
            // Unlike the overload with an expiration date, no date is passed here, so any validity
            // period is left to the base call.
            return (TlsCertificate)valmebex.mitavik.Certificate.generateCertificate(issuerName, subjectName, key, new TlsCertificate());
        }
        
        [IKVM.Attributes.LineNumberTable(106)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate(global::System.String issuerName, global::System.String subjectName, valmebex.mitavik.AsymmetricKeyType keyType)
        {
            // Same chain without a date: the key type becomes a key, then the issuer/subject/key
            // overload makes the base call.
            return valmebex.mitavik.TlsCertificate.generateCertificate(issuerName, subjectName, valmebex.mitavik.AsymmetricKey.createKey(keyType));
        }
        
        [IKVM.Attributes.LineNumberTable(45)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate(global::System.String name, valmebex.mitavik.AsymmetricKeyType keyType)
        {
            // For example, generateCertificate(name) supplies the default type (Rsa at start),
            // this overload turns it into a key, and generateCertificate(name, key) makes the base
            // call.
            return valmebex.mitavik.TlsCertificate.generateCertificate(name, valmebex.mitavik.AsymmetricKey.createKey(keyType));
        }
        
        [IKVM.Attributes.LineNumberTable(155)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate(global::System.String issuerName, global::System.String subjectName, java.util.Date expirationDate, valmebex.mitavik.AsymmetricKey key)
        {
            // The most complete overload: each issuer/subject/date chain ends here.
            return (TlsCertificate)valmebex.mitavik.Certificate.generateCertificate(issuerName, subjectName, expirationDate, key, new TlsCertificate());
        }
        
        [IKVM.Attributes.LineNumberTable(68)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate(valmebex.mitavik.AsymmetricKey key)
        {
            // The key is the only input, so names and dates are left entirely to the base call.
            return (TlsCertificate)valmebex.mitavik.Certificate.generateCertificate(key, new TlsCertificate());
        }
        
        [IKVM.Attributes.LineNumberTable(166)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate(valmebex.mitavik.AsymmetricKeyType keyType)
        {
            // This is the end of the shortest chain: generateCertificate() reads the default type,
            // this overload creates the key, and generateCertificate(key) makes the base call.
            return valmebex.mitavik.TlsCertificate.generateCertificate(valmebex.mitavik.AsymmetricKey.createKey(keyType));
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 130, 104, 151 })]
        [HideFromJava]
        protected internal virtual valmebex.mitavik.TlsFingerprint createFingerprint(global::System.String algorithm, global::System.String value)
        {
            // The check keeps the message from being formatted when debug logging is off.
            if (valmebex.mitavik.Log.getIsDebugEnabled())
            {
                valmebex.mitavik.Log.debug(valmebex.StringExtensions.format("Calculated TLS certificate fingerprint {0} for algorithm {1}.", java.lang.String.instancehelper_toString(value), algorithm));
            }
            // The value is passed through java.lang.String's toString helper before being stored,
            // the same form that was logged above.
            return new valmebex.mitavik.TlsFingerprint(algorithm, java.lang.String.instancehelper_toString(value));
        }
        
        [IKVM.Attributes.LineNumberTable(18)]
        [HideFromJava]
        protected internal virtual valmebex.mitavik.TlsCertificate createCertificate()
        {
            // Returns a new empty instance, so code calling the __createCertificate hook below
            // gets a TlsCertificate rather than a plain Certificate.
            return new TlsCertificate();
        }
        
        [IKVM.Attributes.LineNumberTable(57)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate(global::System.String issuerName, global::System.String subjectName, java.util.Date expirationDate)
        {
            // Fills in the current default key type and continues through the keyType overload,
            // which creates the key.
            return valmebex.mitavik.TlsCertificate.generateCertificate(issuerName, subjectName, expirationDate, valmebex.mitavik.TlsCertificate.getDefaultKeyType());
        }
        
        [IKVM.Attributes.LineNumberTable(118)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate(global::System.String issuerName, global::System.String subjectName)
        {
            // Same pattern without a date: default type, then key creation, then the base call.
            return valmebex.mitavik.TlsCertificate.generateCertificate(issuerName, subjectName, valmebex.mitavik.TlsCertificate.getDefaultKeyType());
        }
        
        [IKVM.Attributes.LineNumberTable(129)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate(global::System.String name)
        {
            return valmebex.mitavik.TlsCertificate.generateCertificate(name, valmebex.mitavik.TlsCertificate.getDefaultKeyType());
        }
        
        [IKVM.Attributes.LineNumberTable(176)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificate()
        {
            return valmebex.mitavik.TlsCertificate.generateCertificate(valmebex.mitavik.TlsCertificate.getDefaultKeyType());
        }
        
        [IKVM.Attributes.LineNumberTable(187)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificateFromOldCertificate(valmebex.mitavik.TlsCertificate oldCertificate)
        {
            // Renews oldCertificate through the base class, with a new TlsCertificate as the
            // result object. Unlike the next overload, this one passes no expiration date.
            return (TlsCertificate)valmebex.mitavik.Certificate.generateCertificateFromOldCertificate(oldCertificate, new TlsCertificate());
        }
        
        [IKVM.Attributes.LineNumberTable(199)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate generateCertificateFromOldCertificate(valmebex.mitavik.TlsCertificate oldCertificate, java.util.Date expirationDate)
        {
            // The explicit expirationDate goes to the base renewal alongside the old certificate.
            return (TlsCertificate)valmebex.mitavik.Certificate.generateCertificateFromOldCertificate(oldCertificate, expirationDate, new TlsCertificate());
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 86, 162, 103 })]
        public static void setDefaultKeyType(valmebex.mitavik.AsymmetricKeyType value)
        {
            // The value is not checked, and whatever is given becomes the default for every later
            // call that omits a key type.
            __defaultKeyType = value;
        }
        
        [IKVM.Attributes.LineNumberTable(218)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [HideFromJava]
        public new static valmebex.mitavik.TlsCertificate parseBytes(byte[] bytes)
        {
            // The byte layout is interpreted by Certificate.parseBytes. This method only supplies
            // the TlsCertificate instance and casts the result.
            return (TlsCertificate)valmebex.mitavik.Certificate.parseBytes(bytes, new TlsCertificate());
        }
        
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 84, 162, 105 })]
        [HideFromJava]
        public TlsCertificate() {}
        
        [IKVM.Attributes.LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [HideFromJava]
        protected internal override valmebex.mitavik.Fingerprint __createFingerprint(global::System.String str1, global::System.String str2)
        {
            // Lets callers of the base hook, which returns a general Fingerprint, reach
            // createFingerprint. Overriding createFingerprint in a subclass therefore also changes
            // this path.
            return createFingerprint(str1, str2);
        }
        
        [IKVM.Attributes.LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [HideFromJava]
        protected internal override valmebex.mitavik.Certificate __createCertificate()
        {
            // Forwards the base hook to createCertificate, so a subclass override of
            // createCertificate is what this hook returns.
            return createCertificate();
        }
    }
}
