using System;
using java.util;

namespace valmebex.mitavik
{
    /// <summary>
    /// Java-style enum of the states of an ICE candidate pair. Each constant has an ordinal (second constructor
    /// argument, from 0) and an assigned value (third argument, from 1); integer lookup uses the assigned value.
    /// </summary>
    [Serializable]
    public sealed class CandidatePairState : java.lang.Enum
    {
        // Names the callers use that no named constant carries: each is a constant of its own.
        public static readonly CandidatePairState New = new CandidatePairState("New", 0, 1);
        public static readonly CandidatePairState Frozen = new CandidatePairState("Frozen", 1, 2);
        public static readonly CandidatePairState Waiting = new CandidatePairState("Waiting", 2, 3);
        public static readonly CandidatePairState InProgress = new CandidatePairState("InProgress", 3, 4);
        public static readonly CandidatePairState Succeeded = new CandidatePairState("Succeeded", 4, 5);
        public static readonly CandidatePairState Failed = new CandidatePairState("Failed", 5, 6);
        public static readonly CandidatePairState Cancelled = new CandidatePairState("Cancelled", 6, 7);
        public static readonly CandidatePairState Stopped = new CandidatePairState("Stopped", 7, 8);
        public static readonly CandidatePairState Inactive = new CandidatePairState("Inactive", 8, 9);
        public static readonly CandidatePairState Discovered = new CandidatePairState("Discovered", 9, 10);
        public static readonly CandidatePairState Processing = new CandidatePairState("Processing", 10, 11);
        public static readonly CandidatePairState WaitingForRelayPermissionToSendStun = new CandidatePairState("WaitingForRelayPermissionToSendStun", 11, 12);
        public static readonly CandidatePairState sdw = new CandidatePairState("sdw", 17, 18);
        public static readonly CandidatePairState sdx = new CandidatePairState("sdx", 18, 19);

        private static readonly CandidatePairState[] _values = new CandidatePairState[] { New, Frozen, Waiting, InProgress, Succeeded, Failed, Cancelled, Stopped, Inactive, Discovered, Processing, WaitingForRelayPermissionToSendStun, sdw, sdx };
        private static readonly Map lookup;
        private readonly int value;

        private CandidatePairState(string name, int ordinal, int value) : base(name, ordinal)
        {
            this.value = value;
        }

        static CandidatePairState()
        {
            lookup = new HashMap();
            foreach (CandidatePairState state in _values)
            {
                lookup.put(java.lang.Integer.valueOf(state.getAssignedValue()), state);
            }
        }

        public int getAssignedValue()
        {
            return value;
        }

        public static CandidatePairState[] values()
        {
            return (CandidatePairState[])_values.Clone();
        }

        public static CandidatePairState valueOf(string name)
        {
            return (CandidatePairState)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<CandidatePairState>.Value, name);
        }

        public static CandidatePairState getByAssignedValue(int value)
        {
            return (CandidatePairState)lookup.get(java.lang.Integer.valueOf(value));
        }
    }
}
