/*
 * Enum-style type for the two RTP header extension forms: OneByte with assigned value 1 and
 * TwoByte with 2. It is built on java.lang.Enum, so name, ordinal and valueOf behave as they do
 * for a Java enum. A static map from assigned value to constant lets getByAssignedValue turn a
 * stored number back into a form.
 */
using System;
using java.util;

namespace valmebex.mitavik
{
	[Serializable()]
    [IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/RtpHeaderExtensionForm;>;")]
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Super | IKVM.Attributes.Modifiers.Enum)]
    internal sealed class RtpHeaderExtensionForm : java.lang.Enum
    {
        [IKVM.Attributes.Signature("(I)V")]
        private RtpHeaderExtensionForm(string str, int i, int value) : base(str, i) { this.value = value; GC.KeepAlive(this); }

        /// <summary>
        /// Declared before the constants so it exists when the static constructor fills it. C# runs
        /// field initializers in textual order and before the static constructor body, so OneByte,
        /// TwoByte and allValues are already set when the loop runs.
        /// </summary>
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
        [IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/RtpHeaderExtensionForm;>;")]
        private static java.util.Map lookup = ((java.util.Map)(object)new java.util.HashMap());
        static RtpHeaderExtensionForm()
        {
            // Stores each constant under its assigned value. Two constants sharing a value would
            // leave only the later one in lookup.
            for (java.util.Iterator i = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<RtpHeaderExtensionForm>.Value).iterator(); i.hasNext(); )
            {
                valmebex.mitavik.RtpHeaderExtensionForm element = (valmebex.mitavik.RtpHeaderExtensionForm)(object)i.next();
                lookup.put((object)java.lang.Integer.valueOf(element.getAssignedValue()), (object)element);
            }
        }

        [IKVM.Attributes.LineNumberTable(19)]
        public int getAssignedValue()
        {
            return this.value;
        }

        [IKVM.Attributes.LineNumberTable(3)]
        public static valmebex.mitavik.RtpHeaderExtensionForm[] values()
        {
            // Returns a copy, so callers cannot change the shared array of constants.
            return (valmebex.mitavik.RtpHeaderExtensionForm[])allValues.Clone();
        }

        [IKVM.Attributes.LineNumberTable(3)]
        public static valmebex.mitavik.RtpHeaderExtensionForm valueOf(string name)
        {
            return (valmebex.mitavik.RtpHeaderExtensionForm)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.RtpHeaderExtensionForm>.Value, name);
        }

        /// <summary>
        /// Returns null for a value with no constant, such as 0 or 3, because Map.get yields null
        /// for a missing key.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(21)]
        public static valmebex.mitavik.RtpHeaderExtensionForm getByAssignedValue(int value)
        {
            return (valmebex.mitavik.RtpHeaderExtensionForm)lookup.get((object)java.lang.Integer.valueOf(value));
        }

        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
        private int value;
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static RtpHeaderExtensionForm OneByte = new RtpHeaderExtensionForm("OneByte", 0, 1);
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
        public static RtpHeaderExtensionForm TwoByte = new RtpHeaderExtensionForm("TwoByte", 1, 2);
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
        private static valmebex.mitavik.RtpHeaderExtensionForm[] allValues = new valmebex.mitavik.RtpHeaderExtensionForm[] { OneByte, TwoByte };
    }
}
