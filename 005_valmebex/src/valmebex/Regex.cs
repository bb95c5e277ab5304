namespace valmebex
{
    using System;
    using java.util.regex;
    using java.lang;

    /// <summary>
    /// Regex
    /// </summary>
    public class Regex : java.lang.Object
    {
        private string _pattern;

        /// <summary>
        /// Construct Regex object.
        /// </summary>
        public Regex(string pattern)
        {
            // Only the text is stored, so an invalid pattern is not reported here.
            this._pattern = pattern;
        }

        /// <summary>
        /// Check if the input string conforms to a pattern.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="pattern">Regular expression pattern.</param>
        /// <returns>True if the string input exactly matches the provided pattern.</returns>
        public static bool isMatch(string input, string pattern)
       {
          // Java regex syntax. matches() must consume the whole input, so "ab" does not match "a".
          // The pattern is compiled on every call, and a bad pattern throws.
          Pattern p1 = Pattern.compile(pattern);
          Matcher m1 = p1.matcher(input);
          return m1.matches();
       }

        /// <summary>
        /// Check if the input string conforms to a pattern.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <returns>True if the string input exactly matches the provided pattern.</returns>
        public virtual bool isMatch(string input)
        {
            // The stored pattern is compiled again on each call, so syntax errors surface here.
            Pattern p1 = Pattern.compile(_pattern);
            Matcher m1 = p1.matcher(input);
            return m1.matches();
        }
    }
}
