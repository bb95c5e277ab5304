/*
 * Models the send-and-receive direction attribute, which carries no value of its own. It is typed
 * as Direction like the send-only class, and only getStreamDirection, which reports SendReceive,
 * tells the two apart.
 */
using java.lang;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp {
	public class SendReceiveAttribute : DirectionAttribute {
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 131, 162, 105, 110})]
		public SendReceiveAttribute() {
			this.setAttributeType(AttributeType.Direction);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 20)]
		public static SendReceiveAttribute fromAttributeValue(string value) {
			return new SendReceiveAttribute();
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 29)]
		protected internal override string getAttributeValue() {
			// Null means this attribute has no value text, and fromAttributeValue likewise ignores
			// whatever value it is given.
			return null;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 38)]
		public override StreamDirection getStreamDirection() {
			return StreamDirection.SendReceive;
		}
	}
}
