/*
 * Declares an abstract timer: subclasses supply start, which takes an int and may throw a Java
 * exception, and stop, which returns a boolean.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;


namespace valmebex
{
	public abstract class BaseTimeoutTimer : java.lang.Object
	{

		[ThrowsAttribute(new string[]
			{
				"java.lang.Exception"
			})]
		public abstract void start(int i);

		public abstract bool stop();

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				159, 140, 66, 105
			})]
		protected internal BaseTimeoutTimer()
			: base()
		{
		}
	}
}
