/*
 * A stateless IFormatProvider whose current and invariant accessors each return a new instance
 * with nothing to tell them apart.
 */
namespace valmebex
{
	using java.lang;
	using IKVM.Attributes;

	public class CultureInfo : Object, IFormatProvider
	{
		[LineNumberTable(3)]
		public CultureInfo()
		{
		}

		[LineNumberTable(5)]
		public static CultureInfo getCurrentCulture()
		{
			return new CultureInfo();
		}

		[LineNumberTable(8)]
		public static CultureInfo getInvariantCulture()
		{
			return new CultureInfo();
		}
	}
}
