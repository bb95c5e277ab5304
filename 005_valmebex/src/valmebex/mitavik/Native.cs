/*
 * Declares a class whose only code is an empty public no-argument constructor.
 */
namespace valmebex.mitavik
{
	public class Native : java.lang.Object
	{
		[global::IKVM.Attributes.LineNumberTable(3)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Native() {}
	}
}
