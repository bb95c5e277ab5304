/*
 * Stateless format provider: both static factories return a new, empty CultureInfo, so current and
 * invariant culture give equivalent instances.
 */
using System;
using IKVM.Runtime;
using valmebex.mitavik;

namespace valmebex.mitavik
{
	public class CultureInfo : java.lang.Object, IFormatProvider{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CultureInfo() : base()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CultureInfo getCurrentCulture()
		{
			// A fresh object is created on each call, so two calls never return the same
			// reference.
			return new CultureInfo();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CultureInfo getInvariantCulture()
		{
			return new CultureInfo();
		}
	}

}
