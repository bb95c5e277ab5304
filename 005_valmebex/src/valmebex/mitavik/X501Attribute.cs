using System;

namespace valmebex.mitavik {
	/// <summary>
	/// Represents an X501 attribute.
	/// </summary>
	internal class X501Attribute {
		/// <summary>
		/// The attribute type.
		/// </summary>
		private long[] _attributeType;
		/// <summary>
		/// Object identifier arcs, for example { 2, 5, 4, 3 } from X501AttributeType; the array is
		/// stored as given, not copied.
		/// </summary>
		public virtual long[] getAttributeType() {
			return this._attributeType;
		}
		public virtual void setAttributeType(long[] value) {
			this._attributeType = value;
		}

		/// <summary>
		/// The attribute value.
		/// </summary>
		private byte[] _attributeValue;
		/// <summary>
		/// Holds the full encoded bytes of the value element, which toAsn1 parses again.
		/// </summary>
		public virtual byte[] getAttributeValue() {
			return this._attributeValue;
		}
		public virtual void setAttributeValue(byte[] value) {
			this._attributeValue = value;
		}

		/// <summary>
		/// Get the attribute value as a directory string.
		/// </summary>
		public virtual X501DirectoryString attributeValueAsDirectoryString() {
			// Null when the bytes do not parse or the value is not one of the string types
			// X501DirectoryString accepts.
			var any = Asn1Any.parseBytes(this.getAttributeValue());
			if (any != null) {
				return X501DirectoryString.fromAsn1(any);
			}
			return null;
		}

		/// <summary>
		/// Get the attribute value as a string.
		/// </summary>
		public virtual string attributeValueAsString() {
			var directoryString = attributeValueAsDirectoryString();
			if (directoryString != null) {
				return directoryString.getValue();
			}
			return null;
		}

		/// <summary>
		/// Create a new instance of the X501Attribute class.
		/// </summary>
		public X501Attribute() { }

		/// <summary>
		/// Create a new instance of the X501Attribute class.
		/// </summary>
		/// <param name="attributeType">
		/// The attribute type.
		/// </param>
		/// <param name="attributeValue">
		/// The attribute value.
		/// </param>
		public X501Attribute(long[] attributeType, byte[] attributeValue) {
			this.setAttributeType(attributeType);
			this.setAttributeValue(attributeValue);
		}

		/// <summary>
		/// Create a new X501Attribute instance from ASN.1.
		/// </summary>
		/// <param name="any">
		/// The ASN.1 value.
		/// </param>
		/// <returns>
		/// The X501Attribute.
		/// </returns>
		public static valmebex.mitavik.X501Attribute fromAsn1(valmebex.mitavik.Asn1Any any) {
			var sequence = Global.tryCast(any, typeof(valmebex.mitavik.Asn1Sequence)) as valmebex.mitavik.Asn1Sequence;
			if (sequence == null) {
				return null;
			}
			// Both a type and a value are required; further elements are ignored.
			if (ArrayExtensions.getLength(sequence.getValues()) < 2) {
				return null;
			}

			var attribute = new valmebex.mitavik.X501Attribute();
			// The first element is cast directly, so a non-identifier there throws instead of
			// returning null.
			attribute.setAttributeType(((valmebex.mitavik.Asn1ObjectIdentifier)sequence.getValues()[0]).getValues());
			attribute.setAttributeValue(sequence.getValues()[1].getBytes());
			return attribute;
		}

		/// <summary>
		/// Convert the attribute to ASN.1
		/// </summary>
		/// <returns>
		/// The Asn1Sequence.
		/// </returns>
		public virtual valmebex.mitavik.Asn1Sequence toAsn1() {
			return new valmebex.mitavik.Asn1Sequence(new valmebex.mitavik.Asn1Any[] {
				new valmebex.mitavik.Asn1ObjectIdentifier(this.getAttributeType()),
				valmebex.mitavik.Asn1Any.parseBytes(this.getAttributeValue()),
			});
		}
	}
}
