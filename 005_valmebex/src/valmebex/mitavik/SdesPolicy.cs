/*
 * Defines a two-constant enum of SDES-SRTP policies, each carrying an assigned number apart from
 * its ordinal. The static constructor creates the constants, the array behind values() and a map
 * from assigned number to constant that getByAssignedValue reads.
 */
using System;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
	/// <summary>
	/// An SDES-SRTP policy.
	/// </summary>
	[Serializable]
	public sealed class SdesPolicy : java.lang.Enum
	{
		internal static SdesPolicy negotiated;

		internal static SdesPolicy disabled;

		private int value;

		/// <summary>
		/// Filled once in the static constructor; getByAssignedValue(2) gives Negotiated, while an
		/// unmapped number such as 4 gives null.
		/// </summary>
		private static Map lookup;

		private static SdesPolicy[] allValues;

		/// <summary>
		/// Use negotiated SDES-SRTP.
		/// </summary>
		public static SdesPolicy Negotiated {
			get { return negotiated; }
		}

		/// <summary>
		/// Disable SDES-SRTP.
		/// </summary>
		public static SdesPolicy Disabled {
			get { return disabled; }
		}

		public static SdesPolicy[] values() {
			// Cloning returns a new array, so callers cannot change the shared one.
			return (SdesPolicy[])allValues.Clone();
		}

		public static SdesPolicy valueOf(string name) {
			return (SdesPolicy)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<SdesPolicy>.Value, name);
		}

		/// <summary>
		/// Ordinal and assigned value differ: Disabled has ordinal 1 but value 3.
		/// </summary>
		private SdesPolicy(string str, int i, int value) : base(str, i) {
			this.value = value;
		}

		/// <summary>
		/// Gets the assigned value.
		/// </summary>
		/// <returns>The assigned value.</returns>
		public  int getAssignedValue() {
			return value;
		}
		
		public static SdesPolicy getByAssignedValue(int value) {
			return (SdesPolicy)lookup.get(Integer.valueOf(value));
		}
		
		static SdesPolicy() {
			negotiated = new SdesPolicy("Negotiated", 0, 2);
			disabled = new SdesPolicy("Disabled", 1, 3);
			allValues = new SdesPolicy[]
			{negotiated, disabled};
			lookup = new HashMap();
			// Runs after both constants exist, so every constant is mapped.
			Iterator iterator = EnumSet.allOf(ikvm.@internal.ClassLiteral<SdesPolicy>.Value).iterator();
			while (iterator.hasNext()) {
				SdesPolicy sdesPolicy = (SdesPolicy)iterator.next();
				lookup.put(Integer.valueOf(sdesPolicy.getAssignedValue()), sdesPolicy);
			}
		}
	}
}
