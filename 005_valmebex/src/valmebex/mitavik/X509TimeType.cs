/*
 * Defines a two-member enumeration, Utc and Generalized, in which each member carries an assigned
 * number separate from its ordinal. Utc has ordinal 0 and value 1, and Generalized has ordinal 1
 * and value 2. The static constructor creates both constants and fills the array that values()
 * copies. It then builds the map from assigned number to constant that getByAssignedValue reads.
 * The map is filled by iterating EnumSet.allOf, so it has to be built after the constants exist.
 */
namespace valmebex.mitavik
{
    using System;
	using java.io;
	using java.lang;
	using System = global::System;
	using java.net;
	using java.security;
	using java.security.cert;
	using java.util;
	using ikvm.runtime;

	[System.Serializable]
    [IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lfm/mitavik/X509TimeType;>;")]
    [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)16432)]
    internal sealed class X509TimeType : java.lang.Enum
    {
		[IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)16409)]
        public static valmebex.mitavik.X509TimeType Utc;

		[IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)16409)]
        public static valmebex.mitavik.X509TimeType Generalized;

		/// <summary>
		/// The assigned number, distinct from the ordinal passed to the base constructor;
		/// getByAssignedValue looks constants up by this number, not by ordinal.
		/// </summary>
		[IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)18)]
		private int value;

		/// <summary>
		/// Keyed by boxed Integer, so lookups match on numeric value.
		/// </summary>
		[IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)26)]
        [IKVM.Attributes.SignatureAttribute("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/X509TimeType;>;")]
		private static java.util.Map lookup;

		[IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4122)]
        private static valmebex.mitavik.X509TimeType[] allValues;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public static void ensureInitialized()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(I)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)140, (byte)98, (byte)107, (byte)104 })]
        private X509TimeType(string str, int i, int value)
            : base(str, i)
        {
            this.value = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)19)]
        public int getAssignedValue()
        {
            return this.value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)3)]
        public static valmebex.mitavik.X509TimeType[] values()
        {
            // Returns a clone, so callers cannot reorder or overwrite the shared array of
            // constants.
            return (valmebex.mitavik.X509TimeType[])valmebex.mitavik.X509TimeType.allValues.Clone();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)3)]
        public static valmebex.mitavik.X509TimeType valueOf(string name)
        {
            // Matches by constant name, such as "Utc", through java.lang.Enum.valueOf, which
            // throws IllegalArgumentException for an unknown name.
            return (valmebex.mitavik.X509TimeType)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.X509TimeType>.Value, name);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)21)]
        public static valmebex.mitavik.X509TimeType getByAssignedValue(int value)
        {
            // Looks up by assigned number: 1 gives Utc, 2 gives Generalized, and any other number,
            // 0 included, gives null because Map.get returns null for a missing key.
            return (valmebex.mitavik.X509TimeType)valmebex.mitavik.X509TimeType.lookup.get((java.lang.Object)java.lang.Integer.valueOf(value));
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)141, (byte)66, (byte)114, (byte)18, (byte)252, (byte)75, (byte)139, (byte)127, (byte)6, (byte)122 })]
        static X509TimeType()
        {
            // The second argument is the ordinal and the third is the assigned value, so Utc gets
            // ordinal 0 but value 1.
            valmebex.mitavik.X509TimeType.Utc = new valmebex.mitavik.X509TimeType("Utc", 0, 1);
            valmebex.mitavik.X509TimeType.Generalized = new valmebex.mitavik.X509TimeType("Generalized", 1, 2);
            valmebex.mitavik.X509TimeType.allValues = new valmebex.mitavik.X509TimeType[2] { valmebex.mitavik.X509TimeType.Utc, valmebex.mitavik.X509TimeType.Generalized };
            valmebex.mitavik.X509TimeType.lookup = new java.util.HashMap();
            // Each constant is put under its assigned value; if two constants shared a value, the
            // one iterated later would replace the earlier one in the map.
            java.util.Iterator iterator = ((java.util.AbstractCollection)java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.X509TimeType>.Value)).iterator();
            while (iterator.hasNext())
            {
                valmebex.mitavik.X509TimeType type = (valmebex.mitavik.X509TimeType)iterator.next();
                valmebex.mitavik.X509TimeType.lookup.put(java.lang.Integer.valueOf(type.getAssignedValue()), type);
            }
        }
    }
}
