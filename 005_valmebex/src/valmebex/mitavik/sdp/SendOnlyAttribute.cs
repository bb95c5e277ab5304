/*
 * Models the send-only direction attribute. It shares the Direction attribute type with the
 * send-and-receive class and differs from it only through getStreamDirection. It carries no value
 * text, so parsing ignores its input and output gives null.
 */
using java.lang;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp {
	public class SendOnlyAttribute : DirectionAttribute {
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 129, 66, 105, 110})]
		public SendOnlyAttribute() {
			this.setAttributeType(AttributeType.Direction);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 25)]
		public static SendOnlyAttribute fromAttributeValue(string value) {
			// The value text is never read, so any input, including null, yields a new instance.
			return new SendOnlyAttribute();
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 34)]
		protected internal override string getAttributeValue() {
			return null;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 43)]
		public override StreamDirection getStreamDirection() {
			return StreamDirection.SendOnly;
		}
	}
}
