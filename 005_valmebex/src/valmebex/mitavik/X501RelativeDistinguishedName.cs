/*
 * Holds one relative distinguished name, the set of attribute type and value pairs at one level of
 * an X.501 name, and maps it to and from an ASN.1 SET. fromAsn1 builds an X501Attribute from each
 * set member, and getAttribute matches types with X501AttributeType.areEqual. toAsn1 writes the
 * attributes back in stored order. X501Name calls fromAsn1 and getAttribute for each of its
 * entries.
 */
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    internal class X501RelativeDistinguishedName : Object
    {
        // RelativeDistinguishedName ::= SET SIZE (1..MAX) OF AttributeTypeAndValue
        private X501Attribute[] _attributes;

        public X501RelativeDistinguishedName(X501Attribute[] attributeTypeAndValues)
        {
            this.setAttributes(attributeTypeAndValues);
        }

        /// <summary>
        /// Returns null when the input is not an Asn1Set, and X501Name skips such null RDNs in its
        /// search. Members keep the order in which the set yields them, and an empty set gives a
        /// zero-length array.
        /// </summary>
        public static X501RelativeDistinguishedName fromAsn1(Asn1Any any)
        {
            var set = any as Asn1Set;
            if (set == null) return null;

            var relativeDistinguishedName = new X501RelativeDistinguishedName();
            var attributes = new ArrayList();

            var values = set.getValues();
            var len1 = values.Length;

            for (int i1 = 0; i1 < len1; i1++)
            {
                Asn1Any value = values[i1];
                {
                    X501Attribute attribute = X501Attribute.fromAsn1(value);
                    attributes.add(attribute);
                }
            }

            relativeDistinguishedName.setAttributes((X501Attribute[])attributes.toArray(new X501Attribute[] { }));

            return relativeDistinguishedName;
        }

        /// <summary>
        /// Linear scan that returns the first attribute whose type equals the requested one, so
        /// with duplicate types only the earliest is seen. A null array or no match gives null.
        /// </summary>
        public virtual X501Attribute getAttribute(long[] attributeType)
        {
            if (this.getAttributes() != null)
            {
                X501Attribute[] arr1 = this.getAttributes();
                int len1 = arr1.Length;

                for (int i1 = 0; i1 < len1; i1++)
                {
                    X501Attribute attribute = arr1[i1];
                    {
                        if (X501AttributeType.areEqual(attributeType, attribute.getAttributeType()))
                        {
                            return attribute;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Each attribute is encoded by its own toAsn1, in stored order, into one SET that
        /// X501Name.toAsn1 places in its SEQUENCE.
        /// </summary>
        public virtual Asn1Set toAsn1()
        {
            var values = new ArrayList();

            var arr1 = this.getAttributes();
            int len1 = arr1.Length;

            for (int i1 = 0; i1 < len1; i1++)
            {
                X501Attribute value = arr1[i1];
                {
                    values.add(value.toAsn1());
                }
            }

            Asn1Set.ensureInitialized();
            return (Asn1Set)new Asn1Set((Asn1Any[])values.toArray(new Asn1Any[] { }));
        }

        public X501RelativeDistinguishedName()
        {
        }

        public virtual void setAttributes(X501Attribute[] value)
        {
            this._attributes = value;
        }

        public virtual X501Attribute[] getAttributes()
        {
            return this._attributes;
        }
    }
}
