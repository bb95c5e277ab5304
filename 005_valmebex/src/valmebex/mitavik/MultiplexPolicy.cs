/*
 * Defines a Java-style enumeration of multiplex policies. Each constant carries a name, an ordinal
 * and a separately assigned integer. Negotiated and Required are built in the static constructor
 * with ordinals 0 and 1 and assigned values 1 and 2, and are exposed through properties over
 * internal fields. The constructor then fills the array behind values() and a hash map from
 * assigned value to constant, in that order. getByAssignedValue reads the map, and valueOf
 * resolves by name through the Java enum base.
 */
namespace valmebex.mitavik
{
    /// <summary>
    /// Sets the multiplex policy.
    /// See: https://tools.ietf.org/html/draft-ietf-rtcweb-jsep-01#section-5.2.2
    /// </summary>
    /// <docs>
    /// <summary>
    /// Sets the multiplex policy.
    /// See: https://tools.ietf.org/html/draft-ietf-rtcweb-jsep-01#section-5.2.2
    /// </summary>
    /// </docs>
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/MultiplexPolicy;>;")]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
    [global::System.Serializable()]
    public sealed class MultiplexPolicy : global::java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly MultiplexPolicy Reject = new MultiplexPolicy("Reject", 2, 3);
        /// <summary>
        /// Sets the policy to "negotiated".
        /// </summary>
        /// <docs>
        /// <summary>
        /// Sets the policy to "negotiated".
        /// </summary>
        /// </docs>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.MultiplexPolicy Negotiated
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                // Returns the internal field, so callers write Negotiated while the field stays
                // hidden.
                return negotiatedPolicy;
            }
        }

        /// <summary>
        /// Sets the policy to "required".
        /// </summary>
        /// <docs>
        /// <summary>
        /// Sets the policy to "required".
        /// </summary>
        /// </docs>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.MultiplexPolicy Required
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                // Returns requiredPolicy, set once by the static constructor.
                return requiredPolicy;
            }
        }

        /// <summary>
        /// Created in the static constructor with ordinal 0 and assigned value 1; the Negotiated
        /// property reads it.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.MultiplexPolicy negotiatedPolicy;

        /// <summary>
        /// Created in the static constructor with ordinal 1 and assigned value 2; the Required
        /// property reads it.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.MultiplexPolicy requiredPolicy;

        /// <summary>
        /// Assigned number returned by getAssignedValue and used as the lookup key. It is one above
        /// the ordinal for both statically built constants, so it must not be confused with
        /// ordinal().
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int value;

        /// <summary>
        /// Maps boxed assigned values to constants. It is filled once in the static constructor,
        /// and an unmapped value yields null from getByAssignedValue.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/MultiplexPolicy;>;")]
        private static global::java.util.Map lookup;

        /// <summary>
        /// Holds negotiatedPolicy and requiredPolicy in ordinal order; values() clones it so the
        /// shared array cannot be altered by callers.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static valmebex.mitavik.MultiplexPolicy[] valuesArray;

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
        private MultiplexPolicy(string str, int i, int value) : base(str, i)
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
        public static valmebex.mitavik.MultiplexPolicy[] values()
        {
            return (valmebex.mitavik.MultiplexPolicy[])valuesArray.Clone();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(8)]
        public static valmebex.mitavik.MultiplexPolicy valueOf(string name)
        {
            // Resolves by exact name, such as "Required". Following java.lang.Enum.valueOf, an
            // unknown name throws IllegalArgumentException and null throws NullPointerException.
            return (valmebex.mitavik.MultiplexPolicy)java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.MultiplexPolicy>.Value, name);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(36)]
        public static valmebex.mitavik.MultiplexPolicy getByAssignedValue(int value)
        {
            // For example, 2 returns the Required policy and 1 the Negotiated one, while 0 returns
            // null, so callers must handle a missing result.
            return (valmebex.mitavik.MultiplexPolicy)lookup.@get(java.lang.Integer.valueOf(value));
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 139, 130, 242, 70, 
        242, 52, 252, 85, 139, 
        127, 6, 122
        })]
        static MultiplexPolicy()
        {
            // The constants must exist before the array and the map are built, because the map
            // loop calls getAssignedValue on each.
            negotiatedPolicy = new valmebex.mitavik.MultiplexPolicy("Negotiated", 0, 1);
            requiredPolicy = new valmebex.mitavik.MultiplexPolicy("Required", 1, 2);
            valuesArray = new valmebex.mitavik.MultiplexPolicy[] {
                negotiatedPolicy,
                requiredPolicy
            };
            lookup = new java.util.HashMap();
            // Walks every constant of the type in ordinal order and stores each one under its
            // boxed assigned value.
            global::java.util.Iterator iterator = ((global::java.util.AbstractCollection)java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.MultiplexPolicy>.Value)).iterator();
            for (; iterator.hasNext(); )
            {
                valmebex.mitavik.MultiplexPolicy multiplexPolicy = (valmebex.mitavik.MultiplexPolicy)iterator.next();
                lookup.put(java.lang.Integer.valueOf(multiplexPolicy.getAssignedValue()), multiplexPolicy);
            }
        }

        /// <summary>
        /// Plain C# mirror of the two policy names. Its members take the default values 0 and 1,
        /// which match the ordinals, not the assigned values, so __Enum.Required is 1 while
        /// Required.getAssignedValue() is 2.
        /// </summary>
        [global::System.Serializable()]
        [global::IKVM.Attributes.HideFromJava()]
        public enum __Enum
        {
            Negotiated,
            Required,
        }
    }
}
