/*
 * Pairs a version number, an algorithm identifier and raw private key bytes, and converts them to
 * and from a three-element ASN.1 sequence in that order. Parsing and encoding use the same element
 * order, so an encoded object parses back to the same three fields as long as its algorithm
 * identifier does.
 */
using System;

namespace valmebex.mitavik
{
	internal class X509PrivateKeyInfo : java.lang.Object
	{
		private byte[] _privateKey;

		private X509AlgorithmIdentifier _privateKeyAlgorithm;

		private int _version;

		/// <summary>
		/// Version defaults to 0, which toAsn1 writes when no other value is set.
		/// </summary>
		public X509PrivateKeyInfo() {
			setVersion(0);
		}

		public virtual void setPrivateKeyAlgorithm(X509AlgorithmIdentifier value) {
			_privateKeyAlgorithm = value;
		}

		public virtual void setPrivateKey(byte[] value) {
			_privateKey = value;
		}

		public virtual Asn1Sequence toAsn1() {
			java.util.ArrayList list = new java.util.ArrayList();

			list.add(new Asn1Integer((long) this.getVersion()));
			// The algorithm must be set before encoding, because a null algorithm throws
			// NullReferenceException here.
			list.add(this.getPrivateKeyAlgorithm().toAsn1());
			list.add(new Asn1OctetString(this.getPrivateKey()));
			return new Asn1Sequence((Asn1Any[]) list.toArray(new Asn1Any[0]));
		}

		public static X509PrivateKeyInfo fromAsn1(Asn1Any any) {
			Asn1Sequence sequence = (Asn1Sequence) Global.tryCast(any, ikvm.@internal.ClassLiteral<Asn1Sequence>.Value);
			if (sequence == null) {
				return null;
			}

			// Fewer than three elements yields null, and elements past the third are ignored.
			if (sequence.getValues().Length < 3) {
				return null;
			}

			X509PrivateKeyInfo privateKeyInfo = new X509PrivateKeyInfo();
			int index = 0;

			// The long is cast to int, so a value outside int range wraps.
			privateKeyInfo.setVersion((int) ((Asn1Integer) sequence.getValues()[index++]).getLongValue());
			privateKeyInfo.setPrivateKeyAlgorithm(X509AlgorithmIdentifier.fromAsn1(sequence.getValues()[index++]));
			privateKeyInfo.setPrivateKey(((Asn1OctetString) sequence.getValues()[index++]).getValueBytes());
			return privateKeyInfo;
		}

		public virtual byte[] getPrivateKey() {
			return _privateKey;
		}

		public virtual X509AlgorithmIdentifier getPrivateKeyAlgorithm() {
			return _privateKeyAlgorithm;
		}

		public virtual void setVersion(int value) {
			_version = value;
		}

		public virtual int getVersion() {
			return _version;
		}
	}
}
