using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	/// <summary>
	/// All behaviour comes from RefreshMessage.
	/// </summary>
	public class RefreshResponse : RefreshMessage
	{
        /// <summary>
        /// The answer to a request: it carries the request's transaction id and is a success or
        /// an error response.
        /// </summary>
        public RefreshResponse(DataBuffer transactionId, bool success)
            : base(success ? MessageType.SuccessResponse : MessageType.ErrorResponse, transactionId)
        {
        }

	}
}
