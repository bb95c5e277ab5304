/*
 * A Java-style enum of statistics frame types, with a single constant, FrameDecoded. Each constant
 * carries an assigned integer that is separate from its ordinal. The static constructor builds the
 * constants and the values array first, then fills a map from assigned integer to constant.
 * getByAssignedValue reads that map, and valueOf resolves a constant by its name.
 */
using System;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    [Serializable]
    [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lfm/mitavik/StatControlFrameType;>;")]
    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Super | IKVM.Attributes.Modifiers.Enum)]
    internal sealed class StatControlFrameType : global::java.lang.Enum
    {
        /// <summary>
        /// The only constant: ordinal 0, assigned value 1.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.StatControlFrameType FrameDecoded;
        
        /// <summary>
        /// The assigned value, kept apart from the ordinal. For FrameDecoded it is 1 while the
        /// ordinal is 0, so code that needs the number should call getAssignedValue, not ordinal().
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
        private int value;
        
        /// <summary>
        /// Keys are boxed assigned values. It is filled once in the static constructor and only
        /// read afterwards.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/StatControlFrameType;>;")]
        private static global::java.util.Map lookup;

        /// <summary>
        /// The backing array for values(); it is never handed out directly.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
        private static global::valmebex.mitavik.StatControlFrameType[] enumValues;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(I)V")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 140, 66, 107, 104 })]
        private StatControlFrameType(string str, int i, int value) : base(((string)(str)), i)
        {
            this.value = value;
            GC.KeepAlive(this);
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(18)]
        public int getAssignedValue()
        {
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(3)]
        public static global::valmebex.mitavik.StatControlFrameType[] values()
        {
            // Returns a copy, so callers that change the array cannot alter the enum's own list.
            return (global::valmebex.mitavik.StatControlFrameType[])enumValues.Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(3)]
        public static global::valmebex.mitavik.StatControlFrameType valueOf(string name)
        {
            // Looks up by constant name, e.g. "FrameDecoded". java.lang.Enum.valueOf throws
            // IllegalArgumentException for a name that has no matching constant.
            return ((global::valmebex.mitavik.StatControlFrameType)(object)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.StatControlFrameType>.Value, name));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(20)]
        public static global::valmebex.mitavik.StatControlFrameType getByAssignedValue(int value)
        {
            // HashMap.get returns null for an unmapped key. So getByAssignedValue(1) yields
            // FrameDecoded, while getByAssignedValue(0) yields null, because 0 is the ordinal, not
            // an assigned value.
            return ((global::valmebex.mitavik.StatControlFrameType)(object)lookup.get(((object)(java.lang.Integer.valueOf(value)))));
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 141, 66, 50, 244, 74, 139, 127, 6, 122 })]
        static StatControlFrameType()
        {
            FrameDecoded = new global::valmebex.mitavik.StatControlFrameType(((string)("FrameDecoded")), 0, 1);
            // The constant and the values array are set before the map loop below, so every
            // constant already exists when the loop runs.
            enumValues = new global::valmebex.mitavik.StatControlFrameType[]{FrameDecoded};
            lookup = new global::java.util.HashMap();
            global::java.util.Iterator iterator = ((global::java.util.AbstractCollection)global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.StatControlFrameType>.Value)).iterator();
            while(iterator.hasNext())
            {
                global::valmebex.mitavik.StatControlFrameType type = ((global::valmebex.mitavik.StatControlFrameType)(object)iterator.next());
                // A later constant with the same assigned value would replace the earlier one in
                // the map.
                lookup.put(((object)(java.lang.Integer.valueOf(type.getAssignedValue()))), ((object)(type)));
            }
        }
    }
}
