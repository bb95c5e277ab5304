using ikvm.@internal;
using java.lang;

namespace valmebex.mitavik
{
    // Certificate  ::=  SIGNED{ TBSCertificate }
    //
    // TBSCertificate  ::=  SEQUENCE  {
    //     version         [0]  EXPLICIT Version DEFAULT v1,
    //     serialNumber         CertificateSerialNumber,
    //     signature            AlgorithmIdentifier{SIGNATURE-ALGORITHM, {sa-dsaWithSHA1, ...}},
    //     issuer               Name,
    //     validity             Validity, 
    //     subject              Name,
    //     subjectPublicKeyInfo SubjectPublicKeyInfo,
    //     extensions      [3]  IMPLICIT Extensions OPTIONAL }
    //
    // CertificateSerialNumber  ::=  INTEGER
    //
    // Validity ::= SEQUENCE 
    // {
    //    notBefore      Time,
    //    notAfter       Time 
    // }
    //
    // Time ::= CHOICE 
    // {
    //    utcTime        UTCTime,
    //    generalTime    GeneralizedTime 
    // }
    //
    // Extensions ::= SEQUENCE SIZE (1..MAX) OF Extension
    //
    // Extension ::= SEQUENCE 
    // {
    //    extnID      OBJECT IDENTIFIER,
    //    critical    BOOLEAN DEFAULT FALSE,
    //    extnValue   OCTET STRING  -- contains a DER encoding of a value 
    //                -- of the type registered for use with the 
    //                -- extnID object identifier value
    // }

    // X.509 Certificate

    internal class X509Certificate : Object
    {
        /// <summary>
        /// Holds the BIT STRING's value bytes; they are wrapped back into a BIT STRING on output.
        /// </summary>
        private byte[] _signature;
        private X509AlgorithmIdentifier _signatureAlgorithm;
        private X509TbsCertificate _tbsCertificate;

        /// <summary>
        /// Requires exactly three elements, else null. The first two go through their own parsers,
        /// which can return null and leave that field null. The third must be a BIT STRING or the
        /// cast throws.
        /// </summary>
        public static X509Certificate fromAsn1(Asn1Any any)
        {
            var sequence = any as Asn1Sequence;
            if (sequence == null) return null;

            if (ArrayExtensions.getLength(sequence.getValues()) != 3) return null;

            X509Certificate certificate = new X509Certificate();
            // The order is fixed by the structure: the signed body, then the algorithm that signed
            // it, then the signature.
            certificate.setTbsCertificate(
                X509TbsCertificate.fromAsn1(sequence.getValues()[0]));
            certificate.setSignatureAlgorithm(
                X509AlgorithmIdentifier.fromAsn1(sequence.getValues()[1]));
            certificate.setSignature(
                ((Asn1BitString)(Asn1BitString)sequence.getValues()[2]).getValueBytes());

            return certificate;
        }

        public virtual byte[] getSignature()
        {
            return this._signature;
        }

        public virtual X509TbsCertificate getTbsCertificate()
        {
            return this._tbsCertificate;
        }

        public virtual X509AlgorithmIdentifier getSignatureAlgorithm()
        {
            return this._signatureAlgorithm;
        }

        /// <summary>
        /// All three fields must be set; a null body or algorithm throws here. The element order
        /// must match what fromAsn1 reads.
        /// </summary>
        public virtual Asn1Sequence toAsn1()
        {
            Asn1Sequence.ensureInitialized();
            Asn1Any[] values = new Asn1Any[3];
            values[0] = this.getTbsCertificate().toAsn1();
            values[1] = this.getSignatureAlgorithm().toAsn1();
            Asn1BitString.ensureInitialized();
            values[2] = new Asn1BitString(this.getSignature());
            return new Asn1Sequence(values);
        }

        public X509Certificate()
        {
        }

        public virtual void setTbsCertificate(X509TbsCertificate value)
        {
            this._tbsCertificate = value;
        }

        public virtual void setSignatureAlgorithm(X509AlgorithmIdentifier value)
        {
            this._signatureAlgorithm = value;
        }

        public virtual void setSignature(byte[] value)
        {
            this._signature = value;
        }
    }
}
