/*
 * Defines a Java-style enum of connection states for code running through IKVM. Each constant
 * carries a name, an ordinal and a separate assigned integer, and a static map turns that integer
 * back into a constant. The static constructor builds eight core states and collects them in the
 * array that values() copies. It then walks the enum's constants to fill the Integer-to-state map
 * that getByAssignedValue reads. The further states are static readonly fields built by their own
 * initializers, which C# runs before the static constructor body, and .NET callers reach the eight
 * core states through static properties.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    /// <summary>
    /// The Signature attribute keeps the Java generic form Enum&lt;ConnectionState&gt; for
    /// Java-side reflection, and sealing the class means no constants can be added by subclassing.
    /// </summary>
    [Signature("Ljava/lang/Enum<Lfm/mitavik/ConnectionState;>;")]
    [Serializable]
    public sealed class ConnectionState : java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly ConnectionState None = new ConnectionState("None", 8, 9);
        /// <summary>
        /// Ordinals continue from 8 upward and each assigned value is the ordinal plus one, the
        /// same rule the eight core states follow: Offering gets ordinal 9 and value 10, and
        /// UpdatingRemoteDescription gets ordinal 25 and value 26.
        /// </summary>
        public static readonly ConnectionState Offering = new ConnectionState("Offering", 9, 10);
        public static readonly ConnectionState Offered = new ConnectionState("Offered", 10, 11);
        public static readonly ConnectionState Answered = new ConnectionState("Answered", 11, 12);
        public static readonly ConnectionState Ended = new ConnectionState("Ended", 12, 13);
        public static readonly ConnectionState Error = new ConnectionState("Error", 13, 14);
        public static readonly ConnectionState BeforeRtpTransportCreation = new ConnectionState("BeforeRtpTransportCreation", 14, 15);
        public static readonly ConnectionState Disconnecting = new ConnectionState("Disconnecting", 15, 16);
        public static readonly ConnectionState Finalized = new ConnectionState("Finalized", 16, 17);
        public static readonly ConnectionState Finalizing = new ConnectionState("Finalizing", 17, 18);
        public static readonly ConnectionState Running = new ConnectionState("Running", 18, 19);
        public static readonly ConnectionState ShuttingDown = new ConnectionState("ShuttingDown", 19, 20);
        public static readonly ConnectionState ShuttingDownNotifyingPeer = new ConnectionState("ShuttingDownNotifyingPeer", 20, 21);
        public static readonly ConnectionState Started = new ConnectionState("Started", 21, 22);
        public static readonly ConnectionState Starting = new ConnectionState("Starting", 22, 23);
        public static readonly ConnectionState Terminated = new ConnectionState("Terminated", 23, 24);
        public static readonly ConnectionState TerminatingNotifyingPeer = new ConnectionState("TerminatingNotifyingPeer", 24, 25);
        public static readonly ConnectionState UpdatingRemoteDescription = new ConnectionState("UpdatingRemoteDescription", 25, 26);
        /// <summary>
        /// The eight core constants are internal fields assigned in the static constructor rather
        /// than by initializers; the Modifiers attribute presents each of them to Java as a public
        /// static final enum constant.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static readonly ConnectionState newState;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static readonly ConnectionState initializingState;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static readonly ConnectionState connectingState;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static readonly ConnectionState connectedState;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static readonly ConnectionState failingState;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static readonly ConnectionState failedState;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static readonly ConnectionState closingState;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        internal static readonly ConnectionState closedState;

        /// <summary>
        /// Assigned integer given at construction and never changed afterwards; it is the key
        /// stored in lookup and is independent of the ordinal.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int value;

        /// <summary>
        /// Maps boxed assigned values to constants; it is filled once in the static constructor and
        /// afterwards only read by getByAssignedValue.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/ConnectionState;>;")]
        private static Map lookup;
        /// <summary>
        /// Holds the eight core states in ordinal order, New through Closed; values() hands out
        /// clones so that no caller can reorder or overwrite this array.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static ConnectionState[] allValues;

        /// <summary>
        /// Integer mirror of the eight core states for .NET code, where each number equals that
        /// state's ordinal: Connected is 3 both here and as the ordinal passed in the static
        /// constructor, while its assigned value is 4.
        /// </summary>
        [Serializable]
        [HideFromJava]
        public enum __Enum
        {
            New = 0,
            Initializing = 1,
            Connecting = 2,
            Connected = 3,
            Failing = 4,
            Failed = 5,
            Closing = 6,
            Closed = 7
        }

        /// <summary>
        /// Passes the name and ordinal to java.lang.Enum, which keeps them for name() and
        /// ordinal(), then stores the assigned value separately. The constructor is private, so
        /// only this class's own fields and static constructor create constants.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 127, 66, 107, 104 }), MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(I)V")]
        private ConnectionState(string str, int i, int value)
            : base(str, i)
        {
            this.value = value;
        }

        /// <summary>
        /// Returns the assigned value, not the ordinal: for Closed this is 8, while ordinal() gives
        /// 7.
        /// </summary>
        [LineNumberTable(70)]
        public int getAssignedValue() => this.value;

        /// <summary>
        /// Clones on every call so each caller gets its own array, filled with the eight states
        /// held in allValues.
        /// </summary>
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ConnectionState[] values() => (ConnectionState[])allValues.Clone();

        /// <summary>
        /// Resolves the name through java.lang.Enum.valueOf for this class; the match is on the
        /// exact name, and a name with no constant raises IllegalArgumentException.
        /// </summary>
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ConnectionState valueOf(string name) => (ConnectionState)java.lang.Enum.valueOf(ClassLiteral<ConnectionState>.Value, name);

        /// <summary>
        /// Boxes the int and reads lookup. A number with no entry gives null rather than an
        /// exception, because HashMap.get returns null for a missing key. With the map filled, 1
        /// gives New and 8 gives Closed.
        /// </summary>
        [LineNumberTable(72)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ConnectionState getByAssignedValue(int value) => (ConnectionState)lookup.get(Integer.valueOf(value));

        [LineNumberTable(new byte[] { 159, 139, 130, 242, 70, 242, 70, 242, 70, 242, 70, 242, 70, 242, 70, 242, 70, 242, 16, 255, 45, 121, 139, 127, 6, 122 })]
        
        static ConnectionState()
        {
            // Each core state is built with ordinal n and assigned value n plus one, so New is (0,
            // 1) and Closed is (7, 8).
            newState = new ConnectionState("New", 0, 1);
                        initializingState = new ConnectionState("Initializing", 1, 2);
                        connectingState = new ConnectionState("Connecting", 2, 3);
                        connectedState = new ConnectionState("Connected", 3, 4);
                        failingState = new ConnectionState("Failing", 4, 5);
                        failedState = new ConnectionState("Failed", 5, 6);
                        closingState = new ConnectionState("Closing", 6, 7);
                        closedState = new ConnectionState("Closed", 7, 8);
                        // allValues is filled here, before the map is built, because values()
                        // reads this array.
                        allValues = new ConnectionState[]{ConnectionState.newState, ConnectionState.initializingState, ConnectionState.connectingState, ConnectionState.connectedState, ConnectionState.failingState, ConnectionState.failedState, ConnectionState.closingState, ConnectionState.closedState};
            // The map is created before the loop that fills it. Each constant returned by
            // EnumSet.allOf is stored under its boxed assigned value, and a later constant with
            // the same value would replace the earlier entry.
            lookup = new HashMap();
            Iterator iterator = EnumSet.allOf(ClassLiteral<ConnectionState>.Value).iterator();
            while (true)
            {
                // The loop ends as soon as hasNext() is false, so an empty set would leave the map
                // empty.
                if (!iterator.hasNext())
                {
                    break;
                }
                ConnectionState state = (ConnectionState)iterator.next();
                ConnectionState.lookup.put(Integer.valueOf(state.getAssignedValue()), state);
            }
        }

                /// <summary>
                /// These static properties give .NET callers the eight core constants. HideFromJava
                /// on each getter keeps it out of the Java view, where the fields themselves appear
                /// as the enum constants.
                /// </summary>
                [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
                public static ConnectionState New
                {
                    [HideFromJava]
                    get
                    {
                        return ConnectionState.newState;
                    }
                }

                [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
                public static ConnectionState Initializing
                {
                    [HideFromJava]
                    get
                    {
                        return ConnectionState.initializingState;
                    }
                }

                [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
                public static ConnectionState Connecting
                {
                    [HideFromJava]
                    get
                    {
                        return ConnectionState.connectingState;
                    }
                }

                [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
                public static ConnectionState Connected
                {
                    [HideFromJava]
                    get
                    {
                        return ConnectionState.connectedState;
                    }
                }

                [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
                public static ConnectionState Failing
                {
                    [HideFromJava]
                    get
                    {
                        return ConnectionState.failingState;
                    }
                }

                [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
                public static ConnectionState Failed
                {
                    [HideFromJava]
                    get
                    {
                        return ConnectionState.failedState;
                    }
                }

                [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
                public static ConnectionState Closing
                {
                    [HideFromJava]
                    get
                    {
                        return ConnectionState.closingState;
                    }
                }

                [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
                public static ConnectionState Closed
                {
                    [HideFromJava]
                    get
                    {
                        return ConnectionState.closedState;
                    }
                }
    }
}
