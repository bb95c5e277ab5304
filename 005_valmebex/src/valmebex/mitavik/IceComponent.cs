/*
 * Enumerates the two media components, Rtp and Rtcp, each with an assigned number (1 and 2)
 * separate from its ordinal (0 and 1). A static table built at class load maps those numbers back
 * to the constants.
 */
using java.util;

namespace valmebex.mitavik {

[System.Serializable]
[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Super | IKVM.Attributes.Modifiers.Enum)]
internal sealed class IceComponent : java.lang.Enum {
    [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    public static IceComponent Rtp;
    [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
    public static IceComponent Rtcp;
    /// <summary>
    /// The assigned number, not the ordinal, is what getByAssignedValue keys on.
    /// </summary>
    private int value;
    private static Map lookup;
    private static IceComponent[] __values;

    private IceComponent(string name, int ordinal, int value) : base(name, ordinal) {
        this.value = value;
    }
    public int getAssignedValue() {
        return value;
    }
    public static IceComponent[] values() {
        // A copy is returned so callers cannot alter the shared array.
        return (IceComponent[])__values.Clone();
    }
    public static IceComponent valueOf(string name){
        return (IceComponent)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<IceComponent>.Value, name);
    }
    /// <summary>
    /// The table is filled after both constants exist; adding a constant with a duplicate number
    /// would overwrite the earlier entry.
    /// </summary>
    static IceComponent() {
        Rtp = new IceComponent("Rtp", 0, 1);
        Rtcp = new IceComponent("Rtcp", 1, 2);
        __values = new IceComponent[] { Rtp, Rtcp };
        lookup = new HashMap();
        Iterator __index = EnumSet.allOf(ikvm.@internal.ClassLiteral<IceComponent>.Value).iterator();
        while (__index.hasNext()) {
            IceComponent component = (IceComponent)__index.next();
            lookup.put(java.lang.Integer.valueOf(component.getAssignedValue()), component);
        }
    }
    /// <summary>
    /// Returns null for a number with no constant, such as 0 or 3, since Map.get gives null on a
    /// miss.
    /// </summary>
    public static IceComponent getByAssignedValue(int value) {
        return (IceComponent)lookup.get(java.lang.Integer.valueOf(value));
    }
}

}
