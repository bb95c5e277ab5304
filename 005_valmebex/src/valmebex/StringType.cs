/*
 * Enum-style type with three constants, None, Single and Double, each carrying an assigned value
 * (1, 2, 3) separate from its ordinal (0, 1, 2). The static constructor creates the constants,
 * then fills the all array and the lookup map keyed by assigned value, so both are ready before
 * any static method runs. values and valueOf work from the array, by position and by name;
 * getByAssignedValue goes through the map.
 */
using System;
using java.lang;
using java.util;

namespace valmebex
{
    [Serializable]
    internal sealed class StringType : java.lang.Enum
    {
        public static StringType None;
        public static StringType Single;
        public static StringType Double;

        private int value;
        private static Map lookup;
        private static StringType[] all;

        private StringType(string name, int ordinal, int value)
            : base(name, ordinal)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return value;
        }

        public static StringType[] values()
        {
            // Returns a copy so callers cannot reorder or overwrite the shared array.
            return (StringType[])all.Clone();
        }

        public static StringType valueOf(string name)
        {
            foreach (StringType type in all)
            {
                if (java.lang.String.instancehelper_equals(type.name(), name))
                {
                    return type;
                }
            }
            // A name match is exact and case-sensitive, so "none" throws here.
            throw new IllegalArgumentException("No enum constant valmebex.StringType." + name);
        }

        public static StringType getByAssignedValue(int value)
        {
            // Numbers with no constant, such as 0 or 4, yield null from the map rather than an
            // exception.
            return (StringType)lookup.get(Integer.valueOf(value));
        }

        static StringType()
        {
            None = new StringType("None", 0, 1);
            Single = new StringType("Single", 1, 2);
            Double = new StringType("Double", 2, 3);
            all = new StringType[] { None, Single, Double };
            lookup = new HashMap();
            foreach (StringType type in all)
            {
                lookup.put(Integer.valueOf(type.getAssignedValue()), type);
            }
        }
    }
}
