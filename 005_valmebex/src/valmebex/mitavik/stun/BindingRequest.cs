namespace valmebex.mitavik.stun
{
    /// <summary>
    /// A STUN Binding request with a new random transaction id.
    /// </summary>
    public class BindingRequest : Message
    {
        public BindingRequest()
            : base(MessageType.Request, Message.generateTransactionId())
        {
        }

        public override int getMethod()
        {
            return Message.getBindingMethod();
        }
    }
}
