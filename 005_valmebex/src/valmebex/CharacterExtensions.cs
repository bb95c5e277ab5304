/*
 * Offers a static way to turn a boxed Character into a string by calling its toString.
 */
namespace valmebex
{
	using java.lang;
	using IKVM.Attributes;

	public class CharacterExtensions : Object
	{
		[LineNumberTable(3)]
		public CharacterExtensions()
		{
		}

		[LineNumberTable(5)]
		public static string toString(Character c)
		{
			return c.toString();
		}
	}
}
