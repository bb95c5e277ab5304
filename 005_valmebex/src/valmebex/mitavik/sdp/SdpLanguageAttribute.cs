/*
 * Represents an attribute of the Language type whose whole value is a language tag.
 * fromAttributeValue passes the value text straight to the constructor, and getAttributeValue
 * returns the same tag unchanged for output. A null tag is refused at construction, so every
 * instance holds a non-null tag.
 */
using System;
using java.lang;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp {
	public class SdpLanguageAttribute : Attribute {
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 127, 98, 105, 108, 100, 150, 106})]
		public SdpLanguageAttribute(string languageTag) {
			this.setAttributeType(AttributeType.Language);
			// A null tag throws a RuntimeException wrapping an Exception with this message, and
			// fromAttributeValue(null) fails the same way.
			if (languageTag == null) {
				java.lang.Exception ex = new java.lang.Exception("languageTag cannot be null.");
				throw new java.lang.RuntimeException(ex);
			}
			this.setLanguageTag(languageTag);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 27)]
		public static SdpLanguageAttribute fromAttributeValue(string value) {
			return new SdpLanguageAttribute(value);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 36)]
		protected internal override string getAttributeValue() {
			return this.getLanguageTag();
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 48)]
		public virtual string getLanguageTag() {
			return this._languageTag;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 125, 130, 104})]
		private void setLanguageTag(string value) {
			this._languageTag = value;
		}
		
		private string _languageTag;
	}
}
