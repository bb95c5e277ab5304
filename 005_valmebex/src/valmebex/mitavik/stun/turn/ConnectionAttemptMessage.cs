/*
 * Base for connection-attempt messages: subclasses supply the message type and transaction id, and
 * getMethod returns the connection-attempt method for all of them.
 */
namespace valmebex.mitavik.stun.turn
{
    public abstract class ConnectionAttemptMessage : Message
    {
        public ConnectionAttemptMessage(MessageType messageType, DataBuffer transactionId)
            : base(messageType, transactionId)
        {
        }

        public override int getMethod()
        {
            return valmebex.mitavik.stun.Message.getConnectionAttemptMethod();
        }
    }
}
