/*
 * Holds a shared static image converter slot and a file helper that returns its argument
 * unchanged.
 */
namespace com.valrerel.kiosk.commons.tools;

using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;


public class CommonsHelper : Object
{
    /// <summary>
    /// Null until some caller assigns it.
    /// </summary>
    public static IImageConverter imageConverterImpl;

    [LineNumberTable(5)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CommonsHelper()
    {
    }

    public static File normalazie(File newFile)
    {
        return newFile;
    }
}
