/*
 * Turns a java.lang.Long into text through its toString; the overload that takes a format string
 * returns the same text as the one without.
 */
using IKVM.Attributes;

namespace valmebex
{
	[SourceFile("valmebex.LongExtensions.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	public class LongExtensions : java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(8)]
		public static string toString(java.lang.Long l, string format)
		{
			return l.toString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(3)]
		public LongExtensions()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(5)]
		public static string toString(java.lang.Long l)
		{
			return l.toString();
		}
	}
}
