/*
 * Base for messages whose method is the data method; subclasses choose only the message type and
 * the transaction id.
 */
using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public abstract class DataMessage : Message
	{
		[LineNumberTable(new byte[] { 159, 138, 98, 107 })]
		public DataMessage(MessageType messageType, DataBuffer transactionId)
			: base(messageType, transactionId)
		{
		}

		[LineNumberTable(26)]
		public override int getMethod()
		{
			return getDataMethod();
		}
	}
}
