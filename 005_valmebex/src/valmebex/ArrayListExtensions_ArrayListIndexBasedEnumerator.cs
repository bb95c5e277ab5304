/*
 * Walks an ArrayList by position through Enumeration's hasMoreElements and nextElement, stopping
 * at the size the list had when the enumerator was made.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace valmebex
{
	[EnclosingMethod(null, "getEnumerator", "(Ljava.util.ArrayList;)Ljava.util.Enumeration;")]
	[Signature("Ljava/lang/Object;Ljava/util/Enumeration<TT;>;")]
	internal sealed class ArrayListExtensions_ArrayListIndexBasedEnumerator : Object, Enumeration
	{
		internal int size;

		internal int cursor;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal ArrayList al;

		[LineNumberTable(new byte[] { 159, 123, 66, 112 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ArrayListExtensions_ArrayListIndexBasedEnumerator(ArrayList al)
		{
			this.al = al;
			// The size is captured once. Elements added later are not visited, and after removals
			// get throws once cursor passes the new end.
			size = this.al.size();
		}

		[LineNumberTable(80)]
		public bool hasMoreElements()
		{
			return cursor < size;
		}

		[LineNumberTable(83)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()TT;")]
		public object nextElement()
		{
			// Returns the element at cursor and then advances; calling past the end makes get
			// throw.
			return al.@get(cursor++);
		}
	}
}
