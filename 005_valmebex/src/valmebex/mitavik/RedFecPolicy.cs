/*
 * Defines a fixed set of policy constants on a Java-style enum base, each carrying a name, an
 * ordinal and a separate integer value one above its ordinal, and maps integer values back to
 * constants through a static HashMap filled once when the type initialises.
 */
using System;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
	[Serializable]
	public sealed class RedFecPolicy : java.lang.Enum
	{
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly RedFecPolicy Aggressive = new RedFecPolicy("Aggressive", 2, 3);
        public static readonly RedFecPolicy Always = new RedFecPolicy("Always", 3, 4);
        public static readonly RedFecPolicy Passive = new RedFecPolicy("Passive", 4, 5);
		private static RedFecPolicy _disabled;

		private static RedFecPolicy _negotiated;

		private static RedFecPolicy[] _values;

		private static java.util.Map lookup;

		private int value;

		static RedFecPolicy()
		{
			_disabled = new RedFecPolicy("Disabled", 0, 1);
			_negotiated = new RedFecPolicy("Negotiated", 1, 2);
			// Only Disabled and Negotiated go into this array, so values() and the integer lookup
			// cover just those two: getByAssignedValue(1) gives Disabled, while 3, the value of
			// Aggressive, finds no entry.
			_values = new RedFecPolicy[] { _disabled, _negotiated };
			lookup = new java.util.HashMap();
			foreach (RedFecPolicy policy in _values)
			{
				lookup.put(java.lang.Integer.valueOf(policy.getAssignedValue()), policy);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private RedFecPolicy(string name, int ordinal, int value) : base(name, ordinal)
		{
			this.value = value;
		}

		public static RedFecPolicy Disabled
		{
			get { return _disabled; }
		}

		public static RedFecPolicy Negotiated
		{
			get { return _negotiated; }
		}

		public int getAssignedValue()
		{
			return this.value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RedFecPolicy[] values()
		{
			// Returns a copy so callers cannot reorder or replace entries in the shared array.
			return (RedFecPolicy[])_values.Clone();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RedFecPolicy valueOf(string name)
		{
			return (RedFecPolicy)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<RedFecPolicy>.Value, name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RedFecPolicy getByAssignedValue(int value)
		{
			return (RedFecPolicy)lookup.get(java.lang.Integer.valueOf(value));
		}
	}
}
