/*
 * Base for allocate-method messages: subclasses pick the message type and transaction id, and
 * getMethod fixes the method for all of them.
 */
namespace valmebex.mitavik.stun.turn
{
    public abstract class AllocateMessage : Message
    {
        public AllocateMessage(MessageType messageType, DataBuffer transactionId)
            : base(messageType, transactionId)
        {
        }

        public override int getMethod()
        {
            return valmebex.mitavik.stun.Message.getAllocateMethod();
        }
    }
}
