/*
 * A Java-style enum with two constants, Synchronous and Asynchronous, whose assigned values 1 and
 * 2 differ from their ordinals 0 and 1. The static constructor creates both constants, the values
 * array and a HashMap keyed by assigned value. getByAssignedValue is therefore a single map
 * lookup. values hands out a copy of the array, and valueOf resolves a constant by its exact name.
 * The Synchronous and Asynchronous properties return the same instances held in the static fields.
 */
using System;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Super | IKVM.Attributes.Modifiers.Enum)]
    [Serializable]
    [IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/ProcessFramePolicy;>;")]
    
    public sealed class ProcessFramePolicy : java.lang.Enum
    {
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        internal static ProcessFramePolicy _synchronous;

        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        internal static ProcessFramePolicy _asynchronous;
        
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
        private int value;
        
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
        [IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/ProcessFramePolicy;>;")]
        private static java.util.Map lookup;

        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
        private static ProcessFramePolicy[] _values;

        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 130, 107, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(I)V")]
        private ProcessFramePolicy(string str, int i, int value)
            : base(str, i)
        {
            // The ordinal i goes to the base class, and this separate number is the one that
            // getAssignedValue and the lookup use.
            this.value = value;
            GC.KeepAlive(this);
        }

        [IKVM.Attributes.LineNumberTable(40)]
        public int getAssignedValue()
        {
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]        
        [IKVM.Attributes.LineNumberTable(14)]
        public static ProcessFramePolicy[] values()
        {
            // The clone is a new array on every call, so callers can overwrite its entries without
            // changing the array kept here.
            return (ProcessFramePolicy[]) ProcessFramePolicy._values.Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(14)]
        public static ProcessFramePolicy valueOf(string name)
        {
            // The name must match a constant exactly, such as "Synchronous". Java's Enum.valueOf
            // throws IllegalArgumentException for any other name.
            return (ProcessFramePolicy)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<ProcessFramePolicy>.Value, name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(42)]
        public static ProcessFramePolicy getByAssignedValue(int value)
        {
            // getByAssignedValue(2) returns Asynchronous. A value with no entry, such as 0,
            // returns null, because HashMap.get yields null for a missing key.
            return (ProcessFramePolicy)ProcessFramePolicy.lookup.get(java.lang.Integer.valueOf(value));
        }

        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 66, 242, 70, 242, 52, 252, 85, 139, 127, 6, 122 })]
        static ProcessFramePolicy()
        {
            // The constants must exist before the values array and the map below are built from
            // them, so this order cannot be changed.
            ProcessFramePolicy._synchronous = new ProcessFramePolicy("Synchronous", 0, 1);
            ProcessFramePolicy._asynchronous = new ProcessFramePolicy("Asynchronous", 1, 2);
            ProcessFramePolicy._values = new ProcessFramePolicy[]
		    {
			    ProcessFramePolicy._synchronous,
			    ProcessFramePolicy._asynchronous
		    };
            ProcessFramePolicy.lookup = new java.util.HashMap();
            // EnumSet.allOf iterates in ordinal order. If two constants shared an assigned value,
            // the later one would replace the earlier one in the map.
            java.util.Iterator iterator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<ProcessFramePolicy>.Value).iterator();
            while (iterator.hasNext())
            {
                ProcessFramePolicy lookup = (ProcessFramePolicy)iterator.next();
                ProcessFramePolicy.lookup.put(java.lang.Integer.valueOf(lookup.getAssignedValue()), lookup);
            }
        }

        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static ProcessFramePolicy Synchronous
        {
            [IKVM.Attributes.HideFromJava]
            get => ProcessFramePolicy._synchronous;
        }

        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static ProcessFramePolicy Asynchronous
        {
            [IKVM.Attributes.HideFromJava]
            get => ProcessFramePolicy._asynchronous;
        }

        [IKVM.Attributes.HideFromJava]
        [Serializable]
        public enum __Enum : int
        {
            Synchronous = 0,
            Asynchronous = 1,
        }
    }
}
