/*
 * Declares a class with no fields and only an empty no-argument constructor.
 */
using IKVM.Runtime;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
	public class Rpsi : java.lang.Object {

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 139, 162, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rpsi()
		{
		}
	}
}
