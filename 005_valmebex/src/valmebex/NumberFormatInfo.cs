/*
 * Both factory methods return a new instance with no state. Current and invariant info are
 * therefore indistinguishable, and no instance is cached or shared between calls.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;

namespace valmebex
{
	
	public class NumberFormatInfo:java.lang.Object, IFormatProvider
	{
		
		[LineNumberTable(3)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NumberFormatInfo()
		{
			
		}
		
		[LineNumberTable(5)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NumberFormatInfo getCurrentInfo()
		{
			return new NumberFormatInfo();
		}
		
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NumberFormatInfo getInvariantInfo()
		{
			return new NumberFormatInfo();
		}
	}
}
