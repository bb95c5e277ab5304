/*
 * A MediaCollection that adds nothing to RemoteMediaCollection except a parameterless constructor.
 */
using valmebex.mitavik;

namespace valmebex.mitavik
{
	public class MediaCollection :  global::valmebex.mitavik.RemoteMediaCollection
	{
		public MediaCollection ()
		{

		}
	}
}
