/*
 * Static helpers that give .NET-style string operations (composite formatting, named comparison
 * modes, start-and-length substrings, multi-character split and trim) on top of Java string calls.
 * Formatting with arguments goes through reformatNetFormat, which rewrites numbered placeholders
 * into Java positional specifiers before String.format runs, and the array overload of format
 * hands one to five arguments to the fixed-arity overloads. Comparison helpers take a
 * case-insensitive path for the three IgnoreCase members by lowercasing both strings. The concat
 * overloads turn null strings into empty text. The class keeps no state besides the public empty
 * field.
 */
using java.lang;
using java.util;

namespace valmebex
{
    public class StringExtensions
    {
        public static string empty = "";

        public static string format(string format, object[] args)
        {
            // Zero arguments return the format untouched, so no placeholder rewriting or %
            // processing happens; one to five reuse the fixed overloads, and six or more rewrite
            // exactly args.Length placeholders, e.g. 7 arguments rewrite {0} through {6}.
            switch (args.Length)
            {
                case 0: return format;
                case 1: return StringExtensions.format(format, args[0]);
                case 2: return StringExtensions.format(format, args[0], args[1]);
                case 3: return StringExtensions.format(format, args[0], args[1], args[2]);
                case 4: return StringExtensions.format(format, args[0], args[1], args[2], args[3]);
                case 5: return StringExtensions.format(format, args[0], args[1], args[2], args[3], args[4]);
                default: return String.format(reformatNetFormat(format, args.Length), args);
            }
        }

        /// <summary>
        /// Routes through the array overload with no arguments, so the text comes back exactly as
        /// given.
        /// </summary>
        public static string format(string format)
        {
            return StringExtensions.format(format, new object[0]);
        }

        /// <summary>
        /// Only {0} and {1} are rewritten; a {2} left in the text is plain text to String.format
        /// and is printed as-is.
        /// </summary>
        public static string format(string format, object arg0, object arg1)
        {
            return String.format(reformatNetFormat(format, 2), new object[] { arg0, arg1 });
        }

        public static int getLength(string str)
        {
            return String.instancehelper_length(str);
        }

        /// <summary>
        /// Null arguments count as empty, so concat(null, "b") gives "b" rather than the "nullb"
        /// that appending a null would give.
        /// </summary>
        public static string concat(string s1, string s2)
        {
            if (s1 == null) s1 = "";
            if (s2 == null) s2 = "";
            return new StringBuilder().append(s1).append(s2).toString();
        }

        public static string format(string format, object arg0)
        {
            return String.format(reformatNetFormat(format, 1), new object[] { arg0 });
        }

        public static bool isNullOrEmpty(string s)
        {
            // Only null and the zero-length string qualify; white space such as " " returns false.
            return s == null || String.instancehelper_equals(s, "");
        }

        public static int indexOf(string str, string s, StringComparison stringComparison)
        {
            // The three IgnoreCase members lowercase both strings with the default-locale
            // toLowerCase and search the copies; every other member is a case-sensitive search.
            if (stringComparison == StringComparison.CurrentCultureIgnoreCase ||
                stringComparison == StringComparison.InvariantCultureIgnoreCase ||
                stringComparison == StringComparison.OrdinalIgnoreCase)
            {
                return String.instancehelper_indexOf(String.instancehelper_toLowerCase(str),
                    String.instancehelper_toLowerCase(s));
            }
            else
            {
                return String.instancehelper_indexOf(str, s);
            }
        }

