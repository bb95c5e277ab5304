/*
 * Supplies two single-byte flag values as static getters. Discardable is the literal 1, and
 * keyframe is 128 passed through BitAssistant.castByte and then narrowed to byte.
 */
using valmebex.mitavik;

namespace valmebex.mitavik.matroska
{
using IKVM.Attributes;
using System.Runtime.CompilerServices;



public class SimpleBlockFlags : BlockFlags
{
    [LineNumberTable(15)]
    public static byte getDiscardable()
    {
        return 1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(24)]
    public static byte getKeyframe()
    {
        return (byte)(sbyte)BitAssistant.castByte(128);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
    {
        159, 135, 66, 105
    })]
    public SimpleBlockFlags()
    {
    }
}
}
