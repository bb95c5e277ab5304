/*
 * A Request-type CreatePermissionMessage that gets a newly generated transaction id when
 * constructed.
 */
using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class CreatePermissionRequest : CreatePermissionMessage
	{
		[LineNumberTable(new byte[] { 159, 139, 162, 115 })]
		public CreatePermissionRequest()
			: base(MessageType.Request, Message.generateTransactionId())
		{
		}
	}
}
