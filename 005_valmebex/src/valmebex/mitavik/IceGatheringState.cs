/*
 * Lists gathering states as a Java-style enum. Its static constructor creates New, Gathering,
 * Complete, Closing, Closed and Failed with ordinals 0 to 5 and assigned values 1 to 6, keeps them
 * in _values, and maps assigned values back to their constants. Initial, Started, Gathered and
 * Shutdown are separate readonly instances made by field initializers, which C# runs before the
 * static constructor, and they are not among the six in _values.
 */
using System;
using java.util;

namespace valmebex.mitavik
{
    [Serializable]
    public sealed class IceGatheringState : java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly IceGatheringState Initial = new IceGatheringState("Initial", 12, 13);
        public static readonly IceGatheringState Started = new IceGatheringState("Started", 13, 14);
        public static readonly IceGatheringState Gathered = new IceGatheringState("Gathered", 14, 15);
        public static readonly IceGatheringState Shutdown = new IceGatheringState("Shutdown", 15, 16);
        internal static IceGatheringState _new;
        internal static IceGatheringState _gathering;
        internal static IceGatheringState _complete;
        internal static IceGatheringState _closing;
        internal static IceGatheringState _closed;
        internal static IceGatheringState _failed;
        private int value;
        private static Map lookup;
        private static IceGatheringState[] _values;

        private IceGatheringState(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return value;
        }

        /// <summary>
        /// Cloning keeps _values private: a caller writing into the result leaves the array that
        /// later calls copy unchanged.
        /// </summary>
        public static IceGatheringState[] values()
        {
            return (IceGatheringState[])_values.Clone();
        }

        /// <summary>
        /// Resolves the name string given to the constructor, such as "Complete", through
        /// java.lang.Enum.valueOf.
        /// </summary>
        public static IceGatheringState valueOf(string name)
        {
            return (IceGatheringState)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<IceGatheringState>.Value, name);
        }

        /// <summary>
        /// Returns null for a number with no map entry, such as 0.
        /// </summary>
        public static IceGatheringState getByAssignedValue(int value)
        {
            return (IceGatheringState)lookup.get(java.lang.Integer.valueOf(value));
        }

        static IceGatheringState()
        {
            _new = new IceGatheringState("New", 0, 1);
            _gathering = new IceGatheringState("Gathering", 1, 2);
            _complete = new IceGatheringState("Complete", 2, 3);
            _closing = new IceGatheringState("Closing", 3, 4);
            _closed = new IceGatheringState("Closed", 4, 5);
            _failed = new IceGatheringState("Failed", 5, 6);
            _values = new IceGatheringState[]{ _new, _gathering, _complete, _closing, _closed, _failed };

            // Keys are assigned values boxed as Integer, so getByAssignedValue(3) finds Complete.
            // The six constants have distinct assigned values, so none of them overwrites another
            // in the map.
            lookup = new HashMap();
            Iterator iterator = EnumSet.allOf(ikvm.@internal.ClassLiteral<IceGatheringState>.Value).iterator();

            while (iterator.hasNext())
            {
                IceGatheringState state = (IceGatheringState)iterator.next();
                lookup.put(java.lang.Integer.valueOf(state.getAssignedValue()), state);
            }
        }

        public static IceGatheringState New
        {
            get { return _new; }
        }

        public static IceGatheringState Gathering
        {
            get { return _gathering; }
        }

        public static IceGatheringState Complete
        {
            get { return _complete; }
        }

        public static IceGatheringState Closing
        {
            get { return _closing; }
        }

        public static IceGatheringState Closed
        {
            get { return _closed; }
        }

        public static IceGatheringState Failed
        {
            get { return _failed; }
        }
    }
}
