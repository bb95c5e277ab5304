/*
 * Array slicing and blank-string checks over Java string operations.
 */
namespace valmebex
{
public class StringAssistant : System.Object
{
    public StringAssistant()
    {
    }

    public static string[] subArray(string[] array, int offset, int count)
    {
        // Copies count elements starting at offset; for example, offset 1 and count 2 on {a,b,c,d}
        // give {b,c}.
        string[] strArray = new string[count];
        for (int index = 0; index < count; ++index)
            strArray[index] = array[offset + index];
        return strArray;
    }

    public static string[] subArray(string[] array, int offset) => subArray(array, offset, ArrayExtensions.getLength(array) - offset);

    /// <summary>
    /// Java's trim strips leading and trailing characters at or below U+0020, so a string made only
    /// of spaces, tabs or newlines counts as blank.
    /// </summary>
    public static bool isNullOrWhiteSpace(string s) => s == null || StringExtensions.isNullOrEmpty(java.lang.String.instancehelper_trim(s));
}
}
