/*
 * Offers current and invariant accessors for number-format info, but the class holds no state, so
 * both give a plain new instance that is no different from the other.
 */
using valmebex.mitavik;

using System;

namespace valmebex.mitavik
{
	public class NumberFormatInfo : java.lang.Object, IFormatProvider
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(3)]
		public NumberFormatInfo() : base()
		{
			return;
		}

		/// <summary>
		/// Each call makes a new object, so two results are never the same reference even though
		/// they carry nothing different.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(5)]
		public static NumberFormatInfo getCurrentInfo()
		{
			return new NumberFormatInfo();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(8)]
		public static NumberFormatInfo getInvariantInfo()
		{
			return new NumberFormatInfo();
		}
	}

}
