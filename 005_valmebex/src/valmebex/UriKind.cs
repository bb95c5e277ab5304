/*
 * Defines a Java-style enumeration with three constants, RelativeOrAbsolute, Absolute and
 * Relative, built once by the static constructor and exposed through static properties. Each
 * constant carries an integer from value() that equals its ordinal. values() and valueOf give
 * array-based and name-based lookup over the same three instances.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;

namespace valmebex
{
	[global::System.Serializable]
	[Signature("Ljava/lang/Enum<Lfm/UriKind;>;")]
	[Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Super | Modifiers.Enum)]
	public sealed class UriKind : global::java.lang.Enum
	{
		[Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
		internal static global::valmebex.UriKind relativeOrAbsolute;

		[Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
		internal static global::valmebex.UriKind absolute;

		[Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
		internal static global::valmebex.UriKind relative;

		/// <summary>
		/// Set once in the constructor. The static constructor passes the same number as the
		/// ordinal, so the values are 0, 1 and 2.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private readonly int kindValue;

		/// <summary>
		/// Shared backing array in declaration order. values() hands out copies, so callers cannot
		/// reorder or replace the entries in it.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static global::valmebex.UriKind[] allValues;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void initializeClass()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(I)V")]
		[LineNumberTable(new byte[]
		{
			159, 140, 66, 107, 104
		})]
		private UriKind(string str, int i, int value)
			: base(str, i)
		{
			this.kindValue = value;
			GC.KeepAlive(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(3)]
		public static global::valmebex.UriKind[] values()
		{
			return (global::valmebex.UriKind[])global::valmebex.UriKind.allValues.Clone();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(3)]
		public static global::valmebex.UriKind valueOf(string name)
		{
			// Matches the exact constant name: "Absolute" succeeds, while java.lang.Enum.valueOf
			// rejects "absolute" with an exception.
			return (global::valmebex.UriKind)global::java.lang.Enum.valueOf(ClassLiteral<global::valmebex.UriKind>.Value, name);
		}

		[LineNumberTable(12)]
		public int value()
		{
			return this.kindValue;
		}

		[LineNumberTable(new byte[]
		{
			159, 141, 66, 114, 114, 242, 61
		})]
		static UriKind()
		{
			global::valmebex.UriKind.relativeOrAbsolute = new global::valmebex.UriKind("RelativeOrAbsolute", 0, 0);
			global::valmebex.UriKind.absolute = new global::valmebex.UriKind("Absolute", 1, 1);
			global::valmebex.UriKind.relative = new global::valmebex.UriKind("Relative", 2, 2);
			// The array order must follow the ordinals 0 to 2 so that values() lists the constants
			// in declaration order.
			global::valmebex.UriKind.allValues = new global::valmebex.UriKind[]
			{
				global::valmebex.UriKind.relativeOrAbsolute,
				global::valmebex.UriKind.absolute,
				global::valmebex.UriKind.relative
			};
		}

		[Modifiers(Modifiers.Static | Modifiers.Public | Modifiers.Final | Modifiers.Enum)]
		public static global::valmebex.UriKind RelativeOrAbsolute
		{
			[HideFromJava]
			get
			{
				return global::valmebex.UriKind.relativeOrAbsolute;
			}
		}

		[Modifiers(Modifiers.Static | Modifiers.Public | Modifiers.Final | Modifiers.Enum)]
		public static global::valmebex.UriKind Absolute
		{
			[HideFromJava]
			get
			{
				return global::valmebex.UriKind.absolute;
			}
		}

		[Modifiers(Modifiers.Static | Modifiers.Public | Modifiers.Final | Modifiers.Enum)]
		public static global::valmebex.UriKind Relative
		{
			[HideFromJava]
			get
			{
				return global::valmebex.UriKind.relative;
			}
		}

		[global::System.Serializable]
		[HideFromJava]
		public enum __Enum
		{
			RelativeOrAbsolute,
			Absolute,
			Relative
		}
	}
}
