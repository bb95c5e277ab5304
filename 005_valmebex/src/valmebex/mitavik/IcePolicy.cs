/*
 * Defines the ICE policy constants Required, Disabled and Negotiated as a Java-style enum with
 * codes 1, 2 and 3 alongside ordinals 0 to 2. Each constant is exposed through a read-only
 * property over an internal static field assigned in the static constructor. The static
 * constructor also builds the array behind values() and the code-to-constant map used by
 * getByAssignedValue. The nested __Enum lists the same three names in the same order, so its
 * numeric values follow the ordinals, not the codes.
 */
using System;
using System.Runtime.CompilerServices;
using fmcore = valmebex;

namespace valmebex.mitavik
{
    [System.Serializable()]
    [IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/IcePolicy;>;")]
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Super | IKVM.Attributes.Modifiers.Enum)]
    public sealed class IcePolicy : java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly IcePolicy TRICKLE = new IcePolicy("TRICKLE", 3, 4);

        #region Properties

    /// <summary>
    /// Read-only access to the constant, so code outside the assembly can't replace it.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static IcePolicy Required
    {
        [IKVM.Attributes.HideFromJava]
        get
        {
            return _required;
        }
    }

    /// <summary>
    /// Internal so code in this assembly can read the field directly. It is assigned once in the
    /// static constructor.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    internal static IcePolicy _required;

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static IcePolicy Disabled
    {
        [IKVM.Attributes.HideFromJava]
        get
        {
            return _disabled;
        }
    }

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    internal static IcePolicy _disabled;

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static IcePolicy Negotiated
    {
        [IKVM.Attributes.HideFromJava]
        get
        {
            return _negotiated;
        }
    }

    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    internal static IcePolicy _negotiated;

    /// <summary>
    /// Integer code fixed by the constructor, for example 3 for Negotiated, whose ordinal is 2.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
    private int value;

    /// <summary>
    /// Maps boxed codes to constants. It is built once in the static constructor and only read
    /// afterwards.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
    [IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/IcePolicy;>;")]
    private static java.util.Map lookup;

    /// <summary>
    /// Declaration-order array of the three named constants that values() copies from.
    /// </summary>
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Synthetic | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
    private static IcePolicy[] _values;

        #endregion

        #region Methods

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 135, 130, 107, 104
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(I)V")]
    private IcePolicy(string str, int i, int value)
            : base((string)str, i)
    {
        // The name and ordinal are handed to the base enum, and the code is stored here for
        // getAssignedValue and the lookup map.
        this.value = value;
        GC.KeepAlive(this);
    }

    [IKVM.Attributes.LineNumberTable(40)]
    public int getAssignedValue()
    {
        return value;
    }

    [IKVM.Attributes.LineNumberTable(8)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static new IcePolicy[] values()
    {
        // Returns a new copy on each call, so modifying the result can't change _values.
        return (IcePolicy[])_values.Clone();
    }

    [IKVM.Attributes.LineNumberTable(8)]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static new IcePolicy valueOf(string name)
    {
            // Resolves by constant name, for example "Disabled", through java.lang.Enum, not by
            // code.
            return (IcePolicy)(IcePolicy)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.IcePolicy>.Value, name);
    }

    [IKVM.Attributes.LineNumberTable(42)]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static IcePolicy getByAssignedValue(int value)
    {
        // Boxes the code to match the map keys, so 2 yields Disabled. HashMap.get returns null for
        // a code with no entry.
        return (IcePolicy)(IcePolicy)lookup.get((object)java.lang.Integer.valueOf(value));
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 139, 130, 242, 70, 242, 70, 242,
        46, 255, 5, 91, 139, 127, 6, 122
    })]
        static IcePolicy()
        {
            // Codes start at 1 while ordinals start at 0, so __Enum values and codes differ by one
            // for each name.
            _required = new IcePolicy("Required", 0, 1);
            _disabled = new IcePolicy("Disabled", 1, 2);
            _negotiated = new IcePolicy("Negotiated", 2, 3);
            _values = new IcePolicy[] {
                _required,
                _disabled,
                _negotiated
            };
            // Built after every constant above exists, so each put stores a fully constructed
            // instance under its own distinct code.
            lookup = (java.util.Map)new java.util.HashMap();
            java.util.Iterator iterator = ((java.util.AbstractCollection)java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<IcePolicy>.Value)).iterator();
            while (iterator.hasNext())
            {
                IcePolicy icePolicy = (IcePolicy)iterator.next();
                lookup.put((object)java.lang.Integer.valueOf(icePolicy.getAssignedValue()), (object)icePolicy);
            }
        }

        #endregion

        #region Nested

        /// <summary>
        /// Plain .NET counterpart whose members number 0, 1 and 2, matching the ordinals of the
        /// constants with the same names.
        /// </summary>
        [Serializable()]
        [IKVM.Attributes.HideFromJava()]
        public enum __Enum : int
    {
        Required,
        Disabled,
        Negotiated
    }

        #endregion
    }
}
