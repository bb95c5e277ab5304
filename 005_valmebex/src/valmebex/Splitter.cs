/*
 * Splits a string on every occurrence of a delimiter of one or more characters, using a
 * character-by-character scan and keeping empty segments. For example, split("a,,b", ",") gives
 * "a", "" and "b", and an empty str gives one empty string.
 */
namespace valmebex
{
public class Splitter : System.Object
{
    public Splitter()
    {
    }

    public static string[] split(string str, string delimiter)
    {
        if (str == null)
            throw new java.lang.Exception("str cannot be null.");
        if (delimiter == null)
            throw new java.lang.Exception("delimiter cannot be null.");
        // An empty delimiter never splits, so the whole string comes back as the only element.
        if (StringExtensions.getLength(delimiter) == 0)
            return new string[1] {str};
        int segmentStart = 0;
        int matched = 0;
        java.util.ArrayList arrayList = new java.util.ArrayList();
        for (int index = 0; index < StringExtensions.getLength(str); ++index)
        {
            int ch = java.lang.String.instancehelper_charAt(str, index);
            int delimiterChar = java.lang.String.instancehelper_charAt(delimiter, matched);
            if (ch == delimiterChar)
            {
                if (matched == StringExtensions.getLength(delimiter) - 1)
                {
                    // The delimiter's first character sits at index - matched, so the third
                    // argument is the number of characters from segmentStart up to that character;
                    // for example, with "a--b" and "--", a match ends at index 2 and the value is
                    // 1, which gives "a".
                    arrayList.add(StringExtensions.substring(str, segmentStart, index - matched - segmentStart));
                    segmentStart = index + 1;
                    matched = 0;
                }
                else
                    ++matched;
            }
            else
            {
                // On a mismatch the scan resumes one character after the start of the partial
                // match, so an overlapping start is not skipped.
                index -= matched;
                matched = 0;
            }
        }

        // The text after the last delimiter is always added, so a trailing delimiter yields a
        // final empty segment.
        arrayList.add(java.lang.String.instancehelper_substring(str, segmentStart));
        return (string[]) arrayList.toArray(new string[0]);
    }
}
}
