/*
 * Holds an algorithm identifier and public key bytes and converts them to and from a two-element
 * ASN.1 sequence, with the key encoded as a bit string. Both directions use the same order,
 * algorithm first and key second.
 */
using System;

namespace valmebex.mitavik
{
	internal class X509PublicKeyInfo : java.lang.Object
	{
		private X509AlgorithmIdentifier _algorithm;

		private byte[] _publicKey;

		public virtual void setAlgorithm(X509AlgorithmIdentifier value) {
			_algorithm = value;
		}

		public virtual void setPublicKey(byte[] value) {
			_publicKey = value;
		}

		/// <summary>
		/// Both fields must be set before encoding, because a null algorithm throws
		/// NullReferenceException at its toAsn1 call.
		/// </summary>
		public virtual Asn1Sequence toAsn1() {
			java.util.ArrayList list = new java.util.ArrayList();

			list.add(this.getAlgorithm().toAsn1());
			list.add(new Asn1BitString(this.getPublicKey()));
			return new Asn1Sequence((Asn1Any[]) list.toArray(new Asn1Any[0]));
		}

		public static X509PublicKeyInfo fromAsn1(Asn1Any any) {
			Asn1Sequence sequence = (Asn1Sequence) Global.tryCast(any, ikvm.@internal.ClassLiteral<Asn1Sequence>.Value);
			if (sequence == null) {
				return null;
			}

			// Fewer than two elements yields null, and extra elements are ignored. A second
			// element that is not a bit string makes the cast throw.
			if (sequence.getValues().Length < 2) {
				return null;
			}

			X509PublicKeyInfo publicKeyInfo = new X509PublicKeyInfo();
			int index = 0;

			publicKeyInfo.setAlgorithm(X509AlgorithmIdentifier.fromAsn1(sequence.getValues()[index++]));
			publicKeyInfo.setPublicKey(((Asn1BitString) sequence.getValues()[index++]).getValueBytes());
			return publicKeyInfo;
		}

		public virtual X509AlgorithmIdentifier getAlgorithm() {
			return _algorithm;
		}

		public virtual byte[] getPublicKey() {
			return _publicKey;
		}
	}
}
