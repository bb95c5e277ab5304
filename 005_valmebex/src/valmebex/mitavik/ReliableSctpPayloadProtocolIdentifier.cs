/*
 * Names the five payload protocol identifiers that a data channel's SCTP messages can carry,
 * pairing each with an integer assigned value of 50, 51, 53, 56 or 57. The static constructor
 * creates the constants, then allValues, then fills lookup from EnumSet.allOf, so
 * getByAssignedValue can turn a received identifier back into a constant. values returns a copy of
 * the declaration-ordered array, and valueOf resolves by constant name.
 */
namespace valmebex.mitavik {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    
    
    [Serializable()]
    [Modifiers(Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    [Signature("Ljava/lang/Enum<Lfm/mitavik/ReliableSctpPayloadProtocolIdentifier;>;")]
    internal sealed class ReliableSctpPayloadProtocolIdentifier : global::java.lang.Enum {
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableSctpPayloadProtocolIdentifier WebRtcDcep;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableSctpPayloadProtocolIdentifier WebRtcString;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableSctpPayloadProtocolIdentifier WebRtcBinary;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableSctpPayloadProtocolIdentifier WebRtcEmptyString;
        
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static ReliableSctpPayloadProtocolIdentifier WebRtcEmptyBinary;
        
        /// <summary>
        /// The identifier number itself, which is not derived from the ordinal; WebRtcBinary has
        /// ordinal 2 but value 53.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int value;
        
        /// <summary>
        /// Keyed by boxed identifier; the values skip 52, 54 and 55, so only the five listed
        /// numbers resolve.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/ReliableSctpPayloadProtocolIdentifier;>;")]
        private static global::java.util.Map lookup;
        
        /// <summary>
        /// Declaration-ordered constants, exposed only through the clone in values.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static ReliableSctpPayloadProtocolIdentifier[] allValues;

        [LineNumberTable(new byte[] {
            159, 141, 66, 115, 115, 115, 115, 243, 59, 255, 
            21, 78, 139, 127, 6, 122})]
        static ReliableSctpPayloadProtocolIdentifier() {
            // Arguments are name, ordinal and assigned value; the ordinals run from 0 to 4, while
            // the values are the identifier numbers.
            WebRtcDcep = new ReliableSctpPayloadProtocolIdentifier("WebRtcDcep", 0, 50);
            WebRtcString = new ReliableSctpPayloadProtocolIdentifier("WebRtcString", 1, 51);
            WebRtcBinary = new ReliableSctpPayloadProtocolIdentifier("WebRtcBinary", 2, 53);
            WebRtcEmptyString = new ReliableSctpPayloadProtocolIdentifier("WebRtcEmptyString", 3, 56);
            WebRtcEmptyBinary = new ReliableSctpPayloadProtocolIdentifier("WebRtcEmptyBinary", 4, 57);
            allValues = new ReliableSctpPayloadProtocolIdentifier[] {
                    WebRtcDcep, 
                    WebRtcString, 
                    WebRtcBinary, 
                    WebRtcEmptyString, 
                    WebRtcEmptyBinary};
            ReliableSctpPayloadProtocolIdentifier.lookup = new global::java.util.HashMap();
            // Fills lookup only after all five constants exist, in ordinal order; the values are
            // distinct, so no entry is overwritten.
            global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<ReliableSctpPayloadProtocolIdentifier>.Value).iterator();
            while (iterator.hasNext()) {
                ReliableSctpPayloadProtocolIdentifier current = ((ReliableSctpPayloadProtocolIdentifier)(iterator.next()));
                ReliableSctpPayloadProtocolIdentifier.lookup.put(global::java.lang.Integer.valueOf(current.getAssignedValue()), current);
            }
        }
        
        [LineNumberTable(new byte[] {
                159, 139, 66, 107, 104})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(I)V")]
        private ReliableSctpPayloadProtocolIdentifier(string str, int i, int value) : 
                base(str, i) {
            this.value = value;
            GC.KeepAlive(this);
        }
        
        [LineNumberTable(22)]
        public int getAssignedValue() {
            return value;
        }
        
        [LineNumberTable(3)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableSctpPayloadProtocolIdentifier[] values() {
            // Returns a new array on each call, so callers can't alter the shared allValues.
            return (ReliableSctpPayloadProtocolIdentifier[])allValues.Clone();
        }
        
        [LineNumberTable(3)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableSctpPayloadProtocolIdentifier valueOf(string name) {
            // Resolves by exact constant name, such as "WebRtcString"; an unmatched name makes
            // java.lang.Enum.valueOf throw IllegalArgumentException.
            return (ReliableSctpPayloadProtocolIdentifier)(global::java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<ReliableSctpPayloadProtocolIdentifier>.Value, name));
        }

        [LineNumberTable(24)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReliableSctpPayloadProtocolIdentifier getByAssignedValue(int value) {
            // A received identifier such as 51 returns WebRtcString, while 52 or any other
            // unlisted number returns null, so callers must handle that case.
            return ((ReliableSctpPayloadProtocolIdentifier)(lookup.get(global::java.lang.Integer.valueOf(value))));
        }
    }
}
