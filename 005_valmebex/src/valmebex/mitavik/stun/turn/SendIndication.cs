/*
 * A TURN Send indication: a SendMessage of type Indication that gets a freshly generated
 * transaction ID when constructed.
 */
using valmebex.mitavik;

namespace valmebex.mitavik.stun.turn
{
    public class SendIndication : valmebex.mitavik.stun.turn.SendMessage
    {

		public SendIndication() : base(valmebex.mitavik.stun.MessageType.Indication, valmebex.mitavik.stun.Message.generateTransactionId())
		{
		}

	}
}
