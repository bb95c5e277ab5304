/*
 * Defines three fixed modes, Additive, Constant and None, each carrying an assigned number
 * separate from its position: 1, 2 and 3 against ordinals 0, 1 and 2. The static constructor
 * creates the constants and then fills a map from assigned number to constant, which
 * getByAssignedValue reads to turn numbers back into modes. The PascalCase properties return the
 * same instances as the upper-case fields.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using java.util;

namespace valmebex
{
	[System.Serializable]
	[Signature("Ljava/lang/Enum<Lfm/BackoffMode;>;")]
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
	public sealed class BackoffMode : Enum
	{
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static BackoffMode ADDITIVE;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static BackoffMode CONSTANT;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static BackoffMode NONE;

		/// <summary>
		/// Returned by getAssignedValue and used as the lookup key; it is set once at construction.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int value;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		[Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/BackoffMode;>;")]
		private static Map lookup;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static BackoffMode[] enumValues;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static BackoffMode Additive
		{
			[HideFromJava]
			get
			{
				return ADDITIVE;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static BackoffMode Constant
		{
			[HideFromJava]
			get
			{
				return CONSTANT;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static BackoffMode None
		{
			[HideFromJava]
			get
			{
				return NONE;
			}
		}

		[LineNumberTable(new byte[] { 159, 136, 130, 107, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(I)V")]
		private BackoffMode(string str, int i, int value)
			: base(str, i)
		{
			this.value = value;
			System.GC.KeepAlive(this);
		}

		[LineNumberTable(36)]
		public int getAssignedValue()
		{
			return value;
		}

		[LineNumberTable(6)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BackoffMode[] values()
		{
			// Returns a copy, so changing the result leaves the shared array and later calls
			// unaffected.
			return (BackoffMode[])enumValues.Clone();
		}

		[LineNumberTable(6)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BackoffMode valueOf(string name)
		{
			// Matches the names given to the constructor, so "Additive" is found while "ADDITIVE"
			// throws.
			return (BackoffMode)Enum.valueOf(ClassLiteral<BackoffMode>.Value, name);
		}

		[LineNumberTable(38)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BackoffMode getByAssignedValue(int value)
		{
			// A number with no mode, such as 0 or 4, gives null; 2 gives Constant.
			return (BackoffMode)lookup.@get(Integer.valueOf(value));
		}

		[LineNumberTable(new byte[]
		{
			159, 139, 66, 242, 70, 210, 242, 48, 255, 5,
			89, 139, 127, 6, 122
		})]
		static BackoffMode()
		{
			ADDITIVE = new BackoffMode("Additive", 0, 1);
			CONSTANT = new BackoffMode("Constant", 1, 2);
			NONE = new BackoffMode("None", 2, 3);
			enumValues = new BackoffMode[3] { ADDITIVE, CONSTANT, NONE };
			// Filled only after all three constants exist, because allOf walks every constant. The
			// assigned values are all distinct, so no entry overwrites another.
			lookup = new HashMap();
			Iterator iterator = EnumSet.allOf(ClassLiteral<BackoffMode>.Value).iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				BackoffMode backoffMode = (BackoffMode)iterator.next();
				lookup.put(Integer.valueOf(backoffMode.getAssignedValue()), backoffMode);
			}
		}
	}
}
