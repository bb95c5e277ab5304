/*
 * Models an X.501 Name as an ordered array of relative distinguished names and converts it to and
 * from ASN.1 objects. fromAsn1 turns each element of a SEQUENCE into an RDN through
 * X501RelativeDistinguishedName.fromAsn1, and toAsn1 writes them back in the same order.
 * getAttribute searches the RDNs front to back for the first attribute of a given type. The setter
 * stores the caller's array reference, so later changes to that array show through.
 */
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    internal class X501Name : Object
    {
        // rdnSequence ::= SEQUENCE OF RelativeDistinguishedName
        private X501RelativeDistinguishedName[] _rdnSequence;

        /// <summary>
        /// Returns the first match in RDN order, so when several RDNs carry the same attribute type
        /// the earliest wins. A null sequence, null entries and no match all lead to null.
        /// </summary>
        public virtual X501Attribute getAttribute(long[] attributeType)
        {
            if (this.getRdnSequence() != null)
            {
                X501RelativeDistinguishedName[] arr1 = this.getRdnSequence();
                int len1 = arr1.Length;

                for (int i1 = 0; i1 < len1; i1++)
                {
                    X501RelativeDistinguishedName rdn = arr1[i1];
                    if (rdn != null)
                    {
                        X501Attribute attribute = rdn.getAttribute(attributeType);
                        if (attribute != null)
                        {
                            return attribute;
                        }
                    }
                }
            }
            return null;
        }

        public X501Name(X501RelativeDistinguishedName[] rdnSequence)
        {
            this.setRdnSequence(rdnSequence);
        }

        public X501Name()
        {
        }

        public virtual void setRdnSequence(X501RelativeDistinguishedName[] value)
        {
            this._rdnSequence = value;
        }

        public virtual X501RelativeDistinguishedName[] getRdnSequence()
        {
            return this._rdnSequence;
        }

        /// <summary>
        /// Anything other than an Asn1Sequence yields null. An empty sequence gives a name with a
        /// zero-length array, not null.
        /// </summary>
        public static X501Name fromAsn1(Asn1Any any)
        {
            var sequence1 = any as Asn1Sequence;
            if (sequence1 != null)
            {
                var name = new X501Name();
                var rdnSequence = new ArrayList();

                var values = sequence1.getValues();
                var len4 = values.Length;

                for (int i4 = 0; i4 < len4; i4++)
                {
                    Asn1Any arg1 = values[i4];
                    {
                        // A member that is not a SET comes back as null and is still added, which
                        // keeps positions aligned with the input. getAttribute skips such null
                        // entries.
                        X501RelativeDistinguishedName rdn = X501RelativeDistinguishedName.fromAsn1(arg1);
                        rdnSequence.add(rdn);
                    }
                }

                name.setRdnSequence((X501RelativeDistinguishedName[])rdnSequence.toArray(new X501RelativeDistinguishedName[] { }));
                return name;
            }
            return null;
        }

        /// <summary>
        /// Encodes each RDN in stored order as a SET inside one SEQUENCE, mirroring fromAsn1. The
        /// array must be set and every entry non-null, since each one is dereferenced.
        /// </summary>
        public virtual Asn1Any toAsn1()
        {
            var values = new ArrayList();

            var arr1 = this.getRdnSequence();
            int len1 = arr1.Length;

            for (int i1 = 0; i1 < len1; i1++)
            {
                X501RelativeDistinguishedName value = arr1[i1];
                {
                    values.add(value.toAsn1());
                }
            }

            Asn1Sequence.ensureInitialized();
            return (Asn1Any)new Asn1Sequence((Asn1Any[])values.toArray(new Asn1Any[] { }));
        }
    }
}
