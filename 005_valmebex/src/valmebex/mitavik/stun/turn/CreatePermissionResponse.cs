using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	/// <summary>
	/// Adds no members. All behaviour comes from CreatePermissionMessage.
	/// </summary>
	public class CreatePermissionResponse : CreatePermissionMessage
	{
	}
}
