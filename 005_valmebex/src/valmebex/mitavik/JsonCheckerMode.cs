/*
 * Defines five enumeration constants, each with an integer code one greater than its position, and
 * lets callers find a constant by name, by code, or list them all. The static constructor builds
 * the constants, the array behind values() and a map from code to constant, so every lookup relies
 * on it having run.
 */
namespace valmebex.mitavik
{
    [System.Serializable]
    internal sealed class JsonCheckerMode : java.lang.Enum
    {
        public static JsonCheckerMode Array;

        public static JsonCheckerMode Done;

        public static JsonCheckerMode Key;

        public static JsonCheckerMode Object;

        public static JsonCheckerMode String;

        /// <summary>
        /// Set at construction and kept apart from the ordinal given to the base; Key, for example,
        /// has ordinal 2 but code 3.
        /// </summary>
        private readonly int value;

        private static java.util.Map lookup;

        private static JsonCheckerMode[] allValues;

        private JsonCheckerMode(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return this.value;
        }

        public static JsonCheckerMode[] values()
        {
            // Returns a copy, so a caller cannot reorder the shared array.
            return (JsonCheckerMode[])allValues.Clone();
        }

        public static JsonCheckerMode valueOf(string name)
        {
            return (JsonCheckerMode)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<JsonCheckerMode>.Value, name);
        }

        public static JsonCheckerMode getByAssignedValue(int value)
        {
            // Boxes the int to match the map's keys; a code outside 1 to 5 has no entry, so this
            // returns null.
            return (JsonCheckerMode)lookup.get(java.lang.Integer.valueOf(value));
        }

        static JsonCheckerMode()
        {
            Array = new JsonCheckerMode("Array", 0, 1);
            Done = new JsonCheckerMode("Done", 1, 2);
            Key = new JsonCheckerMode("Key", 2, 3);
            Object = new JsonCheckerMode("Object", 3, 4);
            String = new JsonCheckerMode("String", 4, 5);
            allValues = new JsonCheckerMode[] { Array, Done, Key, Object, String };
            lookup = new java.util.HashMap();
            java.util.Iterator iterator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<JsonCheckerMode>.Value).iterator();
            while (iterator.hasNext())
            {
                JsonCheckerMode valItem = (JsonCheckerMode)iterator.next();
                lookup.put(java.lang.Integer.valueOf(valItem.getAssignedValue()), valItem);
            }
        }
    }
}
