/*
 * Java-style enum of codec directions, where each constant carries a name, an ordinal and an
 * assigned integer value. The static constructor builds allValues from Encode and Decode and
 * indexes them by assigned value in a HashMap. getByAssignedValue reads that map and values()
 * copies the array.
 */
using System;
namespace valmebex.mitavik
{
    [Serializable]
    public sealed class CodecType : java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly CodecType Receiver = new CodecType("Receiver", 2, 3);
        /// <summary>
        /// Sender and Receiver are set by field initializers, which run before the static
        /// constructor body. They are not in allValues or lookup, so values() and
        /// getByAssignedValue never return them.
        /// </summary>
        public static readonly CodecType Sender = new CodecType("Sender", 3, 4);
        public static readonly CodecType Encode;
        public static readonly CodecType Decode;

        private readonly int value;
        private static readonly java.util.Map lookup;
        private static readonly CodecType[] allValues;

        static CodecType()
        {
            Encode = new CodecType("Encode", 0, 1);
            Decode = new CodecType("Decode", 1, 2);
            allValues = new CodecType[] { Encode, Decode };
            lookup = new java.util.HashMap();
            foreach (CodecType codecType in allValues)
            {
                lookup.put(java.lang.Integer.valueOf(codecType.getAssignedValue()), codecType);
            }
        }

        private CodecType(string name, int ordinal, int value) : base(name, ordinal)
        {
            this.value = value;
        }

        public static CodecType[] values()
        {
            // Returns a copy, so callers cannot replace entries in the shared array.
            return (CodecType[])allValues.Clone();
        }

        public static CodecType valueOf(string name)
        {
            return (CodecType)java.lang.Enum.valueOf((java.lang.Class)typeof(CodecType), name);
        }

        public static CodecType getByAssignedValue(int value)
        {
            // For example, 1 finds Encode and 2 finds Decode.
            return (CodecType)lookup.@get(java.lang.Integer.valueOf(value));
        }

        public int getAssignedValue()
        {
            return value;
        }
    }
}
