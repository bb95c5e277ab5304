/*
 * Defines a closed set of two header-extension policies, Negotiated and Disabled. Each carries an
 * assigned integer (1 and 2) that is separate from its ordinal (0 and 1). The static constructor
 * builds both constants and records them in allValues, then fills a map from each assigned integer
 * to its constant. values and valueOf work with the constants and their names, while
 * getByAssignedValue resolves integers through that map.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik
{
	/// <summary>
	/// Sealed and given only a private constructor, so the two constants built in the static
	/// constructor are the only instances.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/MediaHeaderExtensionPolicy;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::System.Serializable]
	sealed class MediaHeaderExtensionPolicy : java.lang.Enum
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static valmebex.mitavik.MediaHeaderExtensionPolicy Negotiated;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static valmebex.mitavik.MediaHeaderExtensionPolicy Disabled;
		/// <summary>
		/// Set once in the constructor and exposed by getAssignedValue. This, not the ordinal, is
		/// the key in lookup.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int value;
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/MediaHeaderExtensionPolicy;>;")]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static java.util.Map lookup;
		/// <summary>
		/// Holds the constants in declaration order; values hands out a copy of it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static valmebex.mitavik.MediaHeaderExtensionPolicy[] allValues;

		/// <summary>
		/// Has an empty body, so calling it has no effect.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void tri
            ()
		{
		}

		/// <summary>
		/// str and i go to the base enum as the name and the ordinal, while value is the separate
		/// assigned integer.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(I)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 98, 107, 104 })]
		private MediaHeaderExtensionPolicy(string str, int
            i, int value) : base(str, i)
		{
			this.value = value;
			// Keeps the new instance reachable at least until this point and changes no state.
			GC.KeepAlive((object)this);
		}

		[global::IKVM.Attributes.LineNumberTable(19)]
		public int getAssignedValue
            ()
		{
			return value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]

		public static valmebex.mitavik.MediaHeaderExtensionPolicy[] values
            ()
		{
			// Returns a copy of allValues, so a caller that changes the returned array cannot reorder or
			// replace the constants.
			return (valmebex.mitavik.MediaHeaderExtensionPolicy[])allValues.Clone();
		}

		/// <summary>
		/// Resolves by constant name, so "Negotiated" works but "1" does not. An unknown name makes
		/// Enum.valueOf throw IllegalArgumentException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]

		public static valmebex.mitavik.MediaHeaderExtensionPolicy valueOf
            (string name)
		{
			return (valmebex.mitavik.MediaHeaderExtensionPolicy)(object)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.MediaHeaderExtensionPolicy>.Value, name);
		}

		/// <summary>
		/// Boxes the integer and looks it up in the map: 1 yields Negotiated, 2 yields Disabled,
		/// and any other value yields null rather than an exception.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(21)]

		public static valmebex.mitavik.MediaHeaderExtensionPolicy getByAssignedValue
            (int value)
		{
			return (valmebex.mitavik.MediaHeaderExtensionPolicy)(object)lookup.get((object)global::java.lang.Integer.valueOf(value));
		}

		/// <summary>
		/// Runs before the type is first used, so lookup is filled before any getByAssignedValue
		/// call can reach it.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 141, 66, 114, 18, 252, 75, 139, 127, 6, 122 })]
		static MediaHeaderExtensionPolicy()
		{
			// The arguments are name, ordinal and assigned value, and for each constant the
			// assigned value is one more than its ordinal.
			global::valmebex.mitavik.MediaHeaderExtensionPolicy.Negotiated = new valmebex.mitavik.MediaHeaderExtensionPolicy
				("Negotiated",
				0, 1);
			global::valmebex.mitavik.MediaHeaderExtensionPolicy.Disabled = new valmebex.mitavik.MediaHeaderExtensionPolicy
				("Disabled",
				1, 2);
			allValues = new valmebex.mitavik.MediaHeaderExtensionPolicy[]{global::valmebex.mitavik.MediaHeaderExtensionPolicy.Negotiated,
				global::valmebex.mitavik.MediaHeaderExtensionPolicy.Disabled};
			// Built only after both constants and allValues exist, because the loop walks every
			// constant. Assigned values must stay unique, since a duplicate key would overwrite
			// the earlier entry.
			lookup = new global::java.util.HashMap
				();
			{
				// EnumSet.allOf iterates in ordinal order, so Negotiated is added before Disabled.
				for (global::java.util.Iterator iterator =
					global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.MediaHeaderExtensionPolicy>.Value).iterator
					(); iterator.hasNext
						(); )
				{
					valmebex.mitavik.MediaHeaderExtensionPolicy policy =
						(valmebex.mitavik.MediaHeaderExtensionPolicy)(object)iterator.next();
					lookup.put(
						(object)global::java.lang.Integer.valueOf(
						policy.getAssignedValue()), (object)policy);
				}
			}
		}
	}
}
