/*
 * Wraps the Setup attribute, whose value is a single role string such as those listed in Setup.
 * Parsing and output mirror each other: fromAttributeValue hands the text to the constructor, and
 * getAttributeValue returns the stored string unchanged.
 */
using System;
using java.lang;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp {
	public class SetupAttribute : Attribute {
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 129, 98, 105, 108, 106})]
		public SetupAttribute(string setup) {
			this.setAttributeType(AttributeType.Setup);
			this.setSetup(setup);
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 39)]
		public virtual string getSetup() {
			return this._setup;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 21)]
		public static SetupAttribute fromAttributeValue(string value) {
			return new SetupAttribute(value);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 30)]
		protected internal override string getAttributeValue() {
			return this.getSetup();
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 132, 162, 104})]
		private void setSetup(string value) {
			this._setup = value;
		}
		
		private string _setup;
	}
}
