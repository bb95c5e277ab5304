namespace valmebex.mitavik.stun.turn
{
    /// <summary>
    /// Response side of the Allocate method. It adds nothing to the base.
    /// </summary>
    public class AllocateResponse : AllocateMessage
    {
        /// <summary>
        /// The answer to a request: it carries the request's transaction id and is a success or
        /// an error response.
        /// </summary>
        public AllocateResponse(DataBuffer transactionId, bool success)
            : base(success ? MessageType.SuccessResponse : MessageType.ErrorResponse, transactionId)
        {
        }

    }
}
