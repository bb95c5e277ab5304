// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.String. As in IKVM, Java strings are
// System.String; this class holds the static helpers (instancehelper_*, valueOf, format, newhelper) with Java's rules.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace java.lang
{
    public static class String
    {
        private static string NotNull(string s)
        {
            if (s == null)
            {
                throw new NullPointerException();
            }
            return s;
        }

        public static bool instancehelper_equals(string s, object other)
        {
            return NotNull(s).Equals(other as string, global::System.StringComparison.Ordinal);
        }

        public static bool instancehelper_equalsIgnoreCase(string s, string other)
        {
            return other != null && NotNull(s).Length == other.Length && string.Equals(s, other, global::System.StringComparison.OrdinalIgnoreCase);
        }

        public static bool instancehelper_contentEquals(string s, CharSequence cs)
        {
            return NotNull(s) == cs.toString();
        }

        public static int instancehelper_compareTo(string s, string other)
        {
            return string.CompareOrdinal(NotNull(s), NotNull(other));
        }

        public static int instancehelper_compareTo(string s, object other)
        {
            return instancehelper_compareTo(s, (string)other);
        }

        public static int instancehelper_compareToIgnoreCase(string s, string other)
        {
            return string.CompareOrdinal(NotNull(s).ToUpperInvariant().ToLowerInvariant(), NotNull(other).ToUpperInvariant().ToLowerInvariant());
        }

        public static int instancehelper_length(string s)
        {
            return NotNull(s).Length;
        }

        public static bool instancehelper_isEmpty(string s)
        {
            return NotNull(s).Length == 0;
        }

        public static char instancehelper_charAt(string s, int index)
        {
            if (index < 0 || index >= NotNull(s).Length)
            {
                throw new StringIndexOutOfBoundsException("index " + index + ", length " + s.Length);
            }
            return s[index];
        }

        public static int instancehelper_codePointAt(string s, int index)
        {
            instancehelper_charAt(s, index);
            return char.IsSurrogatePair(s, index) ? char.ConvertToUtf32(s, index) : s[index];
        }

        public static string instancehelper_substring(string s, int beginIndex)
        {
            return instancehelper_substring(s, beginIndex, NotNull(s).Length);
        }

        public static string instancehelper_substring(string s, int beginIndex, int endIndex)
        {
            NotNull(s);
            if (beginIndex < 0 || endIndex > s.Length || beginIndex > endIndex)
            {
                throw new StringIndexOutOfBoundsException("begin " + beginIndex + ", end " + endIndex + ", length " + s.Length);
            }
            return s.Substring(beginIndex, endIndex - beginIndex);
        }

        public static CharSequence instancehelper_subSequence(string s, int beginIndex, int endIndex)
        {
            return CharSequence.Cast(instancehelper_substring(s, beginIndex, endIndex));
        }

        /// <summary>Java's trim: removes every char up to ' ' from both ends.</summary>
        public static string instancehelper_trim(string s)
        {
            NotNull(s);
            int start = 0;
            int end = s.Length;
            while (start < end && s[start] <= ' ')
            {
                start++;
            }
            while (end > start && s[end - 1] <= ' ')
            {
                end--;
            }
            return start == 0 && end == s.Length ? s : s.Substring(start, end - start);
        }

        public static bool instancehelper_startsWith(string s, string prefix)
        {
            return NotNull(s).StartsWith(NotNull(prefix), global::System.StringComparison.Ordinal);
        }

        public static bool instancehelper_startsWith(string s, string prefix, int toffset)
        {
            NotNull(s);
            NotNull(prefix);
            return toffset >= 0 && toffset <= s.Length - prefix.Length && string.CompareOrdinal(s, toffset, prefix, 0, prefix.Length) == 0;
        }

        public static bool instancehelper_endsWith(string s, string suffix)
        {
            return NotNull(s).EndsWith(NotNull(suffix), global::System.StringComparison.Ordinal);
        }

        public static int instancehelper_indexOf(string s, int ch)
        {
            return instancehelper_indexOf(s, ch, 0);
        }

        public static int instancehelper_indexOf(string s, int ch, int fromIndex)
        {
            NotNull(s);
            fromIndex = global::System.Math.Max(fromIndex, 0);
            if (fromIndex >= s.Length)
            {
                return -1;
            }
            return ch < char.MaxValue ? s.IndexOf((char)ch, fromIndex) : s.IndexOf(char.ConvertFromUtf32(ch), fromIndex, global::System.StringComparison.Ordinal);
        }

        public static int instancehelper_indexOf(string s, string str)
        {
            return NotNull(s).IndexOf(NotNull(str), global::System.StringComparison.Ordinal);
        }

        public static int instancehelper_indexOf(string s, string str, int fromIndex)
        {
            NotNull(s);
            NotNull(str);
            fromIndex = global::System.Math.Max(fromIndex, 0);
            if (fromIndex > s.Length)
            {
                return str.Length == 0 ? s.Length : -1;
            }
            return s.IndexOf(str, fromIndex, global::System.StringComparison.Ordinal);
        }

        public static int instancehelper_lastIndexOf(string s, int ch)
        {
            return NotNull(s).LastIndexOf((char)ch);
        }

        public static int instancehelper_lastIndexOf(string s, int ch, int fromIndex)
        {
            NotNull(s);
            if (fromIndex < 0)
            {
                return -1;
            }
            fromIndex = global::System.Math.Min(fromIndex, s.Length - 1);
            return fromIndex < 0 ? -1 : s.LastIndexOf((char)ch, fromIndex);
        }

        public static int instancehelper_lastIndexOf(string s, string str)
        {
            NotNull(s);
            NotNull(str);
            return str.Length == 0 ? s.Length : s.LastIndexOf(str, global::System.StringComparison.Ordinal);
        }

        public static int instancehelper_lastIndexOf(string s, string str, int fromIndex)
        {
            NotNull(s);
            NotNull(str);
            int start = global::System.Math.Min(fromIndex, s.Length - str.Length);
            for (int i = start; i >= 0; i--)
            {
                if (string.CompareOrdinal(s, i, str, 0, str.Length) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        public static bool instancehelper_contains(string s, CharSequence cs)
        {
            return NotNull(s).IndexOf(NotNull(cs.toString()), global::System.StringComparison.Ordinal) >= 0;
        }

        public static string instancehelper_replace(string s, char oldChar, char newChar)
        {
            return NotNull(s).Replace(oldChar, newChar);
        }

        /// <summary>Java's replace: every literal occurrence; an empty target inserts the replacement between chars.</summary>
        public static string instancehelper_replace(string s, CharSequence target, CharSequence replacement)
        {
            NotNull(s);
            string t = NotNull(target.toString());
            string r = NotNull(replacement.toString());
            if (t.Length == 0)
            {
                StringBuilder sb = new StringBuilder(r);
                foreach (char c in s)
                {
                    sb.append(c).append(r);
                }
                return sb.toString();
            }
            return s.Replace(t, r);
        }

        public static string instancehelper_replaceAll(string s, string regex, string replacement)
        {
            return java.util.regex.Pattern.compile(regex).matcher(CharSequence.Cast(NotNull(s))).replaceAll(replacement);
        }

        public static string instancehelper_replaceFirst(string s, string regex, string replacement)
        {
            return java.util.regex.Pattern.compile(regex).matcher(CharSequence.Cast(NotNull(s))).replaceFirst(replacement);
        }

        public static bool instancehelper_matches(string s, string regex)
        {
            return java.util.regex.Pattern.matches(regex, CharSequence.Cast(NotNull(s)));
        }

        public static string[] instancehelper_split(string s, string regex)
        {
            return instancehelper_split(s, regex, 0);
        }

        public static string[] instancehelper_split(string s, string regex, int limit)
        {
            return java.util.regex.Pattern.compile(regex).split(CharSequence.Cast(NotNull(s)), limit);
        }

        public static string instancehelper_toLowerCase(string s)
        {
            return NotNull(s).ToLowerInvariant();
        }

        public static string instancehelper_toLowerCase(string s, java.util.Locale locale)
        {
            return NotNull(s).ToLower(locale.toCultureInfo());
        }

        public static string instancehelper_toUpperCase(string s)
        {
            return NotNull(s).ToUpperInvariant();
        }

        public static string instancehelper_toUpperCase(string s, java.util.Locale locale)
        {
            return NotNull(s).ToUpper(locale.toCultureInfo());
        }

        public static char[] instancehelper_toCharArray(string s)
        {
            return NotNull(s).ToCharArray();
        }

        public static string instancehelper_toString(string s)
        {
            return NotNull(s);
        }

        public static string instancehelper_concat(string s, string str)
        {
            return NotNull(s) + NotNull(str);
        }

        public static string instancehelper_intern(string s)
        {
            return string.Intern(NotNull(s));
        }

        /// <summary>Java's String.hashCode: s[0]*31^(n-1) + ... + s[n-1].</summary>
        public static int instancehelper_hashCode(string s)
        {
            NotNull(s);
            int h = 0;
            foreach (char c in s)
            {
                h = unchecked(31 * h + c);
            }
            return h;
        }

        public static bool instancehelper_regionMatches(string s, int toffset, string other, int ooffset, int len)
        {
            return instancehelper_regionMatches(s, false, toffset, other, ooffset, len);
        }

        public static bool instancehelper_regionMatches(string s, bool ignoreCase, int toffset, string other, int ooffset, int len)
        {
            NotNull(s);
            NotNull(other);
            if (ooffset < 0 || toffset < 0 || toffset > (long)s.Length - len || ooffset > (long)other.Length - len)
            {
                return false;
            }
            if (len <= 0)
            {
                return true;
            }
            return string.Compare(s, toffset, other, ooffset, len, ignoreCase ? global::System.StringComparison.OrdinalIgnoreCase : global::System.StringComparison.Ordinal) == 0;
        }

        public static byte[] instancehelper_getBytes(string s)
        {
            return Encoding.UTF8.GetBytes(NotNull(s));
        }

        public static byte[] instancehelper_getBytes(string s, string charsetName)
        {
            return GetEncoding(charsetName).GetBytes(NotNull(s));
        }

        public static byte[] instancehelper_getBytes(string s, java.nio.charset.Charset charset)
        {
            return charset.encoding().GetBytes(NotNull(s));
        }

        internal static Encoding GetEncoding(string charsetName)
        {
            if (charsetName == null)
            {
                throw new NullPointerException("charsetName");
            }
            try
            {
                Encoding e = Encoding.GetEncoding(charsetName);
                return e is UTF8Encoding ? new UTF8Encoding(false) : e;
            }
            catch (global::System.ArgumentException)
            {
                throw new java.io.UnsupportedEncodingException(charsetName);
            }
        }

        // new String(...) as IKVM compiles it.
        public static string newhelper(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }

        public static string newhelper(byte[] bytes, int offset, int length)
        {
            return Encoding.UTF8.GetString(bytes, offset, length);
        }

        public static string newhelper(byte[] bytes, string charsetName)
        {
            return GetEncoding(charsetName).GetString(bytes);
        }

        public static string newhelper(byte[] bytes, int offset, int length, string charsetName)
        {
            return GetEncoding(charsetName).GetString(bytes, offset, length);
        }

        public static string newhelper(byte[] bytes, java.nio.charset.Charset charset)
        {
            return charset.encoding().GetString(bytes);
        }

        public static string newhelper(char[] value)
        {
            return new string(value);
        }

        public static string newhelper(char[] value, int offset, int count)
        {
            return new string(value, offset, count);
        }

        public static string newhelper(string original)
        {
            return new string(NotNull(original).ToCharArray());
        }

        public static string newhelper(StringBuilder sb)
        {
            return sb.toString();
        }

        public static string newhelper(StringBuffer sb)
        {
            return sb.toString();
        }

        /// <summary>Java's String.valueOf(Object): "null" for null, toString() otherwise, Java's text for primitives.</summary>
        public static string valueOf(object obj)
        {
            switch (obj)
            {
                case null:
                    return "null";
                case string s:
                    return s;
                case bool b:
                    return b ? "true" : "false";
                case double d:
                    return Double.toString(d);
                case float f:
                    return Float.toString(f);
                case char c:
                    return c.ToString();
                case global::System.IFormattable f:
                    return f.ToString(null, CultureInfo.InvariantCulture);
                case global::System.Exception e:
                    return Throwable.instancehelper_toString(e);
                case CharSequence cs:
                    return valueOf(cs.ToObject());
                default:
                    return obj.ToString();
            }
        }

        public static string valueOf(bool b)
        {
            return b ? "true" : "false";
        }

        public static string valueOf(char c)
        {
            return c.ToString();
        }

        public static string valueOf(int i)
        {
            return i.ToString(CultureInfo.InvariantCulture);
        }

        public static string valueOf(long l)
        {
            return l.ToString(CultureInfo.InvariantCulture);
        }

        public static string valueOf(float f)
        {
            return Float.toString(f);
        }

        public static string valueOf(double d)
        {
            return Double.toString(d);
        }

        public static string valueOf(char[] data)
        {
            return new string(data);
        }

        public static string valueOf(char[] data, int offset, int count)
        {
            return new string(data, offset, count);
        }

        public static string copyValueOf(char[] data)
        {
            return new string(data);
        }

        public static string join(CharSequence delimiter, params CharSequence[] elements)
        {
            string[] parts = new string[elements.Length];
            for (int i = 0; i < elements.Length; i++)
            {
                parts[i] = valueOf(elements[i].ToObject());
            }
            return string.Join(delimiter.toString(), parts);
        }

        public static string join(CharSequence delimiter, Iterable elements)
        {
            StringBuilder sb = new StringBuilder();
            java.util.Iterator it = elements.iterator();
            bool first = true;
            while (it.hasNext())
            {
                if (!first)
                {
                    sb.append(delimiter.toString());
                }
                sb.append(valueOf(it.next()));
                first = false;
            }
            return sb.toString();
        }

        public static string format(string format, params object[] args)
        {
            return java.util.Formatter.Format(null, format, args);
        }

        public static string format(java.util.Locale l, string format, params object[] args)
        {
            return java.util.Formatter.Format(l, format, args);
        }
    }
}
