/*
 * Turns a java.lang.Boolean into text by calling its toString, giving "true" or "false"; a null
 * argument fails at that call.
 */
namespace valmebex
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;
	
	public class BooleanExtensions : java.lang.Object
	{
		
		[LineNumberTable(3)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BooleanExtensions()
		{
		}
		
		[LineNumberTable(5)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string toString(java.lang.Boolean b)
		{
			return b.toString();
		}
	}
}
