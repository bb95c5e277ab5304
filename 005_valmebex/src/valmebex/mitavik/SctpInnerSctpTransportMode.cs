/*
 * Defines the two filtering modes of the inner transport as a Java-style enum. Each mode carries
 * an assigned integer, 1 and 2, that is separate from its ordinal, 0 and 1. A static lookup map
 * built during type initialization lets getByAssignedValue turn that integer back into a mode.
 */
using System;

using valmebex.mitavik;

namespace valmebex.mitavik
{
    [Serializable]
    internal sealed class SctpInnerSctpTransportMode : java.lang.Enum
    {
        public static readonly SctpInnerSctpTransportMode DeliverAllPackets = new SctpInnerSctpTransportMode("DeliverAllPackets", 0, 1);
        public static readonly SctpInnerSctpTransportMode FilterOutINITChunks = new SctpInnerSctpTransportMode("FilterOutINITChunks", 1, 2);
        private int value;
        /// <summary>
        /// Keyed by the boxed assigned value. getByAssignedValue returns null for any other number,
        /// for example 0 or 3.
        /// </summary>
        private static java.util.Map lookup = new java.util.HashMap();
        /// <summary>
        /// values() returns a clone of this array, so callers can't reorder or replace the shared
        /// entries.
        /// </summary>
        private static SctpInnerSctpTransportMode[] allValues = new SctpInnerSctpTransportMode[] { DeliverAllPackets, FilterOutINITChunks };

        private SctpInnerSctpTransportMode(string str, int i, int value)
            : base(str, i)
        {
            this.value = value;
            GC.KeepAlive(this);
        }

        public int getAssignedValue()
        {
            return this.value;
        }

        public static SctpInnerSctpTransportMode[] values()
        {
            return (SctpInnerSctpTransportMode[])allValues.Clone();
        }

        public static SctpInnerSctpTransportMode valueOf(string name)
        {
            return (SctpInnerSctpTransportMode)java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.SctpInnerSctpTransportMode>.Value, name);
        }

        public static SctpInnerSctpTransportMode getByAssignedValue(int value)
        {
            return (SctpInnerSctpTransportMode)lookup.get(java.lang.Integer.valueOf(value));
        }

        /// <summary>
        /// Runs after the static field initializers above, so both instances already exist when
        /// EnumSet.allOf enumerates them for the map.
        /// </summary>
        static SctpInnerSctpTransportMode()
        {
            java.util.Iterator enumerator = java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.SctpInnerSctpTransportMode>.Value).iterator();
            while (enumerator.hasNext())
            {
                SctpInnerSctpTransportMode sctpInnerSctpTransportMode = (SctpInnerSctpTransportMode)enumerator.next();
                lookup.put(java.lang.Integer.valueOf(sctpInnerSctpTransportMode.getAssignedValue()), sctpInnerSctpTransportMode);
            }
        }
    }
}
