/*
 * Defines the lifecycle states of a reliable channel as a java.lang.Enum, where each constant
 * carries an integer assigned value separate from its ordinal. The static constructor creates the
 * six constants, copies them into allValues and then fills lookup, so getByAssignedValue can only
 * resolve values after every constant exists. values hands out copies of allValues, valueOf
 * resolves by constant name, and getByAssignedValue resolves by the integer.
 */
namespace valmebex.mitavik {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    
    
    [Serializable()]
    [Modifiers(Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    [Signature("Ljava/lang/Enum<Lfm/mitavik/ReliableChannelState;>;")]
    internal sealed class ReliableChannelState : global::java.lang.Enum {
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelState New;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelState Opening;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelState Open;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelState Closing;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelState Closed;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableChannelState Failed;
        
        /// <summary>
        /// Integer code for this state, here always ordinal plus one, so New is 1 and Failed is 6.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int value;
        
        /// <summary>
        /// Maps each assigned value, boxed as java.lang.Integer, to its constant; it is filled once
        /// in the static constructor and read only by getByAssignedValue.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/ReliableChannelState;>;")]
        private static global::java.util.Map lookup;
        
        /// <summary>
        /// Constants in declaration order; values returns a clone, so callers can't reorder or
        /// replace entries in this shared array.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static ReliableChannelState[] allValues;

        [LineNumberTable(new byte[] {
            159, 141, 66, 114, 114, 114, 114, 114, 242, 58, 
            255, 29, 79, 139, 127, 6, 122})]
        static ReliableChannelState() {
            // The second argument is the ordinal and the third is the assigned value; Opening, for
            // example, has ordinal 1 and value 2.
            New = new ReliableChannelState("New", 0, 1);
            Opening = new ReliableChannelState("Opening", 1, 2);
            Open = new ReliableChannelState("Open", 2, 3);
            Closing = new ReliableChannelState("Closing", 3, 4);
            Closed = new ReliableChannelState("Closed", 4, 5);
            Failed = new ReliableChannelState("Failed", 5, 6);
            allValues = new ReliableChannelState[] {
                    New, 
                    Opening, 
                    Open, 
                    Closing, 
                    Closed, 
                    Failed};
            ReliableChannelState.lookup = new global::java.util.HashMap();
            // EnumSet.allOf iterates in ordinal order, and a repeated assigned value would
            // overwrite the earlier HashMap entry; the six values here are distinct, so each state
            // gets its own key.
            global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<ReliableChannelState>.Value).iterator();
            while (iterator.hasNext()) {
                ReliableChannelState current = ((ReliableChannelState)(iterator.next()));
                ReliableChannelState.lookup.put(global::java.lang.Integer.valueOf(current.getAssignedValue()), current);
            }
        }
        
        [LineNumberTable(new byte[] {
                159, 139, 98, 107, 104})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(I)V")]
        private ReliableChannelState(string str, int i, int value) : 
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
        public static ReliableChannelState[] values() {
            return (ReliableChannelState[])allValues.Clone();
        }
        
        [LineNumberTable(3)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableChannelState valueOf(string name) {
            // The name must match a constant exactly, such as "Closed"; java.lang.Enum.valueOf
            // throws IllegalArgumentException for an unknown name.
            return (ReliableChannelState)(global::java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<ReliableChannelState>.Value, name));
        }

        [LineNumberTable(25)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableChannelState getByAssignedValue(int value) {
            // Boxes the int to match the map's Integer keys. A value with no state, such as 0 or
            // 7, returns null rather than throwing, while 3 returns Open.
            return ((ReliableChannelState)(lookup.get(global::java.lang.Integer.valueOf(value))));
        }
    }
}
