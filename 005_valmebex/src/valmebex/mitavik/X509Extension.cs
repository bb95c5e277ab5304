/*
 * Holds one extension as an object identifier, a critical flag and an opaque value, and converts
 * it to and from an ASN.1 sequence. fromAsn1 reads either two elements (identifier, value) or
 * three (identifier, flag, value). toAsn1 writes the flag only when it is true, so a false flag
 * round-trips through the two-element form. The setters store the arrays they are given without
 * copying them.
 */
namespace valmebex.mitavik
{
	internal class X509Extension : Asn1Sequence
	{
		private bool _critical;

		private long[] _extensionId;

		private byte[] _extensionValue;

		public X509Extension() {
		}

		public virtual void setExtensionId(long[] value) {
			_extensionId = value;
		}

		public virtual void setExtensionValue(byte[] value) {
			_extensionValue = value;
		}

		public virtual void setCritical(bool value) {
			_critical = value;
		}

		public virtual long[] getExtensionId() {
			return _extensionId;
		}

		public virtual bool getCritical() {
			return _critical;
		}

		public virtual byte[] getExtensionValue() {
			return _extensionValue;
		}

		public X509Extension(long[] extensionId, byte[] extensionValue, bool critical) {
			setExtensionId(extensionId);
			setExtensionValue(extensionValue);
			setCritical(critical);
		}

		/// <summary>
		/// Returns null when tryCast yields null or the sequence has fewer than two elements. With
		/// exactly two elements the critical flag keeps its default of false. An element of the
		/// wrong type makes its cast throw InvalidCastException.
		/// </summary>
		public static X509Extension fromAsn1(Asn1Any any) {
			Asn1Sequence sequence = (Asn1Sequence) Global.tryCast(any, ikvm.@internal.ClassLiteral<Asn1Sequence>.Value);
			if (sequence == null) {
				return null;
			}

			if (sequence.getValues().Length < 2) {
				return null;
			}

			X509Extension extension = new X509Extension();

			if (sequence.getValues().Length < 3) {
				extension.setExtensionId(((Asn1ObjectIdentifier) sequence.getValues()[0]).getValues());
				extension.setExtensionValue(((Asn1OctetString) sequence.getValues()[1]).getValueBytes());
			} else {
				extension.setExtensionId(((Asn1ObjectIdentifier) sequence.getValues()[0]).getValues());
				extension.setCritical(((Asn1Boolean) sequence.getValues()[1]).getValue());
				extension.setExtensionValue(((Asn1OctetString) sequence.getValues()[2]).getValueBytes());
			}

			return extension;
		}

		public virtual Asn1Sequence toAsn1() {
			java.util.ArrayList list = new java.util.ArrayList();

			list.add(new Asn1ObjectIdentifier(this.getExtensionId()));
			if (this.getCritical()) {
				list.add(new Asn1Boolean(this.getCritical()));
			}

			list.add(new Asn1OctetString(this.getExtensionValue()));
			return new Asn1Sequence((Asn1Any[]) list.toArray(new Asn1Any[0]));
		}

		public X509Extension(long[] extensionId, byte[] extensionValue) : this(extensionId, extensionValue, false) {
		}
	}
}
