/*
 * Defines gather policies as a Java-style enum. The static constructor creates All, NoHost and
 * Relay with ordinals 0 to 2 and assigned values 1 to 3, keeps them in _values, and maps each
 * assigned value to its constant. Callers reach the constants through the properties, by name with
 * valueOf, or by number with getByAssignedValue.
 */
using System;
using java.util;

namespace valmebex.mitavik
{
    [Serializable]
    public sealed class IceGatherPolicy : java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly IceGatherPolicy Once = new IceGatherPolicy("Once", 6, 7);

        public static IceGatherPolicy getOnce()
        {
            return Once;
        }

        internal static IceGatherPolicy _all;
        internal static IceGatherPolicy _noHost;
        internal static IceGatherPolicy _relay;
        private int value;
        private static Map lookup;
        private static IceGatherPolicy[] _values;

        private IceGatherPolicy(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return value;
        }

        /// <summary>
        /// Returns a copy, so a caller can reorder or overwrite the result without changing what
        /// later calls see.
        /// </summary>
        public static IceGatherPolicy[] values()
        {
            return (IceGatherPolicy[])_values.Clone();
        }

        public static IceGatherPolicy valueOf(string name)
        {
            return (IceGatherPolicy)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<IceGatherPolicy>.Value, name);
        }

        public static IceGatherPolicy getByAssignedValue(int value)
        {
            // The int is boxed to an Integer, matching how the map was filled.
            // getByAssignedValue(2) returns NoHost, and an unmapped value such as 0 gets null from
            // the HashMap.
            return (IceGatherPolicy)lookup.get(java.lang.Integer.valueOf(value));
        }

        static IceGatherPolicy()
        {
            _all = new IceGatherPolicy("All", 0, 1);
            _noHost = new IceGatherPolicy("NoHost", 1, 2);
            _relay = new IceGatherPolicy("Relay", 2, 3);
            _values = new IceGatherPolicy[]{ _all, _noHost, _relay };

            lookup = new HashMap();
            Iterator iterator = EnumSet.allOf(ikvm.@internal.ClassLiteral<IceGatherPolicy>.Value).iterator();

            while (iterator.hasNext())
            {
                IceGatherPolicy policy = (IceGatherPolicy)iterator.next();
                lookup.put(java.lang.Integer.valueOf(policy.getAssignedValue()), policy);
            }
        }

        public static IceGatherPolicy All
        {
            get { return _all; }
        }

        public static IceGatherPolicy NoHost
        {
            get { return _noHost; }
        }

        public static IceGatherPolicy Relay
        {
            get { return _relay; }
        }
    }
}
