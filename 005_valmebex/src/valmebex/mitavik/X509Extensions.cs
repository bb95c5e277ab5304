/*
 * Wraps an array of extensions and maps it to and from an ASN.1 sequence of extension sequences,
 * handing each element to X509Extension in order.
 */
using System;

namespace valmebex.mitavik
{
	internal class X509Extensions : java.lang.Object
	{
		private X509Extension[] _values;

		public X509Extensions() {
		}

		public virtual void setValues(X509Extension[] value) {
			_values = value;
		}

		public virtual X509Extension[] getValues() {
			return _values;
		}

		public static X509Extensions fromAsn1(Asn1Any any) {
			Asn1Sequence sequence = (Asn1Sequence) Global.tryCast(any, ikvm.@internal.ClassLiteral<Asn1Sequence>.Value);
			if (sequence == null) {
				return null;
			}

			X509Extensions extensions = new X509Extensions();
			java.util.ArrayList list = new java.util.ArrayList();
			// Elements are parsed in order. One that X509Extension.fromAsn1 rejects is kept as a
			// null entry at its position rather than dropped, so indexes match the source
			// sequence.
			foreach (Asn1Any o in sequence.getValues()) {
				list.add(X509Extension.fromAsn1(o));
			}

			extensions.setValues((X509Extension[]) list.toArray(new X509Extension[0]));
			return extensions;
		}

		public virtual Asn1Sequence toAsn1() {
			java.util.ArrayList list = new java.util.ArrayList();
			// A null array makes this foreach throw NullReferenceException, and an empty array
			// gives an empty sequence.
			foreach (X509Extension extension in this.getValues()) {
				list.add(extension.toAsn1());
			}

			return new Asn1Sequence((Asn1Any[]) list.toArray(new Asn1Any[0]));
		}

		public X509Extensions(X509Extension[] values) {
			setValues(values);
		}
	}
}
