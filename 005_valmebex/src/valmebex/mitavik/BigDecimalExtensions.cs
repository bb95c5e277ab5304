/*
 * Static helper that returns the text form of a BigDecimal by calling the value's own toString.
 */
using System;
namespace valmebex.mitavik
{
	public class BigDecimalExtensions : global::java.lang.Object
	{
	
		//
		// CONSTRUCTORS
		//

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(5)]
		public BigDecimalExtensions()
			: base()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(7)]
		public static string toString(global::java.math.BigDecimal d)
		{
			// A null argument throws here instead of returning null or an empty string.
			return d.toString();
		}
	}
}
