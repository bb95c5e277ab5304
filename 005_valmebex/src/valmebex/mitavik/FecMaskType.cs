/*
 * Defines a fixed enumeration of two FEC mask kinds, Random and Bursty, in which each constant
 * carries its own assigned integer (1 and 2) apart from its ordinal (0 and 1). The static field
 * initializers create both constants and the values array first. The static constructor then
 * indexes every constant by its assigned value in a hash map. That map lets getByAssignedValue
 * turn a number back into the constant that getAssignedValue reports.
 */
namespace valmebex.mitavik
{
    using System;

    [System.Serializable]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/FecMaskType;>;")]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
    sealed class FecMaskType : global::java.lang.Enum
    {
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.FecMaskType Random = new global::valmebex.mitavik.FecMaskType("Random", 0, 1);
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.FecMaskType Bursty = new global::valmebex.mitavik.FecMaskType("Bursty", 1, 2);
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int value = default(int);
        /// <summary>
        /// Maps a boxed assigned value to its constant; it is filled once in the static constructor
        /// and only read afterwards.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/FecMaskType;>;")]
        private static global::java.util.Map lookup;
        /// <summary>
        /// The order here is the order values() returns, and it matches the ordinals 0 and 1.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static global::valmebex.mitavik.FecMaskType[] valuesArray = new global::valmebex.mitavik.FecMaskType[]
        {
            FecMaskType.Random,
            FecMaskType.Bursty
        };
        
        /// <summary>
        /// The body is empty. Because the class has an explicit static constructor, the first call
        /// to any static member runs that constructor, so calling this is enough to build the
        /// constants and the lookup map.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void ensureInitialized()
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private)]
        [global::IKVM.Attributes.Signature("(I)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 98, 107, 104 })]
        private FecMaskType(string str, int i, int value) : 
                base(str, i)
        {
            this.value = value;
            System.GC.KeepAlive(this);
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.LineNumberTable(19)]
        public int getAssignedValue()
        {
            return value;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.LineNumberTable(3)]
        public static global::valmebex.mitavik.FecMaskType[] values()
        {
            // The copy keeps callers from reordering or overwriting the shared array; the
            // constants inside are the same instances.
            return (global::valmebex.mitavik.FecMaskType[])valuesArray.Clone();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.LineNumberTable(3)]
        public static global::valmebex.mitavik.FecMaskType valueOf(string name)
        {
            // The name must match a constant's name exactly, as in "Bursty". An unknown name makes
            // Enum.valueOf throw IllegalArgumentException, and a null name makes it throw
            // NullPointerException.
            return (global::valmebex.mitavik.FecMaskType)global::java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<global::valmebex.mitavik.FecMaskType>.Value, name);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
        [global::IKVM.Attributes.LineNumberTable(21)]
        public static global::valmebex.mitavik.FecMaskType getByAssignedValue(int value)
        {
            // The map compares keys by equals, so a freshly boxed Integer finds the entry: 2
            // yields Bursty. A value with no constant, such as 0, yields null rather than
            // throwing.
            return (global::valmebex.mitavik.FecMaskType)lookup.get(global::java.lang.Integer.valueOf(value));
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 141, 66, 114, 18, 252, 75, 139, 127, 6, 122 })]
        static FecMaskType()
        {
            // This runs after the field initializers, so both constants already exist when the set
            // of all constants is iterated.
            lookup = (global::java.util.Map)new global::java.util.HashMap();
            global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<global::valmebex.mitavik.FecMaskType>.Value).iterator();
            while (iterator.hasNext())
            {
                global::valmebex.mitavik.FecMaskType unit = (global::valmebex.mitavik.FecMaskType)iterator.next();
                // put overwrites on a repeated key, so two constants sharing an assigned value
                // would leave only the later one reachable; 1 and 2 are distinct here.
                lookup.put((object)global::java.lang.Integer.valueOf(unit.getAssignedValue()), (object)unit);
            }
        }
    }
}
