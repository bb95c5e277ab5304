/*
 * Defines an enum-style type with two constants, Read and Write, each carrying an assigned number
 * (1 and 2) that differs from its ordinal (0 and 1). The static constructor creates the constants,
 * stores them in the values array, then walks every constant to fill a map from assigned number to
 * constant. getByAssignedValue reads that map, and values hands out a copy of the array.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using IKVM.Attributes;
using valmebex;

namespace valmebex
{
	[Serializable]
	[Signature("Ljava/lang/Enum<Lfm/FileAccess;>;")]
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
	public sealed class FileAccess : java.lang.Enum
	{
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FileAccess __Read;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FileAccess __Write;

		/// <summary>
		/// Set once in the constructor; the lookup map needs it distinct per constant, because a
		/// second put with the same key replaces the earlier entry.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int value;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		[Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/FileAccess;>;")]
		private static java.util.Map lookup;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static FileAccess[] __values;

		[Signature("(I)V")]
		[LineNumberTable(new byte[] { 159, 137, 66, 107, 104 })]
		private FileAccess(string str, int i, int value)
			: base(str, i)
		{
			this.value = value;
			GC.KeepAlive(this);
		}

		[LineNumberTable(30)]
		public int getAssignedValue()
		{
			return value;
		}

		[LineNumberTable(6)]
		public static FileAccess[] values()
		{
			// A clone, so callers cannot overwrite the shared array behind the constant list.
			return (FileAccess[])__values.Clone();
		}

		[LineNumberTable(6)]
		public static FileAccess valueOf(string name)
		{
			return (FileAccess)(object)java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<FileAccess>.Value, (string)name);
		}

		[LineNumberTable(32)]
		public static FileAccess getByAssignedValue(int value)
		{
			// The int is boxed to an Integer key, which HashMap compares by value; a number with
			// no constant, such as 3, makes get return null, and so does this method.
			return (FileAccess)(object)lookup.@get((object)java.lang.Integer.valueOf(value));
		}

		[LineNumberTable(new byte[]
			{
				159, 140, 162, 242, 69, 242, 54, 252, 83, 139,
				127, 6, 122
			})]
		static FileAccess()
		{
			__Read = new FileAccess("Read", 0, 1);
			__Write = new FileAccess("Write", 1, 2);
			__values = new FileAccess[]
			{
				__Read,
				__Write
			};
			// Built after both constants exist so each can be inserted: Read goes in under 1,
			// Write under 2.
			lookup = (java.util.Map)new java.util.HashMap();
			java.util.Iterator iterator = ((java.util.AbstractCollection)java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<FileAccess>.Value)).iterator();
			while (iterator.hasNext())
			{
				FileAccess fileAccess = (FileAccess)iterator.next();
				lookup.put((object)java.lang.Integer.valueOf(fileAccess.getAssignedValue()), (object)fileAccess);
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FileAccess Read
		{
			[HideFromJava]
			get
			{
				return __Read;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FileAccess Write
		{
			[HideFromJava]
			get
			{
				return __Write;
			}
		}

		/// <summary>
		/// Follows the ordinals, not the assigned values: Write is 1 here while
		/// Write.getAssignedValue() returns 2.
		/// </summary>
		[Serializable]
		[HideFromJava]
		public enum __Enum
		{
			Read = 0,
			Write = 1
		}
	}
}
