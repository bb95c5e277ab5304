/*
 * Compares two dotted version strings part by part. versionCompare first pads whichever string has
 * fewer dots with ".0" parts and returns 0 if the padded strings are equal. Otherwise it turns
 * each part into an integer by mapping letters to two digits and prefixing "1", then reports which
 * side holds the first larger part.
 */
namespace com.valrerel.kiosk.commons.tools;

using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using org.apache.commons.lang3;


public class VersionTools : Object
{
    [LineNumberTable(new byte[] { 159, 163, 127, 15, 159, 16, 104, 107, 101, 105, 60, 170, 105, 60, 200, 105,
        130, 109, 109, 109, 110, 127, 5, 108, 105, 102, 159, 27, 127, 0, 98, 255,
        0, 56, 235, 74, 127, 5, 108, 105, 102, 159, 27, 127, 0, 98, 255, 0,
        56, 235, 74, 127, 1, 159, 1, 108, 140, 102, 102, 130, 226, 32, 235, 99 })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int versionCompare(string v1, string v2)
    {
        // Example: "1.2" against "1.2.0" gives 1 and 2 dots, so v1 is padded to "1.2.0" and the
        // call returns 0.
        int firstDots = StringUtils.countMatches(CharSequence.Cast(v1), CharSequence.Cast("."));
        int secondDots = StringUtils.countMatches(CharSequence.Cast(v2), CharSequence.Cast("."));
        if (firstDots != secondDots)
        {
            int missing = Math.abs(firstDots - secondDots);
            if (firstDots > secondDots)
            {
                for (int i = 1; i <= missing; i++)
                {
                    v2 = new StringBuilder().append(v2).append(".0").toString();
                }
            }
            else
            {
                for (int i = 1; i <= missing; i++)
                {
                    v1 = new StringBuilder().append(v1).append(".0").toString();
                }
            }
        }
        if (String.instancehelper_equals(v1, v2))
        {
            return 0;
        }
        // StringUtils.split treats runs of dots as one separator and drops empty parts, so "1..2"
        // splits into two parts.
        string[] firstParts = StringUtils.split(v1, ".");
        string[] secondParts = StringUtils.split(v2, ".");
        // Only as many parts as v1 has are compared, with the same index walking both arrays.
        for (int index = 0; index < firstParts.Length; index++)
        {
            string firstDigits = "";
            string secondDigits = "";
            foreach (char c in String.instancehelper_toCharArray(firstParts[index]))
            {
                if (Character.isLetter(c))
                {
                    // Lowercase letters map to two digits, a=01 up to z=26, so "2b" becomes "202".
                    // Uppercase letters map the same way. Non-ASCII letters give larger values.
                    int letterValue = Character.toLowerCase(c) - 'a' + 1;
                    if (letterValue < 10)
                    {
                        firstDigits = new StringBuilder().append(firstDigits).append("0").append(letterValue).toString();
                    }
                    else
                    {
                        firstDigits = new StringBuilder().append(firstDigits).append(letterValue).toString();
                    }
                }
                else
                {
                    // Non-letter characters are copied as they are, so a part containing a
                    // character such as '-' later makes Integer.parseInt throw
                    // NumberFormatException.
                    firstDigits = new StringBuilder().append(firstDigits).append(c).toString();
                }
            }
            foreach (char c in String.instancehelper_toCharArray(secondParts[index]))
            {
                if (Character.isLetter(c))
                {
                    int letterValue = Character.toLowerCase(c) - 'a' + 1;
                    if (letterValue < 10)
                    {
                        secondDigits = new StringBuilder().append(secondDigits).append("0").append(letterValue).toString();
                    }
                    else
                    {
                        secondDigits = new StringBuilder().append(secondDigits).append(letterValue).toString();
                    }
                }
                else
                {
                    secondDigits = new StringBuilder().append(secondDigits).append(c).toString();
                }
            }
            // The leading "1" keeps leading zeros significant: "01" becomes 101 while "1" becomes
            // 11, so the two compare unequal.
            firstParts[index] = new StringBuilder().append("1").append(firstDigits).toString();
            secondParts[index] = new StringBuilder().append("1").append(secondDigits).toString();
            // A part whose prefixed digits exceed int range, such as "2147483648", makes parseInt
            // throw NumberFormatException.
            int firstValue = Integer.parseInt(firstParts[index]);
            int secondValue = Integer.parseInt(secondParts[index]);
            // Returns 1 when v1's part is larger and 2 when v2's is; for "1.2" against "1.10" the
            // second parts give 12 and 110, so the result is 2.
            if (firstValue != secondValue)
            {
                if (firstValue > secondValue)
                {
                    return 1;
                }
                return 2;
            }
        }
        // Reached when the strings differ but every compared part parses equal, as with "1..2"
        // against "1.2", which pads to "1.2.0" and splits into [1,2] and [1,2,0].
        return -1;
    }

    [LineNumberTable(5)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public VersionTools()
    {
    }
}
