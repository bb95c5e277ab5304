/*
 * Defines eight state constants as a java.lang.Enum subclass, each with a name, an ordinal and a
 * separate assigned integer. The static constructor builds every instance once, lists them in
 * declaration order and indexes them by assigned value. The properties, values() and both lookups
 * therefore all share one set of instances.
 */
namespace valmebex.mitavik
{
    using System;

    [Serializable]
    public sealed class StreamState : java.lang.Enum
    {
        private static StreamState newState;
        private static StreamState initializingState;
        private static StreamState connectingState;
        private static StreamState connectedState;
        private static StreamState failingState;
        private static StreamState failedState;
        private static StreamState closingState;
        private static StreamState closedState;
        private static StreamState[] allValues;
        private static java.util.Map lookup;

        /// <summary>
        /// Assigned value, here always the ordinal plus one, so New is 1 and Closed is 8.
        /// </summary>
        private readonly int value;

        private StreamState(string name, int ordinal, int value) : base(name, ordinal)
        {
            this.value = value;
        }

        static StreamState()
        {
            newState = new StreamState("New", 0, 1);
            initializingState = new StreamState("Initializing", 1, 2);
            connectingState = new StreamState("Connecting", 2, 3);
            connectedState = new StreamState("Connected", 3, 4);
            failingState = new StreamState("Failing", 4, 5);
            failedState = new StreamState("Failed", 5, 6);
            closingState = new StreamState("Closing", 6, 7);
            closedState = new StreamState("Closed", 7, 8);
            // Must be filled before the loop below reads it, and its order is what values()
            // returns.
            allValues = new StreamState[] { newState, initializingState, connectingState, connectedState, failingState, failedState, closingState, closedState };
            lookup = new java.util.HashMap();
            foreach (StreamState state in allValues)
            {
                // Keys are boxed assigned values, so Connected is stored under 4; a repeated value
                // would overwrite the earlier entry.
                lookup.put(java.lang.Integer.valueOf(state.getAssignedValue()), state);
            }
        }

        public static StreamState New
        {
            get { return newState; }
        }

        public static StreamState Initializing
        {
            get { return initializingState; }
        }

        public static StreamState Connecting
        {
            get { return connectingState; }
        }

        public static StreamState Connected
        {
            get { return connectedState; }
        }

        public static StreamState Failing
        {
            get { return failingState; }
        }

        public static StreamState Failed
        {
            get { return failedState; }
        }

        public static StreamState Closing
        {
            get { return closingState; }
        }

        public static StreamState Closed
        {
            get { return closedState; }
        }

        public int getAssignedValue()
        {
            return value;
        }

        public static StreamState[] values()
        {
            // Shallow copy, so callers can't overwrite the shared array.
            return (StreamState[]) allValues.Clone();
        }

        public static StreamState valueOf(string name)
        {
            // Matches the name given to the constructor, such as "Failing", not the assigned
            // value.
            return (StreamState) java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<StreamState>.Value, name);
        }

        public static StreamState getByAssignedValue(int value)
        {
            // Returns null when no constant has that value, such as 0 or 9; 6 gives Failed.
            return (StreamState) lookup.get(java.lang.Integer.valueOf(value));
        }
    }
}
