/*
 * Defines the keep-alive policy as a Java-style enum with two constants: All (ordinal 0, value 1)
 * and ActiveOnly (ordinal 1, value 2). The static constructor creates both, along with the array
 * that values() copies and a map from assigned value to constant.
 */
using System;
using java.util;

namespace valmebex.mitavik
{
    [Serializable]
    internal sealed class IceKeepAlivePolicy : java.lang.Enum
    {
        public static IceKeepAlivePolicy All;
        public static IceKeepAlivePolicy ActiveOnly;
        private int value;
        private static Map lookup;
        private static IceKeepAlivePolicy[] _values;

        private IceKeepAlivePolicy(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return value;
        }

        public static IceKeepAlivePolicy[] values()
        {
            return (IceKeepAlivePolicy[])_values.Clone();
        }

        public static IceKeepAlivePolicy valueOf(string name)
        {
            return (IceKeepAlivePolicy)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<IceKeepAlivePolicy>.Value, name);
        }

        public static IceKeepAlivePolicy getByAssignedValue(int value)
        {
            return (IceKeepAlivePolicy)lookup.get(java.lang.Integer.valueOf(value));
        }

        static IceKeepAlivePolicy()
        {
            All = new IceKeepAlivePolicy("All", 0, 1);
            ActiveOnly = new IceKeepAlivePolicy("ActiveOnly", 1, 2);
            _values = new IceKeepAlivePolicy[]{ All, ActiveOnly };

            // Iterates EnumSet.allOf for this type and keys each constant by its boxed assigned
            // value. getByAssignedValue(2) then gives ActiveOnly, while an unmapped number such as
            // 3 gives null.
            lookup = new HashMap();
            Iterator iterator = EnumSet.allOf(ikvm.@internal.ClassLiteral<IceKeepAlivePolicy>.Value).iterator();

            while (iterator.hasNext())
            {
                IceKeepAlivePolicy policy = (IceKeepAlivePolicy)iterator.next();
                lookup.put(java.lang.Integer.valueOf(policy.getAssignedValue()), policy);
            }
        }
    }
}
