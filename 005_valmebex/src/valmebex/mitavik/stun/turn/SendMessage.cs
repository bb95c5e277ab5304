/*
 * Base for TURN Send messages. It fixes the method to Send and leaves subclasses to supply the
 * message type and transaction ID for the STUN Message constructor.
 */
using valmebex.mitavik;

namespace valmebex.mitavik.stun.turn
{
    public abstract class SendMessage : valmebex.mitavik.stun.Message
    {

		public override int getMethod()
		{
			return valmebex.mitavik.stun.Message.getSendMethod();
		}

		
		public SendMessage(valmebex.mitavik.stun.MessageType messageType, valmebex.mitavik.DataBuffer transactionId) : base(messageType, transactionId)
		{
		}

	}
}
