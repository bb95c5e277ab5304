/*
 * Defines an enum-like type with one constant, RtcDataChannelSctpProtocol, whose assigned integer
 * is 1, and a static map from that integer back to the constant. The static constructor creates
 * the constant first, then the values array, then fills the map, so every lookup relies on that
 * order. Callers can resolve a constant by its name or by its assigned integer.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;

namespace valmebex.mitavik
{
	[Serializable]
	[SignatureAttribute("Ljava/lang/Enum<Lfm/mitavik/ReliableSctpProtocol;>;")]
	[ModifiersAttribute(Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    internal sealed class ReliableSctpProtocol : java.lang.Enum
	{
		[ModifiersAttribute(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ReliableSctpProtocol RtcDataChannelSctpProtocol;
		
		[ModifiersAttribute(Modifiers.Private | Modifiers.Final)]
		private int value;
		
		[ModifiersAttribute(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		[SignatureAttribute("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/ReliableSctpProtocol;>;")]
		private static java.util.Map lookup;
		
		[ModifiersAttribute(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static ReliableSctpProtocol[] allValues;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void ensureInitialized()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SignatureAttribute("(I)V")]
		[LineNumberTable(new byte[] { 159, 140, 66, 107, 104 })]
		private ReliableSctpProtocol(string str, int i, int value) : base(str, i)
		{
			this.value = value;
			GC.KeepAlive(this);
		}
		
		[LineNumberTable(18)]
		public int getAssignedValue()
		{
			return value;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(3)]
		public static ReliableSctpProtocol[] values()
		{
			// Returns a clone, so callers can change their copy without altering the shared array.
			return (ReliableSctpProtocol[]) allValues.Clone();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(3)]
		public static ReliableSctpProtocol valueOf(string name)
		{
			// An unknown name makes java.lang.Enum.valueOf throw IllegalArgumentException.
			return (ReliableSctpProtocol) java.lang.Enum.valueOf(ClassLiteral<ReliableSctpProtocol>.Value, name);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(20)]
		public static ReliableSctpProtocol getByAssignedValue(int value)
		{
			// Passing 1 returns RtcDataChannelSctpProtocol; any other integer finds no key, and
			// HashMap.get returns null rather than throwing.
			return (ReliableSctpProtocol) lookup.get(java.lang.Integer.valueOf(value));
		}
		
		[LineNumberTable(new byte[]
			{
				159, 141, 66, 50, 244, 74, 139, 127, 6, 
				122
			})]
		static ReliableSctpProtocol()
		{
			RtcDataChannelSctpProtocol = new ReliableSctpProtocol("RtcDataChannelSctpProtocol", 0, 1);
			allValues = new ReliableSctpProtocol[] { RtcDataChannelSctpProtocol };
			lookup = new java.util.HashMap();
			// Walks the constants in ordinal order; if two constants shared an assigned value, the
			// later put would replace the earlier entry.
			java.util.Iterator iterator = ((java.util.AbstractCollection)java.util.EnumSet.allOf(ClassLiteral<ReliableSctpProtocol>.Value)).iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				ReliableSctpProtocol reliableSctpProtocol = (ReliableSctpProtocol) iterator.next();
				lookup.put(java.lang.Integer.valueOf(reliableSctpProtocol.getAssignedValue()), reliableSctpProtocol);
			}
		}
	}
}
