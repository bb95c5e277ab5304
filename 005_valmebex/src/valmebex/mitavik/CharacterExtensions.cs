/*
 * Returns a java.lang.Character's text by calling its own toString.
 */
namespace valmebex.mitavik
{
	public class CharacterExtensions
	{
		public static string toString(java.lang.Character c)
		{
			return c.toString();
		}
	}
}
