/*
 * Defines local candidate states as a Java-style enum. The static constructor gives Ready, Closed
 * and Failed ordinals 0 to 2 and assigned values 1 to 3, and builds the values array and a map for
 * looking up a constant by its assigned value.
 */
using System;
using java.util;

namespace valmebex.mitavik
{
    [Serializable]
    internal sealed class IceLocalCandidateState : java.lang.Enum
    {
        public static IceLocalCandidateState Ready;
        public static IceLocalCandidateState Closed;
        public static IceLocalCandidateState Failed;
        private int value;
        private static Map lookup;
        private static IceLocalCandidateState[] _values;

        private IceLocalCandidateState(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return value;
        }

        /// <summary>
        /// Each call hands out a fresh copy, so callers may change the returned array freely.
        /// </summary>
        public static IceLocalCandidateState[] values()
        {
            return (IceLocalCandidateState[])_values.Clone();
        }

        public static IceLocalCandidateState valueOf(string name)
        {
            return (IceLocalCandidateState)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<IceLocalCandidateState>.Value, name);
        }

        public static IceLocalCandidateState getByAssignedValue(int value)
        {
            // Looks up the boxed int in the map built when the type is initialized.
            // getByAssignedValue(3) returns Failed, and getByAssignedValue(4) returns null.
            return (IceLocalCandidateState)lookup.get(java.lang.Integer.valueOf(value));
        }

        static IceLocalCandidateState()
        {
            Ready = new IceLocalCandidateState("Ready", 0, 1);
            Closed = new IceLocalCandidateState("Closed", 1, 2);
            Failed = new IceLocalCandidateState("Failed", 2, 3);
            _values = new IceLocalCandidateState[]{ Ready, Closed, Failed };

            lookup = new HashMap();
            Iterator iterator = EnumSet.allOf(ikvm.@internal.ClassLiteral<IceLocalCandidateState>.Value).iterator();

            while (iterator.hasNext())
            {
                IceLocalCandidateState state = (IceLocalCandidateState)iterator.next();
                lookup.put(java.lang.Integer.valueOf(state.getAssignedValue()), state);
            }
        }
    }
}
