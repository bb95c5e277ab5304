/*
 * Defines a Java-style enum of three scaling modes, each carrying an assigned integer code (1, 2,
 * 3) kept apart from its ordinal (0, 1, 2). The static constructor creates the constants, then
 * builds a map from code to constant so getByAssignedValue can turn an integer back into a mode.
 */
namespace valmebex.mitavik
{
    using System;
    using java.util;
    using ikvm.@internal;

    [Serializable]
    public sealed class LayoutScale : java.lang.Enum
    {
        internal static LayoutScale contain;
        internal static LayoutScale cover;
        internal static LayoutScale stretch;
        private int value;
        private static Map lookup;
        private static LayoutScale[] valuesArray;

        static LayoutScale()
        {
            contain = new LayoutScale("Contain", 0, 1);
            cover = new LayoutScale("Cover", 1, 2);
            stretch = new LayoutScale("Stretch", 2, 3);
            valuesArray = new LayoutScale[] { contain, cover, stretch };
            lookup = new HashMap();
            // Runs after the constants exist, so EnumSet.allOf sees all three.
            Iterator iterator = EnumSet.allOf(ClassLiteral<LayoutScale>.Value).iterator();
            while (iterator.hasNext())
            {
                LayoutScale scale = (LayoutScale) iterator.next();
                // Codes are boxed as Integer keys, and a repeated code would replace the earlier
                // entry.
                lookup.put(java.lang.Integer.valueOf(scale.getAssignedValue()), scale);
            }
        }

        /// <summary>
        /// str and i are the name and ordinal handed to java.lang.Enum; value is the separate
        /// assigned code.
        /// </summary>
        private LayoutScale(string str, int i, int value) : base(str, i)
        {
            this.value = value;
            GC.KeepAlive(this);
        }

        public int getAssignedValue()
        {
            return this.value;
        }

        public static LayoutScale[] values()
        {
            // Returns a copy, so callers cannot change the shared array.
            return (LayoutScale[]) valuesArray.Clone();
        }

        public static LayoutScale valueOf(string name)
        {
            return (LayoutScale) java.lang.Enum.valueOf(ClassLiteral<LayoutScale>.Value, name);
        }

        public static LayoutScale getByAssignedValue(int value)
        {
            // Yields null for a code no constant holds, such as 0 or 4.
            return (LayoutScale) lookup.get(java.lang.Integer.valueOf(value));
        }

        public static LayoutScale Contain
        {
            get { return contain; }
        }

        public static LayoutScale Cover
        {
            get { return cover; }
        }

        public static LayoutScale Stretch
        {
            get { return stretch; }
        }
    }
}
