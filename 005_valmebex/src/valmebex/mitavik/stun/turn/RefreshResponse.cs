using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	/// <summary>
	/// Adds no members. All behaviour comes from RefreshMessage.
	/// </summary>
	public class RefreshResponse : RefreshMessage
	{
	}
}
