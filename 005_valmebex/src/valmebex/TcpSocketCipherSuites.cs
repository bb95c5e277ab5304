/*
 * Defines a two-constant enum on java.lang.Enum: Default carries assigned value 1 and All carries
 * 2. The static constructor builds both constants, then the array behind values(), then a map from
 * assigned value to constant that getByAssignedValue reads. Lookups can go by name through valueOf
 * or by integer through getByAssignedValue. The Default and All properties give .NET callers the
 * same two instances.
 */
using System;
using ikvm.@internal;
using IKVM.Attributes;

namespace valmebex
{
    [Serializable]
    [Signature("Ljava/lang/Enum<Lfm/TcpSocketCipherSuites;>;")]
    [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    public sealed class TcpSocketCipherSuites : global::java.lang.Enum
    {
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static TcpSocketCipherSuites defaultSuites;
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static TcpSocketCipherSuites allSuites;
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int value;
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/TcpSocketCipherSuites;>;")]
        private static global::java.util.Map lookup;
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static TcpSocketCipherSuites[] enumValues;

        [LineNumberTable(new byte[] {
            159,
            140,
            130,
            210,
            242,
            56,
            252,
            81,
            139,
            127,
            6,
            122
        })]
        static TcpSocketCipherSuites()
        {
            // The second argument is the ordinal and the third is the assigned value.
            defaultSuites = new TcpSocketCipherSuites("Default", 0, 1);
            allSuites = new TcpSocketCipherSuites("All", 1, 2);
            enumValues = new TcpSocketCipherSuites[2]
            {
                defaultSuites,
                allSuites
            };
            // The map is filled only after both constants and enumValues exist, so the loop over
            // allOf gives every constant an entry.
            lookup = new global::java.util.HashMap();
            global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(ClassLiteral<TcpSocketCipherSuites>.Value).iterator();
            while (iterator.hasNext())
            {
                TcpSocketCipherSuites suites = (TcpSocketCipherSuites)iterator.next();
                lookup.put(global::java.lang.Integer.valueOf(suites.getAssignedValue()), suites);
            }
        }

        [Signature("(I)V")]
        [LineNumberTable(new byte[] {
            159,
            138,
            130,
            107,
            104
        })]
        private TcpSocketCipherSuites(string str, int i, int value)
          : base(str, i)
        {
            this.value = value;
        }

        [LineNumberTable((ushort)28)]
        public int getAssignedValue()
        {
            return value;
        }

        [LineNumberTable((ushort)6)]
        public static TcpSocketCipherSuites[] values()
        {
            // Hands out a copy so callers cannot overwrite the shared array.
            return (TcpSocketCipherSuites[])enumValues.Clone();
        }

        [LineNumberTable((ushort)6)]
        public static TcpSocketCipherSuites valueOf(string name)
        {
            // The name must match a constant name exactly, "Default" or "All"; Enum.valueOf throws
            // for anything else.
            return (TcpSocketCipherSuites)global::java.lang.Enum.valueOf(ClassLiteral<TcpSocketCipherSuites>.Value, name);
        }

        [LineNumberTable((ushort)30)]
        public static TcpSocketCipherSuites getByAssignedValue(int value)
        {
            // Returns null for a number with no constant, for example 0 or 3, because HashMap.get
            // returns null for a missing key.
            return (TcpSocketCipherSuites)lookup.get(global::java.lang.Integer.valueOf(value));
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static TcpSocketCipherSuites Default
        {
            [HideFromJava]
            get { return defaultSuites; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static TcpSocketCipherSuites All
        {
            [HideFromJava]
            get { return allSuites; }
        }
    }
}
