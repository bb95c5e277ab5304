/*
 * Declares an empty class with only a public no-argument constructor.
 */
using System;
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using java.lang;

namespace valmebex.mitavik
{
	public class TextReader : global::java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public TextReader()
		{
		}
	}
}
