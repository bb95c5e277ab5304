namespace valmebex.mitavik.stun.turn
{
    /// <summary>
    /// Response side of the ChannelBind method. It adds nothing to the base.
    /// </summary>
    public class ChannelBindResponse : ChannelBindMessage
    {
        /// <summary>
        /// The answer to a request: it carries the request's transaction id and is a success or
        /// an error response.
        /// </summary>
        public ChannelBindResponse(DataBuffer transactionId, bool success)
            : base(success ? MessageType.SuccessResponse : MessageType.ErrorResponse, transactionId)
        {
        }

    }
}
