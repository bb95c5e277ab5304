/*
 * Holds no fields or methods beyond a public no-argument constructor.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace valmebex
{
	public class AsyncCallback : Object
	{
		[LineNumberTable(3)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AsyncCallback()
		{
		}
	}
}
