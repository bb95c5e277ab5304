/*
 * Represents an AlgorithmIdentifier: an object identifier held as an array of its component
 * numbers, plus optional parameters kept as encoded bytes rather than a parsed value. Static
 * factories build identifiers for common signature and public-key algorithms. The RSA variants
 * attach an encoded ASN.1 NULL, getEcdsa attaches encoded curve parameters, and the DSA and ECDSA
 * signature variants attach no parameters. fromAsn1 and toAsn1 convert to and from a SEQUENCE and
 * re-parse the stored parameter bytes on output. areEqual compares both the identifier and the
 * exact parameter bytes.
 */
using ikvm.@internal;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    internal class X509AlgorithmIdentifier : Object
    {
        // AlgorithmIdentifier ::= SEQUENCE
        // {
        //     algorithm               OBJECT IDENTIFIER,
        //     parameters              ANY DEFINED BY algorithm OPTIONAL
        // }

        private long[] _algorithm;
        /// <summary>
        /// Holds the encoded parameters element as produced by getBytes. A null value means the
        /// field is absent, and toAsn1 then leaves it out.
        /// </summary>
        private byte[] _parameters;

        public virtual long[] getAlgorithm()
        {
            return this._algorithm;
        }

        public virtual byte[] getParameters()
        {
            return this._parameters;
        }

        /// <summary>
        /// True only when both the OIDs and the parameter bytes match, so an RSA identifier
        /// carrying an encoded NULL differs from one whose parameters are absent. Two null
        /// identifiers compare equal.
        /// </summary>
        public static bool areEqual(X509AlgorithmIdentifier ai1, X509AlgorithmIdentifier ai2)
        {
            return algorithmsAreEqual(ai1, ai2) && parametersAreEqual(ai1, ai2);
        }

        public static X509AlgorithmIdentifier getDsaWithSha1()
        {
            return new X509AlgorithmIdentifier(X509SignatureAlgorithm.getDsaWithSha1());
        }

        public static X509AlgorithmIdentifier getDsaWithSha224()
        {
            return new X509AlgorithmIdentifier(X509SignatureAlgorithm.getDsaWithSha224());
        }

        public static X509AlgorithmIdentifier getDsaWithSha256()
        {
            return new X509AlgorithmIdentifier(X509SignatureAlgorithm.getDsaWithSha256());
        }

        /// <summary>
        /// Uses the EC public-key OID rather than an ECDSA signature OID, with the curve parameters
        /// encoded into bytes. The parameters argument must be non-null because toAsn1 is called on
        /// it.
        /// </summary>
        public static X509AlgorithmIdentifier getEcdsa(X509ECParameters parameters)
        {
            return new X509AlgorithmIdentifier(X509PublicKeyAlgorithm.getEcPublicKey(), parameters.toAsn1().getBytes());
        }

        public static X509AlgorithmIdentifier getEcdsaWithSha224()
        {
            return new X509AlgorithmIdentifier(X509SignatureAlgorithm.getEcdsaWithSha224());
        }

        public static X509AlgorithmIdentifier getEcdsaWithSha256()
        {
            return new X509AlgorithmIdentifier(X509SignatureAlgorithm.getEcdsaWithSha256());
        }

        public static X509AlgorithmIdentifier getEcdsaWithSha384()
        {
            return new X509AlgorithmIdentifier(X509SignatureAlgorithm.getEcdsaWithSha384());
        }

        public static X509AlgorithmIdentifier getEcdsaWithSha512()
        {
            return new X509AlgorithmIdentifier(X509SignatureAlgorithm.getEcdsaWithSha512());
        }

        /// <summary>
        /// Null-aware comparison: one null and one non-null give false, and two nulls give true.
        /// Otherwise the OID arrays are compared by Asn1ObjectIdentifier.areEqual, and parameters
        /// are ignored.
        /// </summary>
        public static bool algorithmsAreEqual(X509AlgorithmIdentifier ai1, X509AlgorithmIdentifier ai2)
        {
            // Mapping each null check to 1 or 0 detects a mismatch. Once it passes, ai1 and ai2
            // are either both null or both set, so ai2 can be dereferenced below.
            if (((ai1 != null) ? 1 : 0) != ((ai2 != null) ? 1 : 0))
            {
                return false;
            }

            if (ai1 != null)
            {
                if (!Asn1ObjectIdentifier.areEqual(ai1.getAlgorithm(), ai2.getAlgorithm()))
                {
                    return false;
                }
            }

            return true;
        }

        public static X509AlgorithmIdentifier getMd2WithRsaEncryption()
        {
            return new X509AlgorithmIdentifier(
                X509SignatureAlgorithm.getMd2WithRsaEncryption(), new Asn1Null().getBytes());
        }

        public static X509AlgorithmIdentifier getMd5WithRsaEncryption()
        {
            return new X509AlgorithmIdentifier(
                X509SignatureAlgorithm.getMd5WithRsaEncryption(), new Asn1Null().getBytes());
        }

        /// <summary>
        /// Pairs the RSA encryption OID with an encoded NULL, so parametersAreEqual treats it as
        /// different from an identifier built with the one-argument constructor.
        /// </summary>
        public static X509AlgorithmIdentifier getRsa()
        {
            return new X509AlgorithmIdentifier(X509PublicKeyAlgorithm.getRsaEncryption(), new Asn1Null().getBytes());
        }

        public static X509AlgorithmIdentifier getSha1WithRsaEncryption()
        {
            return new X509AlgorithmIdentifier(
                X509SignatureAlgorithm.getSha1WithRsaEncryption(), new Asn1Null().getBytes());
        }

        public static X509AlgorithmIdentifier getSha256WithRsaEncryption()
        {
            return new X509AlgorithmIdentifier(
                X509SignatureAlgorithm.getSha256WithRsaEncryption(), new Asn1Null().getBytes());
        }

        public static X509AlgorithmIdentifier getSha384WithRsaEncryption()
        {
            return new X509AlgorithmIdentifier(
                X509SignatureAlgorithm.getSha384WithRsaEncryption(), new Asn1Null().getBytes());
        }

        public static X509AlgorithmIdentifier getSha512WithRsaEncryption()
        {
            return new X509AlgorithmIdentifier(
                X509SignatureAlgorithm.getSha512WithRsaEncryption(), new Asn1Null().getBytes());
        }

        /// <summary>
        /// Compares the parameter bytes exactly, after the same null-pairing check as
        /// algorithmsAreEqual. Two null identifiers, or two with null parameters, compare equal.
        /// For example, arrays of length 2 and 3 fail the length check before any byte is read.
        /// </summary>
        public static bool parametersAreEqual(X509AlgorithmIdentifier ai1, X509AlgorithmIdentifier ai2)
        {
            if (((ai1 != null) ? 1 : 0) != ((ai2 != null) ? 1 : 0))
            {
                return false;
            }

            if (ai1 != null)
            {
                // Both parameter arrays must be present or both absent, so a null array and a
                // zero-length array count as different.
                if ((((ai1.getParameters() != null) ? 1 : 0) != ((ai2.getParameters() != null) ? 1 : 0)))
                {
                    return false;
                }

                if (ai1.getParameters() == null)
                {
                    return true;
                }

                if (ArrayExtensions.getLength(ai1.getParameters()) != ArrayExtensions.getLength(ai2.getParameters()))
                {
                    return false;
                }

                for (int i1 = 0; i1 < ArrayExtensions.getLength(ai1.getParameters()); i1++)
                {
                    // Masking with 255 and casting back to sbyte keeps the same eight bits on both
                    // sides, so this is a plain byte-for-byte equality test.
                    if (((sbyte)((ai1.getParameters())[i1] & 255)) != (((sbyte)((ai2.getParameters())[i1] & 255))))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public X509AlgorithmIdentifier()
        {
        }

        public virtual void setAlgorithm(long[] value)
        {
            this._algorithm = value;
        }

        public virtual void setParameters(byte[] value)
        {
            this._parameters = value;
        }

        /// <summary>
        /// Leaves parameters null, so toAsn1 writes a one-element SEQUENCE holding only the OID.
        /// </summary>
        public X509AlgorithmIdentifier(long[] algorithm) : this(algorithm, null)
        {
        }

        public X509AlgorithmIdentifier(long[] algorithm, byte[] parameters)
        {
            this.setAlgorithm(algorithm);
            this.setParameters(parameters);
        }

        /// <summary>
        /// Returns null for a non-sequence or an empty sequence. The first element must be an
        /// Asn1ObjectIdentifier or the cast throws. A second element of any type is kept only as
        /// its encoded bytes, and elements after the second are ignored.
        /// </summary>
        public static X509AlgorithmIdentifier fromAsn1(Asn1Any any)
        {
            var sequence = any as Asn1Sequence;
            if (sequence == null) return null;

            if (ArrayExtensions.getLength(sequence.getValues()) < 1) return null;

            X509AlgorithmIdentifier algorithmIdentifier = new X509AlgorithmIdentifier();
            algorithmIdentifier.setAlgorithm(((Asn1ObjectIdentifier)(Asn1ObjectIdentifier)sequence.getValues()[0]).getValues());
            if (ArrayExtensions.getLength(sequence.getValues()) > 1)
            {
                algorithmIdentifier.setParameters(sequence.getValues()[1].getBytes());
            }

            return algorithmIdentifier;
        }

        /// <summary>
        /// Writes the OID first and then, when present, the parameters parsed back from their
        /// stored bytes with Asn1Any.parseBytes.
        /// </summary>
        public virtual Asn1Sequence toAsn1()
        {
            ArrayList values = new ArrayList();

            ArrayList arg1 = values;
            Asn1ObjectIdentifier.ensureInitialized();
            arg1.add(new Asn1ObjectIdentifier(this.getAlgorithm()));

            if (this.getParameters() != null)
            {
                values.add(Asn1Any.parseBytes(this.getParameters()));
            }

            Asn1Sequence.ensureInitialized();
            return (Asn1Sequence)new Asn1Sequence((Asn1Any[])values.toArray(new Asn1Any[] { }));
        }
    }
}
