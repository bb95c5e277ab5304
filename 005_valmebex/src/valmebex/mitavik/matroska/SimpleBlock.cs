/*
 * Gives a block its own element identifier. The byte constructor passes parsing to Block, and
 * getId returns the one-byte array from getEbmlId, which is built anew on each call.
 */
using valmebex.mitavik;

namespace valmebex.mitavik.matroska
{

using IKVM.Attributes;
using System.Runtime.CompilerServices;



public class SimpleBlock : Block
{
    [LineNumberTable(new byte[]
    {
        159, 134, 130, 106
    })]
    public SimpleBlock(byte[] bytes)
        : base(bytes)
    {
    }

    [LineNumberTable(15)]
    public static byte[] getEbmlId()
    {
        return new byte[]
        {
            163
        };
    }

    [LineNumberTable(new byte[]
    {
        159, 132, 162, 105
    })]
    public SimpleBlock()
    {
    }

    [LineNumberTable(24)]
    public override byte[] getId()
    {
        return getEbmlId();
    }
}
}
