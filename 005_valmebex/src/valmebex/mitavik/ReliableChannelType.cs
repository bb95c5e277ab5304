/*
 * Lists the six delivery modes a reliable data channel can request, as ordered and unordered
 * variants of three reliability modes. Each constant carries an assigned value from 1 to 6. This
 * value is distinct from the byte that ReliableRtcDcepMessage.getByteFromChannelType writes on the
 * wire, so the two numberings must not be mixed. The static constructor builds the constants, then
 * allValues, then the lookup map. getByAssignedValue, values and valueOf resolve constants by
 * integer, as an array copy and by name.
 */
namespace valmebex.mitavik {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    
    
    [Serializable()]
    [Modifiers(Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    [Signature("Ljava/lang/Enum<Lfm/mitavik/ReliableChannelType;>;")]
    internal sealed class ReliableChannelType : global::java.lang.Enum {
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelType Reliable;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelType ReliableUnordered;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelType PartialReliableREXMIT;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelType PartialReliableREXMITUnordered;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelType PartialReliableTimed;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelType PartialReliableTimedUnordered;
        
        /// <summary>
        /// Assigned value, here ordinal plus one; for example, PartialReliableREXMIT has 3, while
        /// its wire byte is 1.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int value;
        
        /// <summary>
        /// Boxed assigned value to constant, filled once during static initialization and read only
        /// by getByAssignedValue.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/ReliableChannelType;>;")]
        private static global::java.util.Map lookup;
        
        /// <summary>
        /// Declaration-ordered constants backing values, which hands out a clone so this array is
        /// never exposed to callers.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static ReliableChannelType[] allValues;

        [LineNumberTable(new byte[] {
            159, 141, 66, 114, 114, 114, 114, 114, 242, 58, 
            255, 29, 79, 139, 127, 6, 122})]
        static ReliableChannelType() {
            // Arguments are name, ordinal and assigned value; PartialReliableTimedUnordered ends
            // up with ordinal 5 and value 6.
            Reliable = new ReliableChannelType("Reliable", 0, 1);
            ReliableUnordered = new ReliableChannelType("ReliableUnordered", 1, 2);
            PartialReliableREXMIT = new ReliableChannelType("PartialReliableREXMIT", 2, 3);
            PartialReliableREXMITUnordered = new ReliableChannelType("PartialReliableREXMITUnordered", 3, 4);
            PartialReliableTimed = new ReliableChannelType("PartialReliableTimed", 4, 5);
            PartialReliableTimedUnordered = new ReliableChannelType("PartialReliableTimedUnordered", 5, 6);
            allValues = new ReliableChannelType[] {
                    Reliable, 
                    ReliableUnordered, 
                    PartialReliableREXMIT, 
                    PartialReliableREXMITUnordered, 
                    PartialReliableTimed, 
                    PartialReliableTimedUnordered};
            ReliableChannelType.lookup = new global::java.util.HashMap();
            // Runs after all six constants exist, because EnumSet.allOf needs the complete
            // constant set; entries go in ordinal order, and no two constants share a key.
            global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<ReliableChannelType>.Value).iterator();
            while (iterator.hasNext()) {
                ReliableChannelType current = ((ReliableChannelType)(iterator.next()));
                ReliableChannelType.lookup.put(global::java.lang.Integer.valueOf(current.getAssignedValue()), current);
            }
        }
        
        [LineNumberTable(new byte[] {
                159, 139, 98, 107, 104})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(I)V")]
        private ReliableChannelType(string str, int i, int value) : 
                base(str, i) {
            this.value = value;
            GC.KeepAlive(this);
        }
        
        [LineNumberTable(23)]
        public int getAssignedValue() {
            return value;
        }
        
        [LineNumberTable(3)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableChannelType[] values() {
            // A fresh copy on each call, so a caller that modifies the returned array does not
            // affect later calls.
            return (ReliableChannelType[])allValues.Clone();
        }
        
        [LineNumberTable(3)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableChannelType valueOf(string name) {
            // Resolves by exact constant name, such as "ReliableUnordered"; an unmatched name
            // makes java.lang.Enum.valueOf throw IllegalArgumentException.
            return (ReliableChannelType)(global::java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<ReliableChannelType>.Value, name));
        }

        [LineNumberTable(25)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableChannelType getByAssignedValue(int value) {
            // Turns an assigned value back into a constant, so 2 returns ReliableUnordered. A wire
            // byte such as 128 is not a key here and returns null.
            return ((ReliableChannelType)(lookup.get(global::java.lang.Integer.valueOf(value))));
        }
    }
}
