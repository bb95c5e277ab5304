namespace valmebex
{
public class Splitter : System.Object
{
    public Splitter()
    {
    }

    /// <summary>
    /// Exact, case-sensitive split. An empty delimiter returns the whole string. Trailing or
    /// adjacent delimiters give empty parts: "a,,b," with "," gives "a", "", "b", "".
    /// </summary>
    public static string[] split(string str, string delimiter)
    {
        if (str == null)
            throw new java.lang.Exception("str cannot be null.");
        if (delimiter == null)
            throw new java.lang.Exception("delimiter cannot be null.");
        if (StringExtensions.getLength(delimiter) == 0)
            return new string[1] {str};
        int num1 = 0;
        int num2 = 0;
        java.util.ArrayList arrayList = new java.util.ArrayList();
        for (int index = 0; index < StringExtensions.getLength(str); ++index)
        {
            int num3 = java.lang.String.instancehelper_charAt(str, index);
            int num4 = java.lang.String.instancehelper_charAt(delimiter, num2);
            if (num3 == num4)
            {
                if (num2 == StringExtensions.getLength(delimiter) - 1)
                {
                    // Third argument is a length: from the segment start up to the delimiter's
                    // first character.
                    arrayList.add(StringExtensions.substring(str, num1, index - num2 - num1));
                    num1 = index + 1;
                    num2 = 0;
                }
                else
                    ++num2;
            }
            else
            {
                // On a partial-match failure, steps back so scanning resumes one past where that
                // attempt began. Example: "aab" with "ab" gives "a", "".
                index -= num2;
                num2 = 0;
            }
        }

        arrayList.add(java.lang.String.instancehelper_substring(str, num1));
        return (string[]) arrayList.toArray(new string[0]);
    }
}
}
