namespace valmebex.mitavik.stun
{
    /// <summary>
    /// A STUN Binding indication (a keep-alive that gets no answer).
    /// </summary>
    public class BindingIndication : Message
    {
        public BindingIndication()
            : base(MessageType.Indication, Message.generateTransactionId())
        {
        }

        public override int getMethod()
        {
            return Message.getBindingMethod();
        }
    }
}
