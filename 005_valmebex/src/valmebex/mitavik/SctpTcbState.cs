/*
 * Defines the association states as a Java-style enum whose constants each carry an assigned
 * integer that is separate from their ordinal. The static constructor creates the eight constants
 * and records them in declaration order for values(). It then fills a hash map from assigned value
 * to constant, so getByAssignedValue can turn a number back into a state. Lookups by name go
 * through valueOf and lookups by number through getByAssignedValue, and the two numbering schemes
 * must not be mixed.
 */
namespace valmebex.mitavik
{
    using System;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using ikvm.@internal;
    using java.lang;
    using System = global::System;
    
    
    [Signature("Ljava/lang/Enum<Lfm/mitavik/SctpTcbState;>;")]
    [Modifiers(Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    [Serializable()]
    internal sealed class SctpTcbState : java.lang.Enum
    {
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static valmebex.mitavik.SctpTcbState CookieWait;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static valmebex.mitavik.SctpTcbState CookieEchoed;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static valmebex.mitavik.SctpTcbState Established;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static valmebex.mitavik.SctpTcbState ClosedNeverOpened;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static valmebex.mitavik.SctpTcbState Closed;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static valmebex.mitavik.SctpTcbState Failed;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static valmebex.mitavik.SctpTcbState Closing;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static valmebex.mitavik.SctpTcbState Failing;
        
        /// <summary>
        /// Assigned number, independent of the ordinal passed to the base constructor: Established
        /// has ordinal 2 but value 4.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int value;
        
        /// <summary>
        /// Filled once in the static constructor, with boxed assigned values as keys. If two
        /// constants shared an assigned value, the one visited later would replace the earlier one,
        /// so the values must stay distinct.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/SctpTcbState;>;")]
        private static java.util.Map lookup;
        
        /// <summary>
        /// Declaration-order array that backs values(); it is never handed out directly.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static valmebex.mitavik.SctpTcbState[] valuesArray;
        
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ensureInitialized() {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Signature("(I)V")]
        [LineNumberTable(new byte[] {
                159, 139, 162, 107, 104})]
        private SctpTcbState(string str, int i, int value) : 
                base(str, i) {
            this.value = value;
            System.GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Returns the assigned number, not ordinal(): for Closed this is 10, while its ordinal is
        /// 4.
        /// </summary>
        [LineNumberTable(25)]
        public int getAssignedValue() {
            return this.value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(3)]
        public static valmebex.mitavik.SctpTcbState[] values() {
            // A clone is returned so that callers cannot reorder or overwrite the shared array.
            return ((valmebex.mitavik.SctpTcbState[])(valmebex.mitavik.SctpTcbState.valuesArray.Clone()));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(3)]
        public static valmebex.mitavik.SctpTcbState valueOf(string name) {
            // Matches the exact constant name, such as "Closing"; an unknown name makes
            // java.lang.Enum.valueOf throw IllegalArgumentException.
            return ((valmebex.mitavik.SctpTcbState)(java.lang.Enum.valueOf(ClassLiteral<valmebex.mitavik.SctpTcbState>.Value, name)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(27)]
        public static valmebex.mitavik.SctpTcbState getByAssignedValue(int value) {
            // A map miss returns null. Only 2, 3, 4 and 9 through 13 resolve, so
            // getByAssignedValue(5) yields null and getByAssignedValue(2) yields CookieWait, not
            // Established, whose ordinal is 2.
            return ((valmebex.mitavik.SctpTcbState)(valmebex.mitavik.SctpTcbState.lookup.@get(java.lang.Integer.valueOf(value))));
        }
        
        [LineNumberTable(new byte[] {
                159, 141, 66, 114, 114, 114, 115, 115, 
                115, 115, 243, 56, 255, 45, 81, 139, 
                127, 6, 122})]
        static SctpTcbState() {
            // The arguments are name, ordinal and assigned value. Ordinals run from 0 to 7 in
            // declaration order, while assigned values jump from 4 to 9.
            valmebex.mitavik.SctpTcbState.CookieWait = new valmebex.mitavik.SctpTcbState("CookieWait", 0, 2);
            valmebex.mitavik.SctpTcbState.CookieEchoed = new valmebex.mitavik.SctpTcbState("CookieEchoed", 1, 3);
            valmebex.mitavik.SctpTcbState.Established = new valmebex.mitavik.SctpTcbState("Established", 2, 4);
            valmebex.mitavik.SctpTcbState.ClosedNeverOpened = new valmebex.mitavik.SctpTcbState("ClosedNeverOpened", 3, 9);
            valmebex.mitavik.SctpTcbState.Closed = new valmebex.mitavik.SctpTcbState("Closed", 4, 10);
            valmebex.mitavik.SctpTcbState.Failed = new valmebex.mitavik.SctpTcbState("Failed", 5, 11);
            valmebex.mitavik.SctpTcbState.Closing = new valmebex.mitavik.SctpTcbState("Closing", 6, 12);
            valmebex.mitavik.SctpTcbState.Failing = new valmebex.mitavik.SctpTcbState("Failing", 7, 13);
            valmebex.mitavik.SctpTcbState.valuesArray = new valmebex.mitavik.SctpTcbState[] {
                    valmebex.mitavik.SctpTcbState.CookieWait, 
                    valmebex.mitavik.SctpTcbState.CookieEchoed, 
                    valmebex.mitavik.SctpTcbState.Established, 
                    valmebex.mitavik.SctpTcbState.ClosedNeverOpened, 
                    valmebex.mitavik.SctpTcbState.Closed, 
                    valmebex.mitavik.SctpTcbState.Failed, 
                    valmebex.mitavik.SctpTcbState.Closing, 
                    valmebex.mitavik.SctpTcbState.Failing};
            // The map has to be built after all constants exist, because each put reads a
            // constant's assigned value; EnumSet.allOf visits the constants in ordinal order.
            valmebex.mitavik.SctpTcbState.lookup = (java.util.Map)new java.util.HashMap();
            java.util.Iterator iterator = ((java.util.AbstractCollection)(java.util.EnumSet.allOf(ClassLiteral<valmebex.mitavik.SctpTcbState>.Value))).iterator();
            while (iterator.hasNext()) {
                valmebex.mitavik.SctpTcbState state = ((valmebex.mitavik.SctpTcbState)(iterator.next()));
                valmebex.mitavik.SctpTcbState.lookup.put(java.lang.Integer.valueOf(state.getAssignedValue()), state);
            }
        }
    }
}
