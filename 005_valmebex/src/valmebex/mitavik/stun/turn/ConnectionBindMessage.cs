/*
 * Base for connection-bind messages: subclasses choose the type and transaction id, and getMethod
 * returns the connection-bind method.
 */
namespace valmebex.mitavik.stun.turn
{
    public abstract class ConnectionBindMessage : Message
    {
        public ConnectionBindMessage(MessageType messageType, DataBuffer transactionId)
            : base(messageType, transactionId)
        {
        }

        public override int getMethod()
        {
            return valmebex.mitavik.stun.Message.getConnectionBindMethod();
        }
    }
}
