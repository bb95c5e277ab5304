/*
 * Defines a closed set of four protocol kinds, each with an ordinal from 0 to 3 and a separate
 * assigned value from 1 to 4. The static constructor creates the constants, fixes the order that
 * values returns, and fills a map from assigned value to constant. getByAssignedValue reads that
 * map, and valueOf resolves a constant by its declared name.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using IKVM.Attributes;
    using ikvm.@internal;
    using java.lang;
    using System = global::System;
    using java.lang.annotation;
    using java.util;

    /// <summary>
    /// Specifies the type of network protocol an interface supports.
    ///
    /// </summary>
    [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    [Signature("Ljava/lang/Enum<Lfm/mitavik/ProtocolType;>;")]
    [Serializable]
    public sealed class ProtocolType : java.lang.Enum
    {
        /// <summary>
        /// These four constants are reached from outside through the Udp, Tcp, Tls and Unknown
        /// properties.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        internal static ProtocolType udp;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        internal static ProtocolType tcp;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        internal static ProtocolType tls;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        internal static ProtocolType unknown;

        /// <summary>
        /// Number given to each constant in the static constructor, separate from its ordinal; Udp,
        /// for example, has ordinal 0 and value 1.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int value;

        /// <summary>
        /// Maps the Integer of each assigned value to its constant; it is filled once, in the
        /// static constructor.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/ProtocolType;>;")]
        private static Map lookup;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        [HideFromJava]
        private static ProtocolType[] enumValues;

        public static ProtocolType Udp
        {
            get { return ProtocolType.udp; }
        }

        public static ProtocolType Tcp
        {
            get { return ProtocolType.tcp; }
        }

        public static ProtocolType Tls
        {
            get { return ProtocolType.tls; }
        }

        public static ProtocolType Unknown
        {
            get { return ProtocolType.unknown; }
        }

        /// <summary>
        /// The enumeration value.
        ///
        /// </summary>
        [LineNumberTable(48)]
        public int getAssignedValue()
        {
            return this.value;
        }

        /// <summary>
        /// Returns a copy of the stored array, so a caller that changes the result doesn't change
        /// the order later calls see.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        public static ProtocolType[] values()
        {
            return (ProtocolType[])ProtocolType.enumValues.Clone();
        }

        /// <summary>
        /// Resolves a constant by its declared name, such as "Tcp"; java.lang.Enum.valueOf throws
        /// IllegalArgumentException for a name that doesn't match.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static ProtocolType valueOf(string name)
        {
            return (ProtocolType)java.lang.Enum.valueOf((java.lang.Class)ClassLiteral<ProtocolType>.Value, name);
        }

        [LineNumberTable(new byte[] { 159, 133, 66, 107, 104 })]
        private ProtocolType([In] string name, [In] int ordinal, [In] int value) : base(name, ordinal)
        {
            this.value = value;
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Returns a protocol type for an enumeration value.
        ///
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
        [LineNumberTable(new byte[] { 108, 130 })]
        public static ProtocolType getByAssignedValue(int value)
        {
            // HashMap.get returns null for a missing key, so getByAssignedValue(3) gives Tls while
            // 0 or 5 gives null, not Unknown.
            return (ProtocolType)ProtocolType.lookup.get((object)Integer.valueOf(value));
        }

        [Modifiers(Modifiers.Private | Modifiers.Static)]
        [LineNumberTable(12)]
        static ProtocolType()
        {
            ProtocolType.udp = new ProtocolType((string)"Udp", 0, 1);
            ProtocolType.tcp = new ProtocolType((string)"Tcp", 1, 2);
            ProtocolType.tls = new ProtocolType((string)"Tls", 2, 3);
            ProtocolType.unknown = new ProtocolType((string)"Unknown", 3, 4);
            ProtocolType.enumValues = new ProtocolType[]
            {
                ProtocolType.udp,
                ProtocolType.tcp,
                ProtocolType.tls,
                ProtocolType.unknown
            };
            ProtocolType.lookup = (Map)new HashMap();
            // EnumSet.allOf yields the constants in ordinal order. Their assigned values 1 to 4
            // are distinct, so no put overwrites an earlier entry.
            Iterator iterator = ((AbstractCollection)EnumSet.allOf(ClassLiteral<ProtocolType>.Value)).iterator();
            while (iterator.hasNext())
            {
                ProtocolType protocolType = (ProtocolType)iterator.next();
                ProtocolType.lookup.put((object)Integer.valueOf(protocolType.getAssignedValue()), (object)protocolType);
            }
        }
    }
}
