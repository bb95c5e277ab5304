// Stand-in for Apache Commons Lang 3 (org.apache.commons.lang3.RandomStringUtils): random(count, start, end, letters, numbers, chars, random).
namespace org.apache.commons.lang3
{
    public class RandomStringUtils
    {
        /// <summary>count characters picked from chars[start..end) (or the code range start..end when chars is null), filtered by letters/numbers.</summary>
        public static string random(int count, int start, int end, bool letters, bool numbers, char[] chars, global::java.util.Random random)
        {
            if (count == 0) return "";
            if (count < 0) throw new global::java.lang.IllegalArgumentException("Requested random string length " + count + " is less than 0.");
            if (chars != null && chars.Length == 0) throw new global::java.lang.IllegalArgumentException("The chars array must not be empty");
            if (start == 0 && end == 0)
            {
                if (chars != null) end = chars.Length;
                else if (!letters && !numbers) end = char.MaxValue;
                else { end = 'z' + 1; start = ' '; }
            }
            if (end <= start) throw new global::java.lang.IllegalArgumentException("Parameter end (" + end + ") must be greater than start (" + start + ")");
            var buffer = new char[count];
            int gap = end - start;
            while (count-- != 0)
            {
                char ch = chars == null ? (char)(random.nextInt(gap) + start) : chars[random.nextInt(gap) + start];
                if ((letters && char.IsLetter(ch)) || (numbers && char.IsDigit(ch)) || (!letters && !numbers))
                    buffer[count] = ch;
                else
                    count++;
            }
            return new string(buffer);
        }
    }
}
