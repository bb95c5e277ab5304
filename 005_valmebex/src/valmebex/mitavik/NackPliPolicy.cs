/*
 * Defines a Java-style enumeration of NACK and PLI policies. Each constant carries a name, an
 * ordinal and a separately assigned integer. Disabled and Negotiated are built in the static
 * constructor with ordinals 0 and 1 and assigned values 1 and 2, and are exposed through
 * properties over internal fields. The constructor then fills the array behind values() and a hash
 * map from assigned value to constant, in that order. getByAssignedValue reads the map, and
 * valueOf resolves by name through the Java enum base.
 */
namespace valmebex.mitavik
{
    /// <summary>
    /// Sets the NACK policy.
    /// </summary>
    /// <docs>
    /// <summary>
    /// Sets the NACK policy.
    /// </summary>
    /// </docs>
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/NackPliPolicy;>;")]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
    [global::System.Serializable()]
    public sealed class NackPliPolicy : global::java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly NackPliPolicy Always = new NackPliPolicy("Always", 2, 3);
        public static readonly NackPliPolicy Automatic = new NackPliPolicy("Automatic", 3, 4);
        /// <summary>
        /// PLI and NACK are disabled.
        /// </summary>
        /// <docs>
        /// <summary>
        /// PLI and NACK are disabled.
        /// </summary>
        /// </docs>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.NackPliPolicy Disabled
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                // Returns the internal field set by the static constructor, so callers write
                // Disabled while the field stays hidden.
                return disabledPolicy;
            }
        }

        /// <summary>
        /// PLI and NACK are determined in the SDP offer/answer exchange.
        /// </summary>
        /// <docs>
        /// <summary>
        /// PLI and NACK are determined in the SDP offer/answer exchange.
        /// </summary>
        /// </docs>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.NackPliPolicy Negotiated
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                // Returns negotiatedPolicy, set once by the static constructor.
                return negotiatedPolicy;
            }
        }

        /// <summary>
        /// Created in the static constructor with ordinal 0 and assigned value 1; the Disabled
        /// property reads it.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.NackPliPolicy disabledPolicy;

        /// <summary>
        /// Created in the static constructor with ordinal 1 and assigned value 2; the Negotiated
        /// property reads it.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.NackPliPolicy negotiatedPolicy;

        /// <summary>
        /// Assigned number returned by getAssignedValue and used as the lookup key. It is one above
        /// the ordinal for both statically built constants, so it must not be mixed up with
        /// ordinal().
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int value;

        /// <summary>
        /// Maps boxed assigned values to constants. It is filled once in the static constructor,
        /// and an unmapped value yields null from getByAssignedValue.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/NackPliPolicy;>;")]
        private static global::java.util.Map lookup;

        /// <summary>
        /// Holds disabledPolicy and negotiatedPolicy in ordinal order; values() clones it so
        /// callers cannot change the shared array.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static valmebex.mitavik.NackPliPolicy[] valuesArray;

        /// <summary>
        /// The body is empty, so calling it only makes sure the static constructor has run and the
        /// policies and lookup are in place.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void ensureInitialized()
        {
        }

        /// <summary>
        /// str and i go to the Java enum base as name and ordinal, and value is kept as the
        /// assigned number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(I)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 136, 66, 107, 104
        })]
        private NackPliPolicy(string str, int i, int value) : base(str, i)
        {
            this.value = value;
            global::System.GC.KeepAlive(this);
        }

        [global::IKVM.Attributes.LineNumberTable(34)]
        public int getAssignedValue()
        {
            return value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(8)]
        public static valmebex.mitavik.NackPliPolicy[] values()
        {
            return (valmebex.mitavik.NackPliPolicy[])valuesArray.Clone();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(8)]
        public static valmebex.mitavik.NackPliPolicy valueOf(string name)
        {
            // Resolves by exact name, such as "Disabled". As with java.lang.Enum.valueOf, an
            // unknown name throws IllegalArgumentException and null throws NullPointerException.
            return (valmebex.mitavik.NackPliPolicy)java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.NackPliPolicy>.Value, name);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(36)]
        public static valmebex.mitavik.NackPliPolicy getByAssignedValue(int value)
        {
            // For example, 1 returns the Disabled policy and 2 the Negotiated one, while 0 returns
            // null, so callers must handle a missing result.
            return (valmebex.mitavik.NackPliPolicy)lookup.@get(java.lang.Integer.valueOf(value));
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 139, 130, 242, 70, 
        242, 52, 252, 85, 139, 
        127, 6, 122
        })]
        static NackPliPolicy()
        {
            // The constants must exist before the array and the map are built, because the map
            // loop calls getAssignedValue on each.
            disabledPolicy = new valmebex.mitavik.NackPliPolicy("Disabled", 0, 1);
            negotiatedPolicy = new valmebex.mitavik.NackPliPolicy("Negotiated", 1, 2);
            valuesArray = new valmebex.mitavik.NackPliPolicy[] {
                disabledPolicy,
                negotiatedPolicy
            };
            lookup = new java.util.HashMap();
            // Walks every constant of the type in ordinal order and stores each one under its
            // boxed assigned value.
            global::java.util.Iterator iterator = ((global::java.util.AbstractCollection)java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.NackPliPolicy>.Value)).iterator();
            for (; iterator.hasNext(); )
            {
                valmebex.mitavik.NackPliPolicy nackPliPolicy = (valmebex.mitavik.NackPliPolicy)iterator.next();
                lookup.put(java.lang.Integer.valueOf(nackPliPolicy.getAssignedValue()), nackPliPolicy);
            }
        }

        /// <summary>
        /// Plain C# mirror of the two policy names. Its members take the default values 0 and 1,
        /// which match the ordinals, not the assigned values, so __Enum.Negotiated is 1 while
        /// Negotiated.getAssignedValue() is 2.
        /// </summary>
        [global::System.Serializable()]
        [global::IKVM.Attributes.HideFromJava()]
        public enum __Enum
        {
            Disabled,
            Negotiated,
        }
    }
}
