/*
 * Defines a fixed set of seven transport states as a Java-style enum. Each constant carries a
 * name, an ordinal and a separate assigned integer that is always the ordinal plus one, so New is
 * 1 and Failing is 7. The static constructor creates the constants and records them in declaration
 * order for values(). It then fills a hash map from assigned value to constant, which
 * getByAssignedValue uses to turn a numeric state back into its constant.
 */
namespace valmebex.mitavik
{
	using System;

	[Serializable]
	internal sealed class SctpTransportState : java.lang.Enum
	{
		public static SctpTransportState New;
		public static SctpTransportState Connecting;
		public static SctpTransportState Connected;
		public static SctpTransportState Closing;
		public static SctpTransportState Closed;
		public static SctpTransportState Failed;
		public static SctpTransportState Failing;
		/// <summary>
		/// Assigned number returned by getAssignedValue and used as the lookup key; it is distinct
		/// from the ordinal passed to the base class.
		/// </summary>
		private int value;
		private static java.util.Map lookup;
		private static SctpTransportState[] allValues;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private SctpTransportState(string str, int i, int value) : base(str, i)
		{
			this.value = value;
		}

		public int getAssignedValue()
		{
			return value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SctpTransportState[] values()
		{
			// Returns a copy, so a caller that modifies the array cannot change the order or
			// contents seen by later callers.
			return (SctpTransportState[])allValues.Clone();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SctpTransportState valueOf(string name)
		{
			return (SctpTransportState)(object)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<SctpTransportState>.Value, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SctpTransportState getByAssignedValue(int value)
		{
			// The int is boxed to match the map's keys. An unknown value such as 0 or 8 finds no
			// entry and yields null, as HashMap.get does for missing keys.
			return (SctpTransportState)(object)lookup.get(java.lang.Integer.valueOf(value));
		}

		static SctpTransportState()
		{
			New = new SctpTransportState("New", 0, 1);
			Connecting = new SctpTransportState("Connecting", 1, 2);
			Connected = new SctpTransportState("Connected", 2, 3);
			Closing = new SctpTransportState("Closing", 3, 4);
			Closed = new SctpTransportState("Closed", 4, 5);
			Failed = new SctpTransportState("Failed", 5, 6);
			Failing = new SctpTransportState("Failing", 6, 7);
			allValues = new SctpTransportState[7]{New, Connecting, Connected, Closing, Closed, Failed, Failing};
			lookup = new java.util.HashMap();
			// Runs only after every constant exists, so each of the seven states gets a map entry
			// keyed by its assigned value.
			java.util.Iterator iterator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<SctpTransportState>.Value).iterator();
			while (iterator.hasNext())
			{
				SctpTransportState state = (SctpTransportState)(object)iterator.next();
				lookup.put(java.lang.Integer.valueOf(state.getAssignedValue()), state);
			}
		}
	}
}
