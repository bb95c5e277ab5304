/*
 * Defines a Java-style enum with exactly two constants, Default and All, each carrying an assigned
 * integer (1 and 2) separate from its ordinal (0 and 1). The static constructor builds both
 * constants first, then the array that values() copies, then a hash map from assigned integer to
 * constant. getByAssignedValue reads that map, while valueOf resolves by constant name. Default
 * and All properties expose the same two instances, and the nested __Enum mirrors the ordinals for
 * .NET callers.
 */
using System;
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
	[Serializable]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/TcpSocketCipherSuites;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Final)]
	public sealed class TcpSocketCipherSuites : global::java.lang.Enum
	{
		/// <summary>
		/// Ordinal 0, assigned value 1; All below is ordinal 1, assigned value 2.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.TcpSocketCipherSuites __Default;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.TcpSocketCipherSuites __All;

		/// <summary>
		/// The integer returned by getAssignedValue and used as the lookup key; it is distinct from
		/// the ordinal.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int value;

		/// <summary>
		/// Maps each boxed assigned value to its constant, filled once in the static constructor;
		/// holds two entries.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/TcpSocketCipherSuites;>;")]
		private static global::java.util.Map lookup;

		/// <summary>
		/// Backing array in declaration order; values() returns a copy of it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::valmebex.mitavik.TcpSocketCipherSuites[] __values;

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void __clinit()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(I)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 130, 107, 104 })]
		private TcpSocketCipherSuites(string str, int i, int value)
			: base(str, i)
		{
			this.value = value;
			global::System.GC.KeepAlive(this);
		}

		[global::IKVM.Attributes.LineNumberTable(28)]
		public int getAssignedValue()
		{
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(6)]
		public static global::valmebex.mitavik.TcpSocketCipherSuites[] values()
		{
			// Cloned so callers who modify the returned array cannot reorder or replace the shared
			// constants.
			return (global::valmebex.mitavik.TcpSocketCipherSuites[])__values.Clone();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(6)]
		public static global::valmebex.mitavik.TcpSocketCipherSuites valueOf(string name)
		{
			// Matches by constant name, so "All" resolves but "2" does not; Java's Enum.valueOf
			// throws IllegalArgumentException for an unknown name.
			return (global::valmebex.mitavik.TcpSocketCipherSuites)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.TcpSocketCipherSuites>.Value, name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(30)]
		public static global::valmebex.mitavik.TcpSocketCipherSuites getByAssignedValue(int value)
		{
			// An integer with no mapping yields null, for example 0 or 3, while 2 returns All.
			return (global::valmebex.mitavik.TcpSocketCipherSuites)lookup.get(Integer.valueOf(value));
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 130, 210, 242, 56, 252, 81, 139, 127, 6, 122 })]
		static TcpSocketCipherSuites()
		{
			// Constants must exist before __values and the loop below read them, so this order
			// matters.
			__Default = new global::valmebex.mitavik.TcpSocketCipherSuites("Default", 0, 1);
			__All = new global::valmebex.mitavik.TcpSocketCipherSuites("All", 1, 2);
			__values = new global::valmebex.mitavik.TcpSocketCipherSuites[2] { __Default, __All };
			lookup = new global::java.util.HashMap();
			// EnumSet.allOf walks the constants in ordinal order, so Default is mapped before All;
			// a duplicate assigned value would let the later constant win.
			global::java.util.Iterator iterator = ((global::java.util.AbstractCollection)global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.TcpSocketCipherSuites>.Value)).iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				global::valmebex.mitavik.TcpSocketCipherSuites next = (global::valmebex.mitavik.TcpSocketCipherSuites)iterator.next();
				lookup.put(Integer.valueOf(next.getAssignedValue()), next);
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static TcpSocketCipherSuites Default {
			[global::IKVM.Attributes.HideFromJava]
			get { return TcpSocketCipherSuites.__Default; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static TcpSocketCipherSuites All {
			[global::IKVM.Attributes.HideFromJava]
			get { return TcpSocketCipherSuites.__All; }
		}

		/// <summary>
		/// Members hold ordinals, not assigned values, so __Enum.All is 1 while
		/// All.getAssignedValue() is 2.
		/// </summary>
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			Default = 0,
			All = 1
		}
	}
}
