/*
 * Defines the five DTLS transport states as a java.lang.Enum in which each constant carries an
 * assigned integer from 1 to 5, kept apart from its ordinal of 0 to 4. The static constructor
 * creates the constants, then the array that values() copies, then a map from assigned value to
 * constant. Code that stores or receives a state as a plain integer gets the constant back through
 * getByAssignedValue, and goes the other way with getAssignedValue.
 */
using System;

namespace valmebex.mitavik
{
    [Serializable]
    [IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/DtlsTransportState;>;")]
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Super | IKVM.Attributes.Modifiers.Enum)]
    internal sealed class DtlsTransportState : java.lang.Enum
    {
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.DtlsTransportState New;
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.DtlsTransportState Connecting;
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.DtlsTransportState Connected;
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.DtlsTransportState Closed;
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.DtlsTransportState Failed;
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
        private int @value;
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
        [IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/DtlsTransportState;>;")]
        private static java.util.Map lookup;
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
        private static valmebex.mitavik.DtlsTransportState[] static_fm_mitavik_DtlsTransportState_array;

        [IKVM.Attributes.Signature("(I)V")]
        private DtlsTransportState(string name, int ordinal, int value) : base(name, ordinal)
        {
            this.@value = value;
        }

        public int getAssignedValue()
        {
            return @value;
        }

        public static valmebex.mitavik.DtlsTransportState[] values()
        {
            // Returns a clone so a caller that writes into the result cannot reorder or replace
            // entries in the shared array.
            return (valmebex.mitavik.DtlsTransportState[])static_fm_mitavik_DtlsTransportState_array.Clone();
        }

        public static valmebex.mitavik.DtlsTransportState valueOf(string name)
        {
            // Looks up by constant name, such as "Connected", not by assigned value; an unknown
            // name fails in java.lang.Enum.valueOf.
            return (valmebex.mitavik.DtlsTransportState)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.DtlsTransportState>.Value, name);
        }

        public static valmebex.mitavik.DtlsTransportState getByAssignedValue(int value)
        {
            // HashMap.get returns null for a missing key, so values outside 1 to 5 give null. For
            // example, 3 gives Connected, whose ordinal is 2.
            return (valmebex.mitavik.DtlsTransportState)lookup.get(java.lang.Integer.valueOf(value));
        }

        static DtlsTransportState()
        {
            // The third argument is the assigned value stored in the field; the second is the
            // ordinal that java.lang.Enum keeps.
            New = new valmebex.mitavik.DtlsTransportState("New", 0, 1);
            Connecting = new valmebex.mitavik.DtlsTransportState("Connecting", 1, 2);
            Connected = new valmebex.mitavik.DtlsTransportState("Connected", 2, 3);
            Closed = new valmebex.mitavik.DtlsTransportState("Closed", 3, 4);
            Failed = new valmebex.mitavik.DtlsTransportState("Failed", 4, 5);
            static_fm_mitavik_DtlsTransportState_array = new valmebex.mitavik.DtlsTransportState[] { New, Connecting, Connected, Closed, Failed };
            // The map is filled only after all five constants and the array exist, so these lines
            // must stay after the constant assignments above.
            lookup = new java.util.HashMap();
            java.util.Iterator iterator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.DtlsTransportState>.Value).iterator();
            while (iterator.hasNext())
            {
                valmebex.mitavik.DtlsTransportState state = (valmebex.mitavik.DtlsTransportState)iterator.next();
                lookup.put(java.lang.Integer.valueOf(state.getAssignedValue()), state);
            }
        }
    }
}
