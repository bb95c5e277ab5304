/*
 * Defines six string-comparison mode constants as a java.lang.Enum subclass, built once in the
 * static constructor. Unlike StreamState and StreamType, the assigned values equal the ordinals, 0
 * to 5. There is also no lookup by value, and the value is read through value() rather than
 * getAssignedValue(). Nothing here performs a comparison; the class only names the mode.
 */
namespace valmebex.mitavik
{
    using System;

    [Serializable]
    public sealed class StringComparison : java.lang.Enum
    {
        private static StringComparison currentCulture;
        private static StringComparison currentCultureIgnoreCase;
        private static StringComparison invariantCulture;
        private static StringComparison invariantCultureIgnoreCase;
        /// <summary>
        /// Holds the Ordinal constant and is unrelated to the ordinal number passed to the base
        /// constructor.
        /// </summary>
        private static StringComparison ordinal;
        private static StringComparison ordinalIgnoreCase;
        private static StringComparison[] allValues;

        private readonly int assignedValue;

        /// <summary>
        /// ordinalIndex becomes the java.lang.Enum ordinal, and value is the assigned value later
        /// returned by value().
        /// </summary>
        private StringComparison(string name, int ordinalIndex, int value) : base(name, ordinalIndex)
        {
            this.assignedValue = value;
        }

        static StringComparison()
        {
            currentCulture = new StringComparison("CurrentCulture", 0, 0);
            currentCultureIgnoreCase = new StringComparison("CurrentCultureIgnoreCase", 1, 1);
            invariantCulture = new StringComparison("InvariantCulture", 2, 2);
            invariantCultureIgnoreCase = new StringComparison("InvariantCultureIgnoreCase", 3, 3);
            ordinal = new StringComparison("Ordinal", 4, 4);
            ordinalIgnoreCase = new StringComparison("OrdinalIgnoreCase", 5, 5);
            // The order here fixes what values() returns and matches the ordinals given above.
            allValues = new StringComparison[] { currentCulture, currentCultureIgnoreCase, invariantCulture, invariantCultureIgnoreCase, ordinal, ordinalIgnoreCase };
        }

        public static StringComparison CurrentCulture
        {
            get { return currentCulture; }
        }

        public static StringComparison CurrentCultureIgnoreCase
        {
            get { return currentCultureIgnoreCase; }
        }

        public static StringComparison InvariantCulture
        {
            get { return invariantCulture; }
        }

        public static StringComparison InvariantCultureIgnoreCase
        {
            get { return invariantCultureIgnoreCase; }
        }

        public static StringComparison Ordinal
        {
            get { return ordinal; }
        }

        public static StringComparison OrdinalIgnoreCase
        {
            get { return ordinalIgnoreCase; }
        }

        public static StringComparison[] values()
        {
            // Shallow copy, so callers can't change the shared array.
            return (StringComparison[]) allValues.Clone();
        }

        public static StringComparison valueOf(string name)
        {
            // Looks up by constant name, such as "OrdinalIgnoreCase".
            return (StringComparison) java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<StringComparison>.Value, name);
        }

        public int value()
        {
            return this.assignedValue;
        }
    }
}
