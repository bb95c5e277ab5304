/*
 * Defines nine fixed alignment constants as a Java-style enum. Each constant has a name, an
 * ordinal from 0 to 8 and an assigned integer value from 1 to 9. The static constructor creates
 * every constant, stores them in ordinal order in allValues, and then fills a map from assigned
 * value to constant. Callers reach a constant by property, by name through valueOf, or by number
 * through getByAssignedValue.
 */
using System;

namespace valmebex.mitavik
{
    [System.Serializable]
    public sealed class LayoutAlignment : java.lang.Enum
    {
        private static readonly LayoutAlignment topLeft;
        private static readonly LayoutAlignment top;
        private static readonly LayoutAlignment topRight;
        private static readonly LayoutAlignment left;
        private static readonly LayoutAlignment center;
        private static readonly LayoutAlignment right;
        private static readonly LayoutAlignment bottomLeft;
        private static readonly LayoutAlignment bottom;
        private static readonly LayoutAlignment bottomRight;
        private static readonly LayoutAlignment[] allValues;
        /// <summary>
        /// Keyed by boxed Integer assigned values, so every lookup boxes its key the same way.
        /// </summary>
        private static readonly java.util.Map lookup;

        private readonly int value;

        static LayoutAlignment()
        {
            // Ordinal and assigned value always differ by one here. For example, Center has
            // ordinal 4 but assigned value 5, so the two must not be mixed up.
            topLeft = new LayoutAlignment("TopLeft", 0, 1);
            top = new LayoutAlignment("Top", 1, 2);
            topRight = new LayoutAlignment("TopRight", 2, 3);
            left = new LayoutAlignment("Left", 3, 4);
            center = new LayoutAlignment("Center", 4, 5);
            right = new LayoutAlignment("Right", 5, 6);
            bottomLeft = new LayoutAlignment("BottomLeft", 6, 7);
            bottom = new LayoutAlignment("Bottom", 7, 8);
            bottomRight = new LayoutAlignment("BottomRight", 8, 9);
            allValues = new LayoutAlignment[] { topLeft, top, topRight, left, center, right, bottomLeft, bottom, bottomRight };
            lookup = new java.util.HashMap();
            // Runs after allValues is filled, so the map gets all nine entries. No two constants
            // share an assigned value, so no entry overwrites another.
            foreach (LayoutAlignment alignment in allValues)
            {
                lookup.put(java.lang.Integer.valueOf(alignment.getAssignedValue()), alignment);
            }
        }

        private LayoutAlignment(string name, int ordinal, int value) : base(name, ordinal)
        {
            this.value = value;
        }

        public static LayoutAlignment TopLeft
        {
            get => topLeft;
        }

        public static LayoutAlignment Top
        {
            get => top;
        }

        public static LayoutAlignment TopRight
        {
            get => topRight;
        }

        public static LayoutAlignment Left
        {
            get => left;
        }

        public static LayoutAlignment Center
        {
            get => center;
        }

        public static LayoutAlignment Right
        {
            get => right;
        }

        public static LayoutAlignment BottomLeft
        {
            get => bottomLeft;
        }

        public static LayoutAlignment Bottom
        {
            get => bottom;
        }

        public static LayoutAlignment BottomRight
        {
            get => bottomRight;
        }

        public int getAssignedValue()
        {
            return value;
        }

        public static LayoutAlignment[] values()
        {
            // Hands out a clone so callers cannot reorder or replace entries in the shared array.
            return (LayoutAlignment[])allValues.Clone();
        }

        public static LayoutAlignment valueOf(string name)
        {
            // Matches the constant's name string, such as "TopLeft", not its assigned value.
            return (LayoutAlignment)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<LayoutAlignment>.Value, name);
        }

        public static LayoutAlignment getByAssignedValue(int value)
        {
            // For example, 5 gives Center, while values outside 1 to 9, such as 0 or 10, have no
            // map entry and yield null.
            return (LayoutAlignment)lookup.get(java.lang.Integer.valueOf(value));
        }
    }
}
