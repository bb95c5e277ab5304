/*
 * Defines two direction constants, Horizontal and Vertical, as a Java-style enum. Their ordinals
 * are 0 and 1 and their assigned values are 1 and 2. The static constructor also fills a map from
 * assigned value to constant, which getByAssignedValue reads.
 */
using System;

namespace valmebex.mitavik
{
    [System.Serializable]
    public sealed class LayoutDirection : java.lang.Enum
    {
        private static readonly LayoutDirection horizontal;
        private static readonly LayoutDirection vertical;
        private static readonly LayoutDirection[] allValues;
        private static readonly java.util.Map lookup;

        private readonly int value;

        static LayoutDirection()
        {
            horizontal = new LayoutDirection("Horizontal", 0, 1);
            vertical = new LayoutDirection("Vertical", 1, 2);
            allValues = new LayoutDirection[] { horizontal, vertical };
            lookup = new java.util.HashMap();
            foreach (LayoutDirection direction in allValues)
            {
                lookup.put(java.lang.Integer.valueOf(direction.getAssignedValue()), direction);
            }
        }

        private LayoutDirection(string name, int ordinal, int value) : base(name, ordinal)
        {
            this.value = value;
        }

        public static LayoutDirection Horizontal
        {
            get => horizontal;
        }

        public static LayoutDirection Vertical
        {
            get => vertical;
        }

        public int getAssignedValue()
        {
            return value;
        }

        public static LayoutDirection[] values()
        {
            // Returns a clone so the shared array cannot be altered by callers.
            return (LayoutDirection[])allValues.Clone();
        }

        public static LayoutDirection valueOf(string name)
        {
            return (LayoutDirection)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<LayoutDirection>.Value, name);
        }

        public static LayoutDirection getByAssignedValue(int value)
        {
            // Only 1 and 2 have entries, so any other value gets null from the map.
            return (LayoutDirection)lookup.get(java.lang.Integer.valueOf(value));
        }
    }
}
