/*
 * Pairs an algorithm identifier with raw public key bytes and maps the pair to and from a
 * two-element ASN.1 sequence whose second element is a bit string. fromAsn1 fills a new object
 * through its setters from the first two sequence elements, and toAsn1 rebuilds a sequence in the
 * same order from the getters. The key bytes are kept as given, and their content is not parsed.
 */
namespace valmebex.mitavik
{
    using System;
	using java.io;
	using java.lang;
	using System = global::System;
	using java.net;
	using java.security;
	using java.security.cert;
	using java.util;
	using ikvm.runtime;

	internal class X509SubjectPublicKeyInfo : java.lang.Object
    {
		private X509AlgorithmIdentifier _algorithm;
		/// <summary>
		/// Holds the bytes carried inside the bit string, not an encoding of the bit string itself.
		/// </summary>
		private byte[] _subjectPublicKey;

		[IKVM.Attributes.LineNumberTableAttribute((ushort)22)]
        public virtual valmebex.mitavik.X509AlgorithmIdentifier getAlgorithm()
        {
            return _algorithm;
        }

		[IKVM.Attributes.LineNumberTableAttribute((ushort)26)]
        public virtual byte[] getSubjectPublicKey()
        {
            return _subjectPublicKey;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 132, 130, 105 })]
        public X509SubjectPublicKeyInfo()
            : base()
        {
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 135, 130, 104 })]
        public virtual void setAlgorithm(valmebex.mitavik.X509AlgorithmIdentifier value)
        {
            _algorithm = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 134, 130, 104 })]
        public virtual void setSubjectPublicKey(byte[] value)
        {
            _subjectPublicKey = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 140, 66, 114, 100, 131, 111, 131, 103, 116, 126 })]
        public static valmebex.mitavik.X509SubjectPublicKeyInfo fromAsn1(valmebex.mitavik.Asn1Any any)
        {
            valmebex.mitavik.Asn1Sequence sequence = (valmebex.mitavik.Asn1Sequence)valmebex.mitavik.Global.tryCast(any, ikvm.@internal.ClassLiteral<valmebex.mitavik.Asn1Sequence>.Value);
            if (sequence == null)
            {
                return null;
            }
            // At least two elements are required; any elements past the second are ignored and do
            // not appear in a later toAsn1.
            if (valmebex.mitavik.ArrayExtensions.getLength((object[])sequence.getValues()) < 2)
            {
                return null;
            }
            valmebex.mitavik.X509SubjectPublicKeyInfo info = new valmebex.mitavik.X509SubjectPublicKeyInfo();
            // The first element goes to X509AlgorithmIdentifier.fromAsn1 as it is, and whatever
            // that returns, null included, is stored.
            info.setAlgorithm(valmebex.mitavik.X509AlgorithmIdentifier.fromAsn1(sequence.getValues()[0]));
            // Unlike the first element, the second is cast directly, so anything other than an
            // Asn1BitString throws InvalidCastException.
            info.setSubjectPublicKey(((valmebex.mitavik.Asn1BitString)sequence.getValues()[1]).getValueBytes());
            return info;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)38)]
        public virtual valmebex.mitavik.Asn1Sequence toAsn1()
        {
            valmebex.mitavik.Asn1Sequence.ensureInitialized();
            valmebex.mitavik.Asn1Any[] values = new valmebex.mitavik.Asn1Any[2];
            // An algorithm must have been set, because calling toAsn1 on a null algorithm throws
            // NullReferenceException.
            values[0] = this.getAlgorithm().toAsn1();
            valmebex.mitavik.Asn1BitString.ensureInitialized();
            values[1] = new valmebex.mitavik.Asn1BitString(this.getSubjectPublicKey());
            return new valmebex.mitavik.Asn1Sequence(values);
        }
    }
}
