/*
 * Defines a Java-style enum with three constants, Equal, Negative and Positive, each carrying an
 * assigned integer (1, 2, 3) separate from its ordinal (0, 1, 2). The static constructor creates
 * the constants and keeps them in a private array that values copies out. It then fills a map from
 * assigned integer to constant, which getByAssignedValue reads, while valueOf finds a constant by
 * name. The constants are reachable through internal fields and public read-only properties.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using System;

namespace valmebex.mitavik
{
    [Modifiers(Modifiers.Public | Modifiers.Super | Modifiers.Final | Modifiers.Enum)]
    [Signature("Ljava/lang/Enum<Lfm/mitavik/CompareResult;>;")]
    [Serializable]
    public sealed class CompareResult : java.lang.Enum
    {
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int value = 0;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static CompareResult equal;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static CompareResult negative;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static CompareResult positive;

        [Signature("(I)V")]
        [LineNumberTable(new byte[] { 159, 135, 130, 107, 104 })]
        private CompareResult(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        [LineNumberTable((ushort)40)]
        public int getAssignedValue()
        {
            return value;
        }

        [LineNumberTable((ushort)8)]
        public static CompareResult[] values()
        {
            // Returns a copy, so a caller writing into the array cannot change allValues or later
            // results.
            return (CompareResult[])allValues.Clone();
        }

        [LineNumberTable((ushort)8)]
        public static CompareResult valueOf(string name)
        {
            // Matches the exact constant name, such as "Negative"; Java's Enum.valueOf throws
            // IllegalArgumentException for any other string.
            return (CompareResult)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<CompareResult>.Value, name);
        }

        [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/CompareResult;>;")]
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Map lookup;

        [LineNumberTable((ushort)42)]
        public static CompareResult getByAssignedValue(int value)
        {
            // HashMap.get yields null for an unmapped key, so 2 returns Negative while 0 or 4
            // returns null rather than throwing.
            return (CompareResult)lookup.get(java.lang.Integer.valueOf(value));
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static CompareResult Equal
        {
            [HideFromJava]
            get { return equal; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static CompareResult Negative
        {
            [HideFromJava]
            get { return negative; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static CompareResult Positive
        {
            [HideFromJava]
            get { return positive; }
        }

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static CompareResult[] allValues;

        [LineNumberTable(new byte[] { 159, 139, 130, 242, 70, 242, 70, 242, 46, 255, 5, 91, 139, 127, 6, 122 })]
        static CompareResult()
        {
            // The arguments are name, ordinal and assigned value; for these three the assigned
            // value is ordinal + 1.
            equal = new CompareResult("Equal", 0, 1);
            negative = new CompareResult("Negative", 1, 2);
            positive = new CompareResult("Positive", 2, 3);
            allValues = new CompareResult[]
            {
                equal,
                negative,
                positive
            };
            // The map is filled only after every constant exists, because each entry is keyed by
            // getAssignedValue. If two constants shared a value, put would keep the one later in
            // iteration order.
            lookup = new java.util.HashMap();
            java.util.Iterator iterator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<CompareResult>.Value).iterator();
            while (true)
            {
                if (!iterator.hasNext())
                {
                    break;
                }
                CompareResult comparison = (CompareResult)iterator.next();
                lookup.put(java.lang.Integer.valueOf(comparison.getAssignedValue()), comparison);
            }
        }

        /// <summary>
        /// Lists the same three names in ordinal order; it is hidden from Java and visible to .NET
        /// code.
        /// </summary>
        [Serializable]
        [HideFromJava]
        public enum __Enum
        {
            Equal,
            Negative,
            Positive,
        }
    }
}
