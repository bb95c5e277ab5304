/*
 * A Request-type RefreshMessage, created with a newly generated transaction id.
 */
using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class RefreshRequest : RefreshMessage
	{
		[LineNumberTable(new byte[] { 159, 139, 162, 115 })]
		public RefreshRequest()
			: base(MessageType.Request, Message.generateTransactionId())
		{
		}
	}
}
