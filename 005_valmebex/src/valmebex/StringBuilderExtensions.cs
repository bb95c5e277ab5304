/*
 * Adapts java.lang.StringBuilder to calls that take a start and a count instead of Java's start
 * and end. Each mutator returns the same builder so calls can be chained.
 */
namespace valmebex
{
public class StringBuilderExtensions : System.Object
{
    public StringBuilderExtensions()
    {
    }

    public static java.lang.StringBuilder append(
        java.lang.StringBuilder sb,
        string value,
        int startIndex,
        int count)
    {
        java.lang.CharSequence charSequence = java.lang.CharSequence.Cast(value);
        // Java takes an end index, so for example a start of 2 and a count of 3 append characters
        // 2 to 4.
        sb.append(charSequence, startIndex, startIndex + count);
        return sb;
    }

    public static java.lang.StringBuilder append(java.lang.StringBuilder sb, string value)
    {
        sb.append(value);
        return sb;
    }

    public static java.lang.StringBuilder append(java.lang.StringBuilder sb, char value)
    {
        sb.append(value);
        return sb;
    }

    public static java.lang.StringBuilder remove(java.lang.StringBuilder sb, int startIndex, int length)
    {
        // For example, remove(sb, 2, 3) calls delete(2, 5), which removes characters 2 to 4.
        sb.delete(startIndex, startIndex + length);
        return sb;
    }

    public static int getLength(java.lang.StringBuilder sb) => sb.length();

    /// <summary>
    /// Converts the count to an end index in the same way as remove.
    /// </summary>
    public static string substring(java.lang.StringBuilder sb, int startIndex, int length) => sb.substring(startIndex, startIndex + length);
}
}
