/*
 * Base for connect-method messages: subclasses choose the type and transaction id, and getMethod
 * returns the connect method.
 */
namespace valmebex.mitavik.stun.turn
{
    public abstract class ConnectMessage : Message
    {
        public ConnectMessage(MessageType messageType, DataBuffer transactionId)
            : base(messageType, transactionId)
        {
        }

        public override int getMethod()
        {
            return valmebex.mitavik.stun.Message.getConnectMethod();
        }
    }
}
