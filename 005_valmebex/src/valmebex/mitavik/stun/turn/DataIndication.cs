/*
 * An Indication-type DataMessage, created with a newly generated transaction id.
 */
using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class DataIndication : DataMessage
	{
		[LineNumberTable(new byte[] { 159, 139, 162, 115 })]
		public DataIndication()
			: base(MessageType.Indication, Message.generateTransactionId())
		{
		}
	}
}
