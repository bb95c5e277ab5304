/*
 * Java-style enum of bundling policies in which each constant carries an assigned integer separate
 * from its ordinal, plus a map from that integer back to the constant. The static constructor
 * builds Balanced, MaxCompatibility and MaxBundle with ordinals 0 to 2 and assigned values 1 to 3.
 * It stores them in the array that values() copies and only then fills the lookup map that
 * getByAssignedValue reads. The .NET properties return the same instances as the internal fields,
 * and the nested __Enum mirrors the three names.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
    using ikvm.@internal;

    [Serializable]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/BundlePolicy;>;")]
    public sealed class BundlePolicy : global::java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly BundlePolicy MAXIMUM = new BundlePolicy("MAXIMUM", 3, 4);
        public static BundlePolicy Balanced
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return BundlePolicy._balanced;
            }
        }

        public static BundlePolicy MaxCompatibility
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return BundlePolicy._maxCompatibility;
            }
        }

        public static BundlePolicy MaxBundle
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return BundlePolicy._maxBundle;
            }
        }

        /// <summary>
        /// Set once in the static constructor; the read-only properties above return these fields.
        /// </summary>
        internal static BundlePolicy _balanced;

        internal static BundlePolicy _maxCompatibility;

        internal static BundlePolicy _maxBundle;

        /// <summary>
        /// Integer returned by getAssignedValue and used as the lookup key. For each constant built
        /// here it equals the ordinal plus 1.
        /// </summary>
        private int value;

        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/BundlePolicy;>;")]
        private static global::java.util.Map lookup;

        private static BundlePolicy[] _values;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(I)V")]
        private BundlePolicy(String str, int i, int value) : base(str, i)
        {
            this.value = value;
            GC.KeepAlive(this);
        }

        public int getAssignedValue()
        {
            return this.value;
        }

        /// <summary>
        /// Returns a copy so that callers cannot reorder or replace entries in the shared _values
        /// array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BundlePolicy[] values()
        {
            return (BundlePolicy[])_values.Clone();
        }

        /// <summary>
        /// Finds a constant by its name, such as Balanced, through java.lang.Enum.valueOf, which
        /// throws IllegalArgumentException for an unknown name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BundlePolicy valueOf(String name)
        {
            return (BundlePolicy)global::java.lang.Enum.valueOf(ClassLiteral<BundlePolicy>.Value, name);
        }

        /// <summary>
        /// Looks the value up in the map filled by the static constructor, so 2 gives
        /// MaxCompatibility. A value that no constant carries, such as 0, gives null from
        /// HashMap.get.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BundlePolicy getByAssignedValue(int value)
        {
            return (BundlePolicy)global::valmebex.mitavik.BundlePolicy.lookup.get((object)global::java.lang.Integer.valueOf(value));
        }

        static BundlePolicy()
        {
            BundlePolicy._balanced = new BundlePolicy("Balanced", 0, 1);
            BundlePolicy._maxCompatibility = new BundlePolicy("MaxCompatibility", 1, 2);
            BundlePolicy._maxBundle = new BundlePolicy("MaxBundle", 2, 3);
            BundlePolicy._values = new BundlePolicy[3]
            {
            BundlePolicy._balanced,
            BundlePolicy._maxCompatibility,
            BundlePolicy._maxBundle
            };
            BundlePolicy.lookup = (global::java.util.Map)new global::java.util.HashMap();
            // Keys the map by every constant that EnumSet.allOf reports. A repeated assigned value
            // would replace the earlier entry.
            global::java.util.Iterator iterator = ((global::java.util.AbstractCollection)global::java.util.EnumSet.allOf(ClassLiteral<BundlePolicy>.Value)).iterator();
            while (iterator.hasNext())
            {
                BundlePolicy policy = (BundlePolicy)iterator.next();
                global::valmebex.mitavik.BundlePolicy.lookup.put((object)global::java.lang.Integer.valueOf(policy.getAssignedValue()), (object)policy);
            }
        }

        [Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            Balanced,

            MaxCompatibility,

            MaxBundle
        }
    }
}
