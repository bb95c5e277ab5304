/*
 * A connect request whose transaction id comes from Message.generateTransactionId each time one is
 * constructed.
 */
namespace valmebex.mitavik.stun.turn
{
    public class ConnectRequest : ConnectMessage
    {
        public ConnectRequest()
            : base(MessageType.Request, Message.generateTransactionId())
        {
        }
    }
}
