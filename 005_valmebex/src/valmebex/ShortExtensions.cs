/*
 * Turns a boxed java.lang.Short into text through its own toString, so it needs a non-null
 * argument.
 */
namespace valmebex
{
public class ShortExtensions : System.Object
{
    public ShortExtensions()
    {
    }

    public static string toString(java.lang.Short s) => s.toString();
}
}
