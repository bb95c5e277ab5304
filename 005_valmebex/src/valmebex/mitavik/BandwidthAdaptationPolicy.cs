/*
 * Works as a Java-style enum. Disabled and Enabled each carry an ordinal (0 and 1) and a separate
 * assigned value (1 and 2). The static constructor creates both constants and stores them in
 * allValues for values(). It then fills a HashMap from assigned value to constant, so
 * getByAssignedValue can turn a stored number back into a constant. valueOf resolves by name
 * instead, through java.lang.Enum. The Disabled and Enabled properties expose the static fields,
 * and the nested __Enum repeats the ordinals as a plain enum.
 */
using valmebex.mitavik;
using System;

namespace valmebex.mitavik
{
    [global::System.Serializable]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/BandwidthAdaptationPolicy;>;")]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
    public sealed class BandwidthAdaptationPolicy : java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly BandwidthAdaptationPolicy RtpLayer = new BandwidthAdaptationPolicy("RtpLayer", 2, 3);
        public static readonly BandwidthAdaptationPolicy receiver = new BandwidthAdaptationPolicy("receiver", 3, 4);
        public static readonly BandwidthAdaptationPolicy sender = new BandwidthAdaptationPolicy("sender", 4, 5);
        /// <summary>
        /// Set in the static constructor with ordinal 0 and assigned value 1; read through the
        /// Disabled property.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::valmebex.mitavik.BandwidthAdaptationPolicy disabled;

        /// <summary>
        /// Ordinal 1, assigned value 2; read through the Enabled property.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::valmebex.mitavik.BandwidthAdaptationPolicy enabled;

        /// <summary>
        /// The number exchanged with other code in place of the ordinal. For both Disabled and
        /// Enabled it is the ordinal plus one.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int value;

        /// <summary>
        /// Maps boxed assigned values to constants. It is filled once in the static constructor and
        /// afterwards only read, by getByAssignedValue.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/BandwidthAdaptationPolicy;>;")]
        private static java.util.Map lookup;

        /// <summary>
        /// Backing array for values(); it holds Disabled then Enabled, in ordinal order.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static global::valmebex.mitavik.BandwidthAdaptationPolicy[] allValues;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void __clinit()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private)]
        [global::IKVM.Attributes.Signature("(I)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			136,
			66,
			107,
			104
		})]
        private BandwidthAdaptationPolicy(string str, int i, int value) : base(str, i)
        {
            // The name and ordinal go to java.lang.Enum. The assigned value is kept separately, so
            // it need not follow the ordinal.
            this.value = value;
            GC.KeepAlive(this);
        }

        [global::IKVM.Attributes.LineNumberTable(34)]
        public int getAssignedValue()
        {
            return value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.Signature("()[Lfm/mitavik/BandwidthAdaptationPolicy;")]
        [global::IKVM.Attributes.LineNumberTable(8)]
        public static global::valmebex.mitavik.BandwidthAdaptationPolicy[] values()
        {
            // Returns a copy, so callers cannot reorder or replace entries in the shared array.
            return (BandwidthAdaptationPolicy[])allValues.Clone();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.Signature("(Ljava/lang/String;)Lfm/mitavik/BandwidthAdaptationPolicy;")]
        [global::IKVM.Attributes.LineNumberTable(8)]
        public static global::valmebex.mitavik.BandwidthAdaptationPolicy valueOf(string name)
        {
            // Looks up a constant by the name given to its constructor, e.g. "Enabled". An unknown
            // name makes java.lang.Enum.valueOf throw rather than return null.
            return (global::valmebex.mitavik.BandwidthAdaptationPolicy)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.BandwidthAdaptationPolicy>.Value, name);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(I)Lfm/mitavik/BandwidthAdaptationPolicy;")]
        [global::IKVM.Attributes.LineNumberTable(36)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        public static global::valmebex.mitavik.BandwidthAdaptationPolicy getByAssignedValue(int value)
        {
            // Example: 2 is boxed to Integer 2 and maps to Enabled. 0, or any number with no
            // entry, makes HashMap.get return null, so callers must handle null.
            return (global::valmebex.mitavik.BandwidthAdaptationPolicy)lookup.get(java.lang.Integer.valueOf(value));
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			139,
			130,
			242,
			70,
			242,
			52,
			252,
			85,
			139,
			127,
			6,
			122
		})]
        static BandwidthAdaptationPolicy()
        {
            // Ordinal and assigned value differ by one, so an ordinal cannot stand in for
            // getAssignedValue.
            disabled = new BandwidthAdaptationPolicy("Disabled", 0, 1);
            enabled = new BandwidthAdaptationPolicy("Enabled", 1, 2);
            // Built before the lookup loop, in ordinal order.
            allValues = new BandwidthAdaptationPolicy[]
			{
				disabled,
				enabled
			};
            lookup = new java.util.HashMap();
            // Each constant that EnumSet.allOf yields gets one map entry, keyed by its assigned
            // value. If two constants shared a value, put would keep only the later one.
            for (java.util.Iterator iterator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.BandwidthAdaptationPolicy>.Value).iterator(); iterator.hasNext(); )
            {
                global::valmebex.mitavik.BandwidthAdaptationPolicy bandwidthAdaptationPolicy = (global::valmebex.mitavik.BandwidthAdaptationPolicy)iterator.next();
                lookup.put(java.lang.Integer.valueOf(bandwidthAdaptationPolicy.getAssignedValue()), bandwidthAdaptationPolicy);
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.BandwidthAdaptationPolicy Disabled
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return disabled;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.BandwidthAdaptationPolicy Enabled
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return enabled;
            }
        }

        /// <summary>
        /// A plain .NET enum whose members carry the ordinals, not the assigned values: Enabled is
        /// 1 here while its getAssignedValue is 2.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            Disabled = 0x0,
            Enabled = 0x1,
        }
    }

}
