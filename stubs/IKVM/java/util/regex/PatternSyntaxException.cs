// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.regex.PatternSyntaxException.
namespace java.util.regex
{
    [global::System.Serializable]
    public class PatternSyntaxException : java.lang.IllegalArgumentException
    {
        private readonly string desc;
        private readonly string pattern;
        private readonly int index;

        public PatternSyntaxException(string desc, string regex, int index) : base(desc + " near index " + index + global::System.Environment.NewLine + regex)
        {
            this.desc = desc;
            pattern = regex;
            this.index = index;
        }

        public string getDescription() => desc;

        public string getPattern() => pattern;

        public int getIndex() => index;
    }
}
