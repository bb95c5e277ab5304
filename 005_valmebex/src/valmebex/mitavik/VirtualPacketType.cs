/*
 * Defines the four packet kinds as a Java-style enum on java.lang.Enum, where each constant has
 * its ordinal (0 to 3) plus a separate assigned value (1 to 4) used for lookup. The static
 * constructor creates the constants, then fills the allValues array in declaration order, then
 * builds a map from assigned value to constant, which getByAssignedValue reads.
 */
using System;

namespace valmebex.mitavik
{
    [Serializable]
    internal sealed class VirtualPacketType : java.lang.Enum
    {
        public static VirtualPacketType Data;
        
        public static VirtualPacketType DataAck;
        
        public static VirtualPacketType Connect;

        public static VirtualPacketType ConnectAck;

        /// <summary>
        /// Assigned value, one higher than the ordinal for each defined constant.
        /// </summary>
        private int value;

        private static java.util.Map lookup;

        private static VirtualPacketType[] allValues;


        static VirtualPacketType()
        {
            VirtualPacketType.Data = new VirtualPacketType("Data", 0, 1);
            VirtualPacketType.DataAck = new VirtualPacketType("DataAck", 1, 2);
            VirtualPacketType.Connect = new VirtualPacketType("Connect", 2, 3);
            VirtualPacketType.ConnectAck = new VirtualPacketType("ConnectAck", 3, 4);
            VirtualPacketType.allValues = new VirtualPacketType[]
            {
                VirtualPacketType.Data,
                VirtualPacketType.DataAck,
                VirtualPacketType.Connect,
                VirtualPacketType.ConnectAck
            };
            // Built after every constant exists, since EnumSet.allOf enumerates the constants
            // created above; for example key 3 maps to Connect.
            VirtualPacketType.lookup = new java.util.HashMap();
            java.util.Iterator iterator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<VirtualPacketType>.Value).iterator();

            while (iterator.hasNext())
            {
                VirtualPacketType virtualPacketType = (VirtualPacketType)iterator.next();
                VirtualPacketType.lookup.put(java.lang.Integer.valueOf(virtualPacketType.getAssignedValue()), virtualPacketType);
            }
        }

        private VirtualPacketType(string str, int i, int value)
            : base(str, i)
        {
            this.value = value;
            GC.KeepAlive(this);
        }


        public int getAssignedValue()
        {
            return this.value;
        }

        /// <summary>
        /// Returns a copy so callers cannot change the shared array.
        /// </summary>
        public static VirtualPacketType[] values()
        {
            return (VirtualPacketType[])VirtualPacketType.allValues.Clone();
        }

        public static VirtualPacketType valueOf(string name)
        {
            return (VirtualPacketType)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<VirtualPacketType>.Value, name);
        }

        /// <summary>
        /// Returns null for a value with no constant, such as 0 or 5, since the map has no entry
        /// for it.
        /// </summary>
        public static VirtualPacketType getByAssignedValue(int value)
        {
            var obj = java.lang.Integer.valueOf(value);
            var result = (VirtualPacketType)VirtualPacketType.lookup.get(obj);
            return result;
        }
    }
}
