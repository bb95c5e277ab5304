/*
 * Defines six data channel states as a Java-style enum whose constants each carry an assigned
 * integer from 1 to 6, one more than their ordinal. The static constructor creates the constants,
 * fills the array behind values(), and then builds a map from assigned value to constant so
 * getByAssignedValue can turn a number back into a state. Each constant is reachable both through
 * an internal static field and through a .NET property with the state's name, and valueOf resolves
 * a constant by its declared name.
 */
using java.lang;
using java.util;
using System;

namespace valmebex.mitavik
{
    /// <summary>
    /// Extends java.lang.Enum, so name(), ordinal() and equality behave as for a Java enum
    /// constant; because the only constructor is private, the six constants created in the static
    /// constructor are the only instances.
    /// </summary>
    [Serializable]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/DataChannelState;>;")]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
    public sealed class DataChannelState : global::java.lang.Enum
    {
        /// <summary>
        /// Backing field for the New constant; the other five fields follow the same pattern and
        /// are assigned only in the static constructor.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static DataChannelState newState;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static DataChannelState connectingState;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static DataChannelState connectedState;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static DataChannelState closingState;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static DataChannelState closedState;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static DataChannelState failedState;

        /// <summary>
        /// The assigned integer carried by each constant, set once in the constructor; it differs
        /// from the ordinal, e.g. Connected has ordinal 2 but assigned value 3.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int value;

        /// <summary>
        /// Maps a boxed assigned value to its constant; it is filled once in the static constructor
        /// and read only by getByAssignedValue.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/DataChannelState;>;")]
        private static Map lookup;

        /// <summary>
        /// Holds the constants in declaration order; values() hands out copies, so callers cannot
        /// reorder or overwrite this shared array.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static DataChannelState[] allStates;

        /// <summary>
        /// str and i become the enum name and ordinal through the base constructor, while value is
        /// the separate assigned number used for lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(I)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 130, 66, 107, 104})]
        private DataChannelState(string str, int i, int value)
            : base(str, i)
        {
            this.value = value;
            global::System.GC.KeepAlive((object)this);
        }

        [global::IKVM.Attributes.LineNumberTable(58)]
        public int getAssignedValue()
        {
            return this.value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(8)]
        public static global::valmebex.mitavik.DataChannelState[] values()
        {
            // Clone gives each caller its own array, so writing into the result leaves later
            // values() calls unaffected.
            return (global::valmebex.mitavik.DataChannelState[])global::valmebex.mitavik.DataChannelState.allStates.Clone();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(8)]
        public static global::valmebex.mitavik.DataChannelState valueOf(string name)
        {
            // Matches case-sensitively against the names passed to the constructor ("New",
            // "Connecting", and so on); as with any java.lang.Enum.valueOf, a name with no
            // matching constant throws IllegalArgumentException.
            return (global::valmebex.mitavik.DataChannelState)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.DataChannelState>.Value, name);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(60)]
        public static global::valmebex.mitavik.DataChannelState getByAssignedValue(int value)
        {
            // The int is boxed to Integer to match the map keys. For example, 5 yields Closed,
            // while a value with no constant, such as 0 or 7, yields null rather than an
            // exception.
            return (global::valmebex.mitavik.DataChannelState)global::valmebex.mitavik.DataChannelState.lookup.get((object)global::java.lang.Integer.valueOf(value));
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 139, 130, 242, 70, 242, 70, 242, 70, 242,
        70, 242, 70, 242, 28, byte.MaxValue, 29, 109,
        139, 127, 6, 122
        })]
        static DataChannelState()
        {
            // Ordinals run from 0 to 5 in declaration order and assigned values from 1 to 6, so
            // each assigned value is its ordinal plus one (Failed: ordinal 5, value 6).
            global::valmebex.mitavik.DataChannelState.newState = new global::valmebex.mitavik.DataChannelState("New", 0, 1);
            global::valmebex.mitavik.DataChannelState.connectingState = new global::valmebex.mitavik.DataChannelState("Connecting", 1, 2);
            global::valmebex.mitavik.DataChannelState.connectedState = new global::valmebex.mitavik.DataChannelState("Connected", 2, 3);
            global::valmebex.mitavik.DataChannelState.closingState = new global::valmebex.mitavik.DataChannelState("Closing", 3, 4);
            global::valmebex.mitavik.DataChannelState.closedState = new global::valmebex.mitavik.DataChannelState("Closed", 4, 5);
            global::valmebex.mitavik.DataChannelState.failedState = new global::valmebex.mitavik.DataChannelState("Failed", 5, 6);
            // The array must list the constants in ordinal order because values() returns copies
            // of it unchanged.
            global::valmebex.mitavik.DataChannelState.allStates = new global::valmebex.mitavik.DataChannelState[6]
            {
        global::valmebex.mitavik.DataChannelState.newState,
        global::valmebex.mitavik.DataChannelState.connectingState,
        global::valmebex.mitavik.DataChannelState.connectedState,
        global::valmebex.mitavik.DataChannelState.closingState,
        global::valmebex.mitavik.DataChannelState.closedState,
        global::valmebex.mitavik.DataChannelState.failedState
            };
            // The lookup is filled only after every constant exists; EnumSet.allOf visits them in
            // ordinal order, and put stores each one under its assigned value. Since all six
            // assigned values differ, the map ends with six entries; a repeated value would let
            // the later constant overwrite the earlier one.
            global::valmebex.mitavik.DataChannelState.lookup = (Map)new HashMap();
            Iterator iterator = ((AbstractCollection)EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.DataChannelState>.Value)).iterator();
            while (true)
            {
                if (!iterator.hasNext())
                {
                    break;
                }

                global::valmebex.mitavik.DataChannelState dataChannelState = (global::valmebex.mitavik.DataChannelState)iterator.next();
                global::valmebex.mitavik.DataChannelState.lookup.put((object)global::java.lang.Integer.valueOf(dataChannelState.getAssignedValue()), (object)dataChannelState);
            }
        }

        /// <summary>
        /// These properties return the same shared instances held in the static fields, so .NET
        /// callers can compare states by reference just as code using the fields does.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static DataChannelState New
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return global::valmebex.mitavik.DataChannelState.newState;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static DataChannelState Connecting
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return global::valmebex.mitavik.DataChannelState.connectingState;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static DataChannelState Connected
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return global::valmebex.mitavik.DataChannelState.connectedState;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static DataChannelState Closing
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return global::valmebex.mitavik.DataChannelState.closingState;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static DataChannelState Closed
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return global::valmebex.mitavik.DataChannelState.closedState;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static DataChannelState Failed
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return global::valmebex.mitavik.DataChannelState.failedState;
            }
        }

        /// <summary>
        /// A nested .NET enum listing the same names in the same order; its numeric values 0 to 5
        /// follow the ordinals, not the assigned values 1 to 6, so an assigned value equals the
        /// __Enum number plus one.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            New,
            Connecting,
            Connected,
            Closing,
            Closed,
            Failed,
        }
    }
}
