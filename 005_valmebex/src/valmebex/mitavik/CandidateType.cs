/*
 * Defines candidate types as a Java-style enum, in which each constant carries both an ordinal and
 * a separate assigned value. The static constructor builds host through unknown, records them in
 * allValues for values(), and then fills a map from assigned value to constant that
 * getByAssignedValue reads. The capitalised properties expose the internal static fields to .NET
 * callers, and the nested __Enum repeats the names in ordinal order.
 */
namespace valmebex.mitavik
{
    using System;
    using ikvm.@internal;
    using IKVM.Attributes;
    using System.Runtime.CompilerServices;

    [Serializable()]
    public sealed class CandidateType : global::java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly CandidateType Prflx = new CandidateType("Prflx", 8, 9);
        internal static CandidateType host;

        internal static CandidateType serverReflexive;

        internal static CandidateType relayed;

        internal static CandidateType peerReflexive;

        internal static CandidateType unknown;

        /// <summary>
        /// The assigned value is separate from the ordinal. For example, host is ordinal 0 but
        /// value 1, so getByAssignedValue(1) gives host.
        /// </summary>
        private int value;

        private static global::java.util.Map lookup;

        private static CandidateType[] allValues;

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        static CandidateType()
        {
            // The arguments are name, ordinal and assigned value. The names are capitalised and
            // differ from the lowercase JSON tokens that CandidateStats uses, so valueOf needs
            // "Host" and not "host".
            CandidateType.host = new CandidateType("Host", 0, 1);
            CandidateType.serverReflexive = new CandidateType("ServerReflexive", 1, 2);
            CandidateType.relayed = new CandidateType("Relayed", 2, 3);
            CandidateType.peerReflexive = new CandidateType("PeerReflexive", 3, 4);
            CandidateType.unknown = new CandidateType("Unknown", 4, 5);
            CandidateType.allValues =
                new CandidateType[]{CandidateType.host, CandidateType.serverReflexive, CandidateType.relayed, CandidateType.peerReflexive, CandidateType.unknown};
            // The lookup is filled only after every constant and allValues exist. Its keys are
            // boxed Integers of the assigned values.
            CandidateType.lookup = new global::java.util.HashMap();
            var vl_iterator = global::java.util.EnumSet.allOf(ClassLiteral<CandidateType>.Value).iterator();

            while(vl_iterator.hasNext())
            {
                var vl_type = ((CandidateType)vl_iterator.next());

                CandidateType.lookup.put(global::java.lang.Integer.valueOf(vl_type.getAssignedValue()), vl_type);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private CandidateType(string str, int i, int value)
            : base(str, i)
        {
            this.value = value;
            GC.KeepAlive(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static CandidateType[] values()
        {
            // A clone is returned so that callers cannot change allValues itself.
            return (CandidateType[])CandidateType.allValues.Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static CandidateType valueOf(string name)
        {
            return
                (CandidateType)global::java.lang.Enum.valueOf(ClassLiteral<CandidateType>.Value, name);
        }

        public static CandidateType Host
        {
            [HideFromJava()]
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return CandidateType.host;
            }
        }

        public static CandidateType ServerReflexive
        {
            [HideFromJava()]
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return CandidateType.serverReflexive;
            }
        }

        public static CandidateType Relayed
        {
            [HideFromJava()]
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return CandidateType.relayed;
            }
        }

        public static CandidateType PeerReflexive
        {
            [HideFromJava()]
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return CandidateType.peerReflexive;
            }
        }

        public static CandidateType Unknown
        {
            [HideFromJava()]
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return CandidateType.unknown;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public int getAssignedValue()
        {
            return this.value;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static CandidateType getByAssignedValue(int value)
        {
            // Returns null when no constant has that assigned value, because HashMap.get gives
            // null for a missing key. For example, 0 finds nothing.
            return (CandidateType)CandidateType.lookup.get(global::java.lang.Integer.valueOf(value));
        }

        /// <summary>
        /// Lists the same names in ordinal order, so each member's numeric value equals the ordinal
        /// of the matching constant. For example, Relayed is 2 here but has assigned value 3.
        /// </summary>
        [Serializable()]
        [HideFromJava()]
        public enum __Enum : int
        {
            Host,
            ServerReflexive,
            Relayed,
            PeerReflexive,
            Unknown
        }
    }
}
