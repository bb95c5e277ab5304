/*
 * Java-style enumeration of three protection modes, each carrying an ordinal and a separate
 * assigned integer (1, 2 and 3). The static constructor creates the constants and fills the array
 * behind values(). It also builds a map from assigned value to constant, so getByAssignedValue can
 * turn stored or transmitted integers back into modes. valueOf resolves by constant name instead.
 */
using System;
using java.lang;

namespace valmebex.mitavik
{
    [Serializable]
    internal sealed class FecProtectionMode : java.lang.Enum
    {
        static FecProtectionMode()
        {
            FecProtectionMode.NoOverlap = new FecProtectionMode("NoOverlap", 0, 1);
            FecProtectionMode.Overlap = new FecProtectionMode("Overlap", 1, 2);
            FecProtectionMode.BiasFirstPacket = new FecProtectionMode("BiasFirstPacket", 2, 3);
            // Cached for values(), which hands out a clone so callers cannot alter the shared
            // array.
            FecProtectionMode.allValues = new FecProtectionMode[3]
            {
                FecProtectionMode.NoOverlap,
                FecProtectionMode.Overlap,
                FecProtectionMode.BiasFirstPacket
            };
            // Keyed by boxed assigned value. An integer with no matching constant makes
            // getByAssignedValue return null, as Java's Map.get does for a missing key.
            FecProtectionMode.lookup = (java.util.Map)new java.util.HashMap();
            java.util.Iterator iterator1 = ((java.util.AbstractCollection)java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<FecProtectionMode>.Value)).iterator();
            while (iterator1.hasNext())
            {
                FecProtectionMode fecProtectionMode = (FecProtectionMode)iterator1.next();
                FecProtectionMode.lookup.put((java.lang.Object)java.lang.Integer.valueOf(fecProtectionMode.getAssignedValue()), (java.lang.Object)fecProtectionMode);
            }
        }
        /// <summary>
        /// str and i go to the base enum as name and ordinal; value is the assigned number, which
        /// differs from the ordinal by one for every constant here.
        /// </summary>
        private FecProtectionMode(string str, int i, int value)
          : base(str, i)
        {
            this.value = value;
        }
        public int getAssignedValue()
        {
            return this.value;
        }
        public static FecProtectionMode[] values()
        {
            return (FecProtectionMode[])FecProtectionMode.allValues.Clone();
        }
        public static FecProtectionMode valueOf(string name)
        {
            return (FecProtectionMode)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<FecProtectionMode>.Value, name);
        }
        public static FecProtectionMode getByAssignedValue(int value)
        {
            return (FecProtectionMode)FecProtectionMode.lookup.get((java.lang.Object)java.lang.Integer.valueOf(value));
        }

        public static FecProtectionMode NoOverlap;
        public static FecProtectionMode Overlap;
        public static FecProtectionMode BiasFirstPacket;
        private int value;
        private static java.util.Map lookup;
        private static FecProtectionMode[] allValues;
    }
}
