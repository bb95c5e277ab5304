/*
 * A connection-attempt message of type Indication, not a request or response, with an id from
 * Message.generateTransactionId.
 */
namespace valmebex.mitavik.stun.turn
{
    public class ConnectionAttemptIndication : ConnectionAttemptMessage
    {
        public ConnectionAttemptIndication()
            : base(MessageType.Indication, Message.generateTransactionId())
        {
        }
    }
}
