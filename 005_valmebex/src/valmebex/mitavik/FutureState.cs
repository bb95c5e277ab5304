/*
 * FutureState is a Java-style enum with three states: Pending, Resolved and Rejected. Each
 * constant has an ordinal (0–2) and a separate assigned value (1–3). The static constructor fills
 * a map from each assigned value to its constant, so getByAssignedValue can turn an integer back
 * into a state.
 */
namespace valmebex.mitavik
{
    using IKVM.Attributes;
    using java.lang;
    using System = global::System;
    using java.util;

    [System.Serializable]
    [Signature("Ljava/lang/Enum<Lfm/mitavik/FutureState;>;")]
    public sealed class FutureState : Enum
    {
        /// <summary>
        /// The ordinal and the assigned value differ. For example, Resolved has ordinal 1 but
        /// assigned value 2.
        /// </summary>
        internal static FutureState pendingState = new FutureState("Pending", 0, 1);
        internal static FutureState resolvedState = new FutureState("Resolved", 1, 2);
        internal static FutureState rejectedState = new FutureState("Rejected", 2, 3);
        private int value;
        [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/FutureState;>;")]
        private static Map lookup = new HashMap();
        /// <summary>
        /// Static fields initialize in text order, so allValues must follow the three constants, or
        /// it would hold nulls when the static constructor reads it.
        /// </summary>
        private static FutureState[] allValues = new FutureState[] { pendingState, resolvedState, rejectedState };

        static FutureState()
        {
            foreach (FutureState state in allValues)
            {
                lookup.put(Integer.valueOf(state.getAssignedValue()), state);
            }
        }

        [HideFromJava]
        public static FutureState valueOf(string name)
        {
            return (FutureState) Enum.valueOf(ikvm.@internal.ClassLiteral<FutureState>.Value, name);
        }

        [HideFromJava]
        public static FutureState[] values()
        {
            // A clone is returned so callers cannot change the shared array.
            return (FutureState[]) allValues.Clone();
        }

        private FutureState(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        public int getAssignedValue()
        {
            return this.value;
        }

        public static FutureState getByAssignedValue(int value)
        {
            // A number with no entry, such as 0, makes HashMap.get return null.
            return (FutureState) lookup.get(Integer.valueOf(value));
        }

        [HideFromJava]
        public static FutureState Pending =>
            pendingState;

        [HideFromJava]
        public static FutureState Resolved =>
            resolvedState;

        [HideFromJava]
        public static FutureState Rejected =>
            rejectedState;

        [System.Serializable, HideFromJava]
        public enum __Enum : int
        {
            /// <summary>
            /// These numbers match the ordinals, not the assigned values.
            /// </summary>
            Pending = 0,
            Resolved = 1,
            Rejected = 2
        }
    }
}
