// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.regex.Matcher, over .NET's Match.
using System.Text;
using System.Text.RegularExpressions;

namespace java.util.regex
{
    public sealed class Matcher : java.lang.Object
    {
        private readonly Pattern owner;
        private string input;
        private Match match;
        private int searchFrom;

        internal Matcher(Pattern pattern, string input)
        {
            owner = pattern;
            this.input = input;
        }

        public Pattern pattern() => owner;

        public bool matches()
        {
            Match m = new Regex("\\A(?:" + owner.regex + ")\\z", owner.regex.Options).Match(input);
            match = m.Success ? m : null;
            return m.Success;
        }

        public bool lookingAt()
        {
            Match m = new Regex("\\A(?:" + owner.regex + ")", owner.regex.Options).Match(input);
            match = m.Success ? m : null;
            return m.Success;
        }

        public bool find()
        {
            if (searchFrom > input.Length)
            {
                match = null;
                return false;
            }
            Match m = owner.regex.Match(input, searchFrom);
            if (!m.Success)
            {
                match = null;
                searchFrom = input.Length + 1;
                return false;
            }
            match = m;
            searchFrom = m.Length == 0 ? m.Index + 1 : m.Index + m.Length;
            return true;
        }

        public bool find(int start)
        {
            if (start < 0 || start > input.Length)
            {
                throw new java.lang.IndexOutOfBoundsException("Illegal start index");
            }
            reset();
            searchFrom = start;
            return find();
        }

        public Matcher reset()
        {
            match = null;
            searchFrom = 0;
            return this;
        }

        public Matcher reset(java.lang.CharSequence input)
        {
            this.input = input.toString();
            return reset();
        }

        private Match Current()
        {
            if (match == null)
            {
                throw new java.lang.IllegalStateException("No match found");
            }
            return match;
        }

        public string group() => Current().Value;

        public string group(int group)
        {
            Match m = Current();
            if (group < 0 || group > groupCount())
            {
                throw new java.lang.IndexOutOfBoundsException("No group " + group);
            }
            Group g = m.Groups[group];
            return g.Success ? g.Value : null;
        }

        public string group(string name)
        {
            Group g = Current().Groups[name];
            if (!g.Success && global::System.Array.IndexOf(owner.regex.GetGroupNames(), name) < 0)
            {
                throw new java.lang.IllegalArgumentException("No group with name <" + name + ">");
            }
            return g.Success ? g.Value : null;
        }

        public int groupCount() => owner.regex.GetGroupNumbers().Length - 1;

        public int start() => Current().Index;

        public int end() => Current().Index + Current().Length;

        public int start(int group)
        {
            Group g = Current().Groups[group];
            return g.Success ? g.Index : -1;
        }

        public int end(int group)
        {
            Group g = Current().Groups[group];
            return g.Success ? g.Index + g.Length : -1;
        }

        public bool hitEnd() => match == null || match.Index + match.Length == input.Length;

        public string replaceAll(string replacement)
        {
            reset();
            return owner.regex.Replace(input, ToNetReplacement(replacement));
        }

        public string replaceFirst(string replacement)
        {
            reset();
            return owner.regex.Replace(input, ToNetReplacement(replacement), 1);
        }

        public static string quoteReplacement(string s)
        {
            if (s.IndexOf('\\') < 0 && s.IndexOf('$') < 0)
            {
                return s;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\' || c == '$')
                {
                    sb.Append('\\');
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Java's replacement syntax ($n, ${name}, backslash escapes) in .NET's form.</summary>
        private static string ToNetReplacement(string r)
        {
            if (r == null)
            {
                throw new java.lang.NullPointerException("replacement");
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < r.Length; i++)
            {
                char c = r[i];
                if (c == '\\')
                {
                    if (++i >= r.Length)
                    {
                        throw new java.lang.IllegalArgumentException("character to be escaped is missing");
                    }
                    sb.Append(r[i] == '$' ? "$$" : r[i].ToString());
                }
                else if (c == '$')
                {
                    if (i + 1 >= r.Length)
                    {
                        throw new java.lang.IllegalArgumentException("Illegal group reference: group index is missing");
                    }
                    if (r[i + 1] == '{')
                    {
                        int close = r.IndexOf('}', i);
                        sb.Append(r, i, close - i + 1);
                        i = close;
                    }
                    else
                    {
                        int j = i + 1;
                        while (j < r.Length && char.IsDigit(r[j]))
                        {
                            j++;
                        }
                        if (j == i + 1)
                        {
                            throw new java.lang.IllegalArgumentException("Illegal group reference");
                        }
                        sb.Append("${").Append(r, i + 1, j - i - 1).Append('}');
                        i = j - 1;
                    }
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public override string toString() => "java.util.regex.Matcher[pattern=" + owner + " region=0," + input.Length + " lastmatch=" + (match?.Value ?? "") + "]";
    }
}
