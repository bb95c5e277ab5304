/*
 * Base for create-permission messages: subclasses supply the message type and transaction id, and
 * getMethod returns the create-permission method.
 */
namespace valmebex.mitavik.stun.turn
{
    public abstract class CreatePermissionMessage : Message
    {
        public CreatePermissionMessage(MessageType messageType, DataBuffer transactionId)
            : base(messageType, transactionId)
        {
        }

        public override int getMethod()
        {
            return valmebex.mitavik.stun.Message.getCreatePermissionMethod();
        }
    }
}
