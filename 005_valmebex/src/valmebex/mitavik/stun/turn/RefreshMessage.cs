/*
 * Base for messages whose method is the refresh method; subclasses choose only the message type
 * and the transaction id.
 */
using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public abstract class RefreshMessage : Message
	{
		[LineNumberTable(15)]
		public override int getMethod()
		{
			return getRefreshMethod();
		}

		[LineNumberTable(new byte[] { 159, 136, 130, 107 })]
		public RefreshMessage(MessageType messageType, DataBuffer transactionId)
			: base(messageType, transactionId)
		{
		}
	}
}
