// Stand-in for Apache Commons Lang 3 (org.apache.commons.lang3.StringUtils): the called members, with the library's null rules.
namespace org.apache.commons.lang3
{
    public class StringUtils
    {
        public const string EMPTY = "";

        internal static string S(global::java.lang.CharSequence cs)
        {
            object o = cs.ToObject();
            return o == null ? null : o.ToString();
        }

        public static bool isEmpty(string cs) => cs == null || cs.Length == 0;
        public static bool isEmpty(global::java.lang.CharSequence cs) => isEmpty(S(cs));
        public static bool isNotEmpty(string cs) => !isEmpty(cs);
        public static bool isNotEmpty(global::java.lang.CharSequence cs) => !isEmpty(S(cs));
        public static bool isBlank(string cs) => cs == null || cs.Trim().Length == 0;
        public static bool isBlank(global::java.lang.CharSequence cs) => isBlank(S(cs));
        public static bool isNotBlank(string cs) => !isBlank(cs);
        public static bool isNotBlank(global::java.lang.CharSequence cs) => !isBlank(S(cs));

        public static bool equals(string a, string b) => a == null ? b == null : b != null && string.Equals(a, b, System.StringComparison.Ordinal);
        public static bool equals(global::java.lang.CharSequence a, global::java.lang.CharSequence b) => equals(S(a), S(b));
        public static bool equalsIgnoreCase(string a, string b) => a == null ? b == null : b != null && a.Length == b.Length && string.Equals(a, b, System.StringComparison.OrdinalIgnoreCase);
        public static bool equalsIgnoreCase(global::java.lang.CharSequence a, global::java.lang.CharSequence b) => equalsIgnoreCase(S(a), S(b));

        public static bool contains(string seq, string search) => seq != null && search != null && seq.IndexOf(search, System.StringComparison.Ordinal) >= 0;
        public static bool contains(global::java.lang.CharSequence seq, global::java.lang.CharSequence search) => contains(S(seq), S(search));
        public static bool containsIgnoreCase(string str, string search) => str != null && search != null && str.IndexOf(search, System.StringComparison.OrdinalIgnoreCase) >= 0;
        public static bool containsIgnoreCase(global::java.lang.CharSequence str, global::java.lang.CharSequence search) => containsIgnoreCase(S(str), S(search));

        public static bool startsWith(string str, string prefix) => str == null || prefix == null ? str == null && prefix == null : str.StartsWith(prefix, System.StringComparison.Ordinal);
        public static bool startsWith(global::java.lang.CharSequence str, global::java.lang.CharSequence prefix) => startsWith(S(str), S(prefix));
        public static bool endsWith(string str, string suffix) => str == null || suffix == null ? str == null && suffix == null : str.EndsWith(suffix, System.StringComparison.Ordinal);
        public static bool endsWith(global::java.lang.CharSequence str, global::java.lang.CharSequence suffix) => endsWith(S(str), S(suffix));
        public static bool endsWithIgnoreCase(string str, string suffix) => str == null || suffix == null ? str == null && suffix == null : str.EndsWith(suffix, System.StringComparison.OrdinalIgnoreCase);
        public static bool endsWithIgnoreCase(global::java.lang.CharSequence str, global::java.lang.CharSequence suffix) => endsWithIgnoreCase(S(str), S(suffix));

        public static int countMatches(string str, string sub)
        {
            if (isEmpty(str) || isEmpty(sub)) return 0;
            int count = 0, idx = 0;
            while ((idx = str.IndexOf(sub, idx, System.StringComparison.Ordinal)) != -1) { count++; idx += sub.Length; }
            return count;
        }
        public static int countMatches(global::java.lang.CharSequence str, global::java.lang.CharSequence sub) => countMatches(S(str), S(sub));

        public static int length(string cs) => cs == null ? 0 : cs.Length;
        public static int length(global::java.lang.CharSequence cs) => length(S(cs));

        public static string replace(string text, string searchString, string replacement)
        {
            if (isEmpty(text) || isEmpty(searchString) || replacement == null) return text;
            return text.Replace(searchString, replacement);
        }

        /// <summary>Splits on any of the separator characters (whitespace when null); adjacent separators are one, no empty tokens.</summary>
        public static string[] split(string str, string separatorChars)
        {
            if (str == null) return null;
            if (str.Length == 0) return new string[0];
            char[] seps = separatorChars == null ? null : separatorChars.ToCharArray();
            var parts = new System.Collections.Generic.List<string>();
            int start = 0;
            for (int i = 0; i <= str.Length; i++)
            {
                bool sep = i == str.Length || (seps == null ? char.IsWhiteSpace(str[i]) : System.Array.IndexOf(seps, str[i]) >= 0);
                if (!sep) continue;
                if (i > start) parts.Add(str.Substring(start, i - start));
                start = i + 1;
            }
            return parts.ToArray();
        }

        public static string join(global::java.lang.Iterable iterable, string separator)
        {
            if (iterable == null) return null;
            var sb = new System.Text.StringBuilder();
            var it = iterable.iterator();
            bool first = true;
            while (it.hasNext())
            {
                if (!first && separator != null) sb.Append(separator);
                first = false;
                object o = it.next();
                if (o != null) sb.Append(o.ToString());
            }
            return sb.ToString();
        }

        public static string join(object[] array, string separator)
        {
            if (array == null) return null;
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                if (i > 0 && separator != null) sb.Append(separator);
                if (array[i] != null) sb.Append(array[i].ToString());
            }
            return sb.ToString();
        }
    }
}
