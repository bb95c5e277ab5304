/*
 * Base for channel-bind messages: subclasses supply the message type and transaction id, and
 * getMethod always returns the channel-bind method.
 */
namespace valmebex.mitavik.stun.turn
{
    public abstract class ChannelBindMessage : Message
    {
        public ChannelBindMessage(MessageType messageType, DataBuffer transactionId)
            : base(messageType, transactionId)
        {
        }

        public override int getMethod()
        {
            return valmebex.mitavik.stun.Message.getChannelBindMethod();
        }
    }
}
