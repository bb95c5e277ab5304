using System;

namespace valmebex.mitavik {
	/// <summary>
	/// Represents an X501 directory string.
	/// </summary>
	internal class X501DirectoryString {
		/// <summary>
		/// The value.
		/// </summary>
		private string _value;
		public virtual string getValue() {
			return this._value;
		}
		public virtual void setValue(string value) {
			this._value = value;
		}

		/// <summary>
		/// Create a new instance of the X501DirectoryString class.
		/// </summary>
		public X501DirectoryString() { }

		/// <summary>
		/// Create a new instance of the X501DirectoryString class.
		/// </summary>
		/// <param name="value">
		/// The value.
		/// </param>
		public X501DirectoryString(string value) {
			this.setValue(value);
		}

		/// <summary>
		/// Convert the value to an ASN.1 BmpString.
		/// </summary>
		/// <returns>
		/// The BmpString.
		/// </returns>
		public virtual valmebex.mitavik.Asn1Any toAsn1Bmp() {
			// Pick the encoding to fit the text: PrintableString covers a limited character set,
			// BmpString only the Basic Multilingual Plane, while Utf8String and UniversalString
			// cover all of Unicode.
			return new valmebex.mitavik.Asn1BmpString(this.getValue());
		}

		/// <summary>
		/// Convert the value to an ASN.1 PrintableString.
		/// </summary>
		/// <returns>
		/// The PrintableString.
		/// </returns>
		public virtual valmebex.mitavik.Asn1Any toAsn1Printable() {
			return new valmebex.mitavik.Asn1PrintableString(this.getValue());
		}

		/// <summary>
		/// Convert the value to an ASN.1 UniversalString.
		/// </summary>
		/// <returns>
		/// The UniversalString.
		/// </returns>
		public virtual valmebex.mitavik.Asn1Any toAsn1Universal() {
			return new valmebex.mitavik.Asn1UniversalString(this.getValue());
		}

		/// <summary>
		/// Convert the value to an ASN.1 UTF8String.
		/// </summary>
		/// <returns>
		/// The UTF8String.
		/// </returns>
		public virtual valmebex.mitavik.Asn1Any toAsn1Utf8() {
			return new valmebex.mitavik.Asn1Utf8String(this.getValue());
		}

		/// <summary>
		/// Create a new X501DirectoryString instance from ASN.1.
		/// </summary>
		/// <param name="any">
		/// The ASN.1 value.
		/// </param>
		/// <returns>
		/// The X501DirectoryString.
		/// </returns>
		public static valmebex.mitavik.X501DirectoryString fromAsn1(valmebex.mitavik.Asn1Any any) {
			// The four string types are tried in this order and the first match wins; any other
			// ASN.1 type gives null rather than an exception.
			var utf8 = Global.tryCast(any, typeof(valmebex.mitavik.Asn1Utf8String)) as valmebex.mitavik.Asn1Utf8String;
			if (utf8 != null) {
				return new valmebex.mitavik.X501DirectoryString(utf8.getValue());
			}

			var printable = Global.tryCast(any, typeof(valmebex.mitavik.Asn1PrintableString)) as valmebex.mitavik.Asn1PrintableString;
			if (printable != null) {
				return new valmebex.mitavik.X501DirectoryString(printable.getValue());
			}

			var bmp = Global.tryCast(any, typeof(valmebex.mitavik.Asn1BmpString)) as valmebex.mitavik.Asn1BmpString;
			if (bmp != null) {
				return new valmebex.mitavik.X501DirectoryString(bmp.getValue());
			}

			var universal = Global.tryCast(any, typeof(valmebex.mitavik.Asn1UniversalString)) as valmebex.mitavik.Asn1UniversalString;
			if (universal != null) {
				return new valmebex.mitavik.X501DirectoryString(universal.getValue());
			}

			// Callers such as X501Attribute pass this null on unchanged.
			return null;
		}
	}
}
