/*
 * Defines the five states of a locally relayed candidate as a Java-style enum: Allocated,
 * Refreshing, Closing, Closed and Failed. Each constant carries an integer code from 1 to 5 in
 * addition to its ordinal from 0 to 4. The static constructor creates the constants, the ordered
 * array behind values(), and a map from code to constant that getByAssignedValue reads. valueOf
 * resolves a constant by its name rather than by its code.
 */
using System;
using System.Runtime.CompilerServices;
using fmcore = valmebex;

namespace valmebex.mitavik
{
    [System.Serializable()]
    [IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/IceLocalRelayedCandidateState;>;")]
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Super | IKVM.Attributes.Modifiers.Enum)]
    internal sealed class IceLocalRelayedCandidateState : java.lang.Enum
    {

        #region Properties

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    public static IceLocalRelayedCandidateState Allocated;

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    public static IceLocalRelayedCandidateState Refreshing;

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    public static IceLocalRelayedCandidateState Closing;

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    public static IceLocalRelayedCandidateState Closed;

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    public static IceLocalRelayedCandidateState Failed;

    /// <summary>
    /// Integer code set once in the constructor. It runs one above the ordinal, so Closing has
    /// ordinal 2 and code 3.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
    private int value;

    /// <summary>
    /// Keys are boxed codes and values are the matching constants. The map is filled only in the
    /// static constructor, after every constant exists.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
    [IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/IceLocalRelayedCandidateState;>;")]
    private static java.util.Map lookup;

    /// <summary>
    /// Holds the constants in declaration order. values() returns copies of this array, so callers
    /// never hold this array itself.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Synthetic | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
    private static IceLocalRelayedCandidateState[] _values;

        #endregion

        #region Methods

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 139, 66, 107, 104
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(I)V")]
    private IceLocalRelayedCandidateState(string str, int i, int value)
            : base((string)str, i)
    {
        // The name and ordinal go to the base enum, which uses them for name lookup and ordering.
        // The code is kept separately in this field.
        this.value = value;
        // Keeps the new instance reachable up to this point and changes no state.
        GC.KeepAlive(this);
    }

    [IKVM.Attributes.LineNumberTable(22)]
    public int getAssignedValue()
    {
        return value;
    }

    [IKVM.Attributes.LineNumberTable(3)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static new IceLocalRelayedCandidateState[] values()
    {
        // Clone gives a fresh array on each call, so writing into the result leaves _values and
        // later calls unaffected.
        return (IceLocalRelayedCandidateState[])_values.Clone();
    }

    [IKVM.Attributes.LineNumberTable(3)]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static new IceLocalRelayedCandidateState valueOf(string name)
    {
            // Resolves by exact constant name through java.lang.Enum. For example, "Closed" yields
            // Closed, and a code such as "4" is not accepted here.
            return (IceLocalRelayedCandidateState)(IceLocalRelayedCandidateState)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.IceLocalRelayedCandidateState>.Value, name);
    }

    [IKVM.Attributes.LineNumberTable(24)]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static IceLocalRelayedCandidateState getByAssignedValue(int value)
    {
        // The int is boxed to java.lang.Integer to match the map keys, so 4 yields Closed. A code
        // with no entry, such as 0 or 6, gets null from HashMap.get.
        return (IceLocalRelayedCandidateState)(IceLocalRelayedCandidateState)lookup.get((object)java.lang.Integer.valueOf(value));
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 141, 66, 114, 114, 114, 114, 242,
        59, 255, 21, 78, 139, 127, 6, 122
    })]
        static IceLocalRelayedCandidateState()
        {
            // Codes start at 1 while ordinals start at 0, so the two numbers can't be used
            // interchangeably.
            Allocated = new IceLocalRelayedCandidateState("Allocated", 0, 1);
            Refreshing = new IceLocalRelayedCandidateState("Refreshing", 1, 2);
            Closing = new IceLocalRelayedCandidateState("Closing", 2, 3);
            Closed = new IceLocalRelayedCandidateState("Closed", 3, 4);
            Failed = new IceLocalRelayedCandidateState("Failed", 4, 5);
            // Array order matches the ordinals passed above, which keeps values() in declaration
            // order.
            _values = new IceLocalRelayedCandidateState[] {
                Allocated,
                Refreshing,
                Closing,
                Closed,
                Failed
            };
            // Filled by walking every constant of the class. The five codes are distinct, so no
            // put overwrites an earlier entry.
            lookup = (java.util.Map)new java.util.HashMap();
            java.util.Iterator iterator = ((java.util.AbstractCollection)java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<IceLocalRelayedCandidateState>.Value)).iterator();
            while (iterator.hasNext())
            {
                IceLocalRelayedCandidateState iceLocalRelayedCandidateState = (IceLocalRelayedCandidateState)iterator.next();
                lookup.put((object)java.lang.Integer.valueOf(iceLocalRelayedCandidateState.getAssignedValue()), (object)iceLocalRelayedCandidateState);
            }
        }

        #endregion
    }
}