        /// <summary>
        /// Null elements are skipped rather than written as text, and the rest contribute their
        /// toString, so { "a", null, 5 } yields "a5".
        /// </summary>
        public static string concat(object[] strs)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object o in strs)
            {
                if (o != null) sb.append(Object.instancehelper_toString(o));
            }
            return sb.toString();
        }

        public static string substring(string str, int startIndex, int length)
        {
            // .NET takes a start and a length while Java takes a start and an end, so the end is
            // startIndex + length: substring("abcdef", 2, 3) gives "cde".
            return String.instancehelper_substring(str, startIndex, startIndex + length);
        }

        public static string[] split(string s, char[] chars)
        {
            // al holds the pieces so far; each separator character splits every current piece in
            // place, e.g. "a;b,c" with { ';', ',' } becomes [a, "b,c"] after ';' and [a, b, c]
            // after ','.
            ArrayList al = new ArrayList();
            if (chars.Length > 0)
            {
                al.add(s);
                foreach (char chr in chars)
                {
                    Character c = Character.valueOf(chr);
                    for (int i = 0; i < al.size(); i++)
                    {
                        // Pattern.quote makes the character literal, so '.' or '|' split on
                        // themselves instead of acting as regex syntax. Java's split drops
                        // trailing empty strings, so "a,b," yields [a, b].
                        string[] toAdd = String.instancehelper_split((string)al.get(i), java.util.regex.Pattern.quote(c.toString()));
                        al.remove(i);
                        for (int j = 0; j < toAdd.Length; j++)
                        {
                            al.add(i + j, toAdd[j]);
                        }
                        // Skips past the pieces just inserted so the same character does not split
                        // them again; if a piece split into nothing, this steps back one so the
                        // next piece, now at index i, is still visited.
                        i += toAdd.Length - 1;
                    }
                }
            }
            else
            {
                // With no separators the whole string comes back as a single piece.
                al.add(s);
            }
            return (string[])al.toArray(new string[0]);
        }

        public static string join(string separator, string[] array)
        {
            // The separator goes only between elements: join(", ", {a, b, c}) gives "a, b, c", and
            // an empty array gives an empty string.
            StringBuilder buff = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                if (i > 0)
                {
                    buff.append(separator);
                }
                buff.append(array[i]);
            }
            return buff.toString();
        }

        public static string concat(string s1, string s2, string s3)
        {
            if (s1 == null) s1 = "";
            if (s2 == null) s2 = "";
            if (s3 == null) s3 = "";
            return new StringBuilder().append(s1).append(s2).append(s3).toString();
        }

        public static bool startsWith(string str, string s, StringComparison stringComparison)
        {
            if (stringComparison == StringComparison.CurrentCultureIgnoreCase ||
                stringComparison == StringComparison.InvariantCultureIgnoreCase ||
                stringComparison == StringComparison.OrdinalIgnoreCase)
            {
                return String.instancehelper_startsWith(String.instancehelper_toLowerCase(str),
                    String.instancehelper_toLowerCase(s));
            }
            else
            {
                return String.instancehelper_startsWith(str, s);
            }
        }

        public static int indexOf(string str, string s, global::valmebex.mitavik.StringComparison stringComparison)
        {
            if (stringComparison == global::valmebex.mitavik.StringComparison.CurrentCultureIgnoreCase ||
                stringComparison == global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase ||
                stringComparison == global::valmebex.mitavik.StringComparison.OrdinalIgnoreCase)
            {
                return String.instancehelper_indexOf(String.instancehelper_toLowerCase(str),
                    String.instancehelper_toLowerCase(s));
            }
            return String.instancehelper_indexOf(str, s);
        }

        public static bool isEqual(string str1, string str2, global::valmebex.mitavik.StringComparison stringComparison)
        {
            // Null equals only null; null against any string is false, and the comparison mode is
            // not consulted.
            if (str1 == null || str2 == null)
            {
                return str1 == null && str2 == null;
            }
            if (stringComparison == global::valmebex.mitavik.StringComparison.CurrentCultureIgnoreCase ||
                stringComparison == global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase ||
                stringComparison == global::valmebex.mitavik.StringComparison.OrdinalIgnoreCase)
            {
                // equalsIgnoreCase compares character by character instead of lowercasing whole
                // strings as the search helpers do.
                return String.instancehelper_equalsIgnoreCase(str1, str2);
            }
            return String.instancehelper_equals(str1, str2);
        }

        public static bool endsWith(string str, string s, StringComparison stringComparison)
        {
            if (stringComparison == StringComparison.CurrentCultureIgnoreCase ||
                stringComparison == StringComparison.InvariantCultureIgnoreCase ||
                stringComparison == StringComparison.OrdinalIgnoreCase)
            {
                return String.instancehelper_endsWith(String.instancehelper_toLowerCase(str),
                    String.instancehelper_toLowerCase(s));
            }
            else
            {
                return String.instancehelper_endsWith(str, s);
            }
        }

        public static string format(string format, object arg0, object arg1, object arg2)
        {
            return String.format(reformatNetFormat(format, 3), new object[] { arg0, arg1, arg2 });
        }

        public static string format(string format, object arg0, object arg1, object arg2, object arg3)
        {
            return String.format(reformatNetFormat(format, 4), new object[] { arg0, arg1, arg2, arg3 });
        }

        public static string format(string format, object arg0, object arg1, object arg2, object arg3, object arg4)
        {
            return String.format(reformatNetFormat(format, 5), new object[] { arg0, arg1, arg2, arg3, arg4 });
        }

        public static string format(string format, object arg0, object arg1, object arg2, object arg3, object arg4, object arg5)
        {
            return String.format(reformatNetFormat(format, 6), new object[] { arg0, arg1, arg2, arg3, arg4, arg5 });
        }

        public static string reformatNetFormat(string format, int count)
        {
            string result = format;
            for (int i = 0; i < count; i++)
            {
                // Each pass rewrites the .NET placeholder {i} into Java's 1-based positional
                // %(i+1)$s, e.g. "{0} of {1}" with count 2 becomes "%1$s of %2$s". Only bare
                // numbered tokens match, so {0:N2} or {0,5} stay unchanged. Locale.US keeps the
                // digits ASCII whatever the default locale is.
                result = String.instancehelper_replace(result,
                    String.format(Locale.US, "{%d}", new object[] { Integer.valueOf(i) }),
                    String.format(Locale.US, "%%%d$s", new object[] { Integer.valueOf(i + 1) }));
            }
            return result;
        }

        public static string concat(string s1)
        {
            if (s1 == null) s1 = "";
            return s1;
        }

        public static string concat(string s1, string s2, string s3, string s4)
        {
            if (s1 == null) s1 = "";
            if (s2 == null) s2 = "";
            if (s3 == null) s3 = "";
            if (s4 == null) s4 = "";
            return new StringBuilder().append(s1).append(s2).append(s3).append(s4).toString();
        }

        public static int indexOf(string str, string s)
        {
            return String.instancehelper_indexOf(str, s);
        }

        public static int indexOf(string str, char c)
        {
            // Widening to int picks Java's indexOf(int ch) overload, which searches for the
            // character rather than a string.
            int val = c;
            return String.instancehelper_indexOf(str, val);
        }

        public static int lastIndexOf(string str, string s)
        {
            return String.instancehelper_lastIndexOf(str, s);
        }

        public static int lastIndexOf(string str, char c)
        {
            int val = c;
            return String.instancehelper_lastIndexOf(str, val);
        }

        public static int lastIndexOf(string str, string s, StringComparison stringComparison)
        {
            if (stringComparison == StringComparison.CurrentCultureIgnoreCase ||
                stringComparison == StringComparison.InvariantCultureIgnoreCase ||
                stringComparison == StringComparison.OrdinalIgnoreCase)
            {
                return String.instancehelper_lastIndexOf(String.instancehelper_toLowerCase(str),
                    String.instancehelper_toLowerCase(s));
            }
            else
            {
                return String.instancehelper_lastIndexOf(str, s);
            }
        }

        public static bool startsWith(string str, string s)
        {
            // CurrentCulture is not an IgnoreCase member, so this is a case-sensitive prefix test.
            return startsWith(str, s, StringComparison.CurrentCulture);
        }

        public static bool endsWith(string str, string s)
        {
            return endsWith(str, s, StringComparison.CurrentCulture);
        }

        public static string toLower(string s)
        {
            return String.instancehelper_toLowerCase(s);
        }

        public static string toUpper(string s)
        {
            return String.instancehelper_toUpperCase(s);
        }

        public static char[] getChars(string str)
        {
            // Copies each char in order into a new array the same length as str.
            char[] ret = new char[String.instancehelper_length(str)];
            for (int i = 0; i < String.instancehelper_length(str); i++)
            {
                ret[i] = String.instancehelper_charAt(str, i);
            }
            return ret;
        }

        /// <summary>
        /// Removes any trailing run of the given characters. Characters that are not letters or
        /// digits are escaped, so ']', '-' or '\' are literal inside the regex class. An empty set
        /// trims trailing white space, as .NET's TrimEnd does.
        /// </summary>
        public static string trimEnd(string str, char[] chars)
        {
            StringBuilder sb = new StringBuilder();
            if (chars.Length == 0)
            {
                sb.append("\\s");
            }
            foreach (char c in chars)
            {
                if (!Character.isLetterOrDigit(c))
                {
                    sb.append('\\');
                }
                sb.append(c);
            }
            // The set becomes a character class anchored at the end, e.g. { '.', '!' } gives
            // "[\.\!]+$", which turns "hi!.!" into "hi"; an empty set gives "[\s]+$".
            return String.instancehelper_replaceAll(str, "[" + sb.toString() + "]+$", "");
        }
    }
}
