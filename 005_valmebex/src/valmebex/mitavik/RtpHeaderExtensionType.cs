/*
 * Defines a Java-style enum with two constants, each carrying an assigned integer that is separate
 * from its ordinal. The static constructor creates AbsSendTime with value 1 and Unknown with value
 * 16. It stores both in allValues in declaration order and then builds a hash map from assigned
 * value to constant. values() hands out a copy of the shared array. valueOf resolves a constant by
 * name, and getByAssignedValue resolves it by assigned integer through the map.
 */
using System;

namespace valmebex.mitavik
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/RtpHeaderExtensionType;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	internal sealed class RtpHeaderExtensionType : global::java.lang.Enum
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void ensureInitialized()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(I)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			140,
			98,
			107,
			104
		})]
		private RtpHeaderExtensionType(string str, int i, int value) : base(str, i)
		{
			// The assigned value is kept apart from the ordinal passed to the base class; for
			// example, Unknown has ordinal 1 but assigned value 16.
			this.value = value;
		}

		[global::IKVM.Attributes.LineNumberTable(19)]
		public int getAssignedValue()
		{
			return this.value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public static global::valmebex.mitavik.RtpHeaderExtensionType[] values()
		{
			// Clone returns a new array on each call, so writing into the result leaves allValues
			// and later calls unaffected.
			return (global::valmebex.mitavik.RtpHeaderExtensionType[])allValues.Clone();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public static global::valmebex.mitavik.RtpHeaderExtensionType valueOf(string name)
		{
			// This matches the constant's name, such as "AbsSendTime", not its assigned value.
			// java.lang.Enum.valueOf throws IllegalArgumentException for a name with no constant.
			return (global::valmebex.mitavik.RtpHeaderExtensionType)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.RtpHeaderExtensionType>.Value, name);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(21)]
		public static global::valmebex.mitavik.RtpHeaderExtensionType getByAssignedValue(int value)
		{
			// The integer is boxed so the HashMap compares keys by value. A value with no
			// constant, such as 2, returns null, while 16 returns Unknown.
			return (global::valmebex.mitavik.RtpHeaderExtensionType)lookup.get(global::java.lang.Integer.valueOf(value));
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			141,
			66,
			114,
			19,
			252,
			75,
			139,
			127,
			6,
			122
		})]
		static RtpHeaderExtensionType()
		{
			AbsSendTime = new global::valmebex.mitavik.RtpHeaderExtensionType("AbsSendTime", 0, 1);
			Unknown = new global::valmebex.mitavik.RtpHeaderExtensionType("Unknown", 1, 16);
			// The array order equals the ordinals, 0 then 1, which is the order values() reports.
			allValues = new global::valmebex.mitavik.RtpHeaderExtensionType[] { AbsSendTime, Unknown };
			lookup = new global::java.util.HashMap();
			// The map can only be filled after both constants exist. EnumSet.allOf visits them in
			// ordinal order, so if two constants shared an assigned value, put would keep the
			// later one.
			global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.RtpHeaderExtensionType>.Value).iterator();
			while (iterator.hasNext())
			{
				global::valmebex.mitavik.RtpHeaderExtensionType type = (global::valmebex.mitavik.RtpHeaderExtensionType)iterator.next();
				lookup.put(global::java.lang.Integer.valueOf(type.getAssignedValue()), type);
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::valmebex.mitavik.RtpHeaderExtensionType AbsSendTime;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::valmebex.mitavik.RtpHeaderExtensionType Unknown;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int value;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/RtpHeaderExtensionType;>;")]
		private static global::java.util.Map lookup;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::valmebex.mitavik.RtpHeaderExtensionType[] allValues;
	}
}
