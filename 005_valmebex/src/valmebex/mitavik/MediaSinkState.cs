/*
 * Defines the three lifecycle states of a media sink as enum objects, each carrying an assigned
 * integer separate from its ordinal. The static constructor builds the three instances, the array
 * behind values() and a map from integer to state, so every lookup relies on that setup.
 */
using System.Runtime.CompilerServices;
using System;
using java.lang;
using java.util;
using ikvm.@internal;

namespace valmebex.mitavik
{
    [Serializable]
    public sealed class MediaSinkState : java.lang.Enum
    {
        public static MediaSinkState Initialized
        {
            [System.Runtime.CompilerServices.SpecialName]
            get
            {
                return _initialized;
            }
        }
        public static MediaSinkState Destroying
        {
            [System.Runtime.CompilerServices.SpecialName]
            get
            {
                return _destroying;
            }
        }
        public static MediaSinkState Destroyed
        {
            [System.Runtime.CompilerServices.SpecialName]
            get
            {
                return _destroyed;
            }
        }
        [Serializable]
        public enum __Enum
        {
            Initialized = 0,
            Destroying = 1,
            Destroyed = 2,
        }
        internal static MediaSinkState _initialized;
        internal static MediaSinkState _destroying;
        internal static MediaSinkState _destroyed;
        /// <summary>
        /// Assigned value, one above the ordinal for each state: Initialized 1, Destroying 2,
        /// Destroyed 3.
        /// </summary>
        private int value;
        private static Map lookup;
        private static MediaSinkState[] _values;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private MediaSinkState(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MediaSinkState[] values()
        {
            // Returns a clone so that callers cannot reorder or overwrite the shared array.
            return _values.Clone() as MediaSinkState[];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MediaSinkState valueOf(string name)
        {
            // Matches the declared name, such as "Destroyed", not the assigned integer; an unknown
            // name makes Enum.valueOf throw.
            return (MediaSinkState)java.lang.Enum.valueOf(ClassLiteral<MediaSinkState>.Value, name);
        }

        static MediaSinkState()
        {
            // Arguments are name, ordinal and assigned value, and the ordinals match the numbers
            // in the nested __Enum.
            _initialized = new MediaSinkState("Initialized", 0, 1);
            _destroying = new MediaSinkState("Destroying", 1, 2);
            _destroyed = new MediaSinkState("Destroyed", 2, 3);
            _values = new MediaSinkState[]
            {
                _initialized,
                _destroying,
                _destroyed
            };
            // Indexes every state by its assigned value so that getByAssignedValue can turn an
            // integer back into a state, for example 2 into Destroying.
            lookup = new HashMap();
            Iterator iterator = EnumSet.allOf(ClassLiteral<MediaSinkState>.Value).iterator();
            while (iterator.hasNext())
            {
                MediaSinkState mediaSinkState = (MediaSinkState)iterator.next();
                lookup.put(Integer.valueOf(mediaSinkState.getAssignedValue()), mediaSinkState);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MediaSinkState getByAssignedValue(int value)
        {
            // An integer with no state, such as 0 or 4, finds no entry, so HashMap.get returns
            // null.
            return (MediaSinkState)lookup.get(Integer.valueOf(value));
        }
    }
}
