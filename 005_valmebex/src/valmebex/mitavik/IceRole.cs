/*
 * Defines the two ICE roles Controlling and Controlled as a Java-style enum with codes 1 and 2
 * alongside ordinals 0 and 1. Each constant is read through a property backed by an internal
 * static field set in the static constructor. The same constructor builds the array behind
 * values() and the code-to-constant map that getByAssignedValue reads. The nested __Enum repeats
 * the two names with values 0 and 1, matching the ordinals.
 */
using System;
using System.Runtime.CompilerServices;
using fmcore = valmebex;

namespace valmebex.mitavik
{
    [System.Serializable()]
    [IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/IceRole;>;")]
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Super | IKVM.Attributes.Modifiers.Enum)]
    public sealed class IceRole : java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly IceRole UNDEFINED = new IceRole("UNDEFINED", 2, 3);

        #region Properties

    /// <summary>
    /// Read-only access, so callers outside the assembly can't reassign the constant.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static IceRole Controlling
    {
        [IKVM.Attributes.HideFromJava]
        get
        {
            return _controlling;
        }
    }

    /// <summary>
    /// Internal for direct use within the assembly. It is assigned once in the static constructor.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    internal static IceRole _controlling;

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static IceRole Controlled
    {
        [IKVM.Attributes.HideFromJava]
        get
        {
            return _controlled;
        }
    }

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    internal static IceRole _controlled;

    /// <summary>
    /// Integer code kept apart from the ordinal, so Controlled has ordinal 1 and code 2.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
    private int value;

    /// <summary>
    /// Maps boxed codes to constants and is filled once in the static constructor.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
    [IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/IceRole;>;")]
    private static java.util.Map lookup;

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Synthetic | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
    private static IceRole[] _values;

        #endregion

        #region Methods

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 136, 66, 107, 104
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(I)V")]
    private IceRole(string str, int i, int value)
            : base((string)str, i)
    {
        // The base enum keeps the name and ordinal, and this field keeps the code.
        this.value = value;
        GC.KeepAlive(this);
    }

    [IKVM.Attributes.LineNumberTable(34)]
    public int getAssignedValue()
    {
        return value;
    }

    [IKVM.Attributes.LineNumberTable(8)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static new IceRole[] values()
    {
        // Copies the array on each call so that callers can't alter the stored order.
        return (IceRole[])_values.Clone();
    }

    [IKVM.Attributes.LineNumberTable(8)]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static new IceRole valueOf(string name)
    {
            // Matches by constant name, for example "Controlling", through java.lang.Enum.
            return (IceRole)(IceRole)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.IceRole>.Value, name);
    }

    [IKVM.Attributes.LineNumberTable(36)]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static IceRole getByAssignedValue(int value)
    {
        // Boxes the code to match the map keys, so 1 yields Controlling. HashMap.get returns null
        // for an unmapped code such as 0.
        return (IceRole)(IceRole)lookup.get((object)java.lang.Integer.valueOf(value));
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 139, 130, 242, 70, 242, 52, 252,
        85, 139, 127, 6, 122
    })]
        static IceRole()
        {
            // Codes start at 1 while ordinals start at 0, so the code is always one above the
            // ordinal for these two constants.
            _controlling = new IceRole("Controlling", 0, 1);
            _controlled = new IceRole("Controlled", 1, 2);
            _values = new IceRole[] {
                _controlling,
                _controlled
            };
            // Filled after both constants exist, and each code is distinct, so no entry replaces
            // another.
            lookup = (java.util.Map)new java.util.HashMap();
            java.util.Iterator iterator = ((java.util.AbstractCollection)java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<IceRole>.Value)).iterator();
            while (iterator.hasNext())
            {
                IceRole iceRole = (IceRole)iterator.next();
                lookup.put((object)java.lang.Integer.valueOf(iceRole.getAssignedValue()), (object)iceRole);
            }
        }

        #endregion

        #region Nested

        /// <summary>
        /// Plain .NET counterpart whose values 0 and 1 line up with the ordinals, not with the
        /// codes 1 and 2.
        /// </summary>
        [Serializable()]
        [IKVM.Attributes.HideFromJava()]
        public enum __Enum : int
    {
        Controlling,
        Controlled
    }

        #endregion
    }
}
