namespace valmebex.mitavik.stun.turn
{
    /// <summary>
    /// Response side of the ConnectionBind method. It adds nothing to the base.
    /// </summary>
    public class ConnectionBindResponse : ConnectionBindMessage
    {
        /// <summary>
        /// The answer to a request: it carries the request's transaction id and is a success or
        /// an error response.
        /// </summary>
        public ConnectionBindResponse(DataBuffer transactionId, bool success)
            : base(success ? MessageType.SuccessResponse : MessageType.ErrorResponse, transactionId)
        {
        }

    }
}
