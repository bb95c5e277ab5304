using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	/// <summary>
	/// All behaviour comes from CreatePermissionMessage.
	/// </summary>
	public class CreatePermissionResponse : CreatePermissionMessage
	{
        /// <summary>
        /// The answer to a request: it carries the request's transaction id and is a success or
        /// an error response.
        /// </summary>
        public CreatePermissionResponse(DataBuffer transactionId, bool success)
            : base(success ? MessageType.SuccessResponse : MessageType.ErrorResponse, transactionId)
        {
        }

	}
}
