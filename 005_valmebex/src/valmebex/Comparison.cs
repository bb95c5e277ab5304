/*
 * Holds a two-argument comparison whose invoke, as shown, reports every pair as equal by returning
 * zero.
 */
namespace valmebex
{
	using java.lang;
	using IKVM.Attributes;

	[Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
	public class Comparison : Object
	{
		[LineNumberTable(3)]
		public Comparison()
		{
		}

		[LineNumberTable(5)]
		[Signature("(TT;TT;)I")]
		public virtual int invoke(object val1, object val2)
		{
			return 0;
		}
	}
}
