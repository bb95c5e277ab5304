namespace valmebex.mitavik.stun
{
    /// <summary>
    /// The answer to a Binding request: it carries the request's transaction id and is a
    /// success or an error response.
    /// </summary>
    public class BindingResponse : Message
    {
        public BindingResponse(DataBuffer transactionId, bool success)
            : base(success ? MessageType.SuccessResponse : MessageType.ErrorResponse, transactionId)
        {
        }

        public override int getMethod()
        {
            return Message.getBindingMethod();
        }
    }
}
