// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Character (the boxed char).
namespace java.lang
{
    [global::System.Serializable]
    public sealed class Character : Object, Comparable
    {
        public const char MIN_VALUE = '\u0000';
        public const char MAX_VALUE = '\uffff';
        public const int MIN_RADIX = 2;
        public const int MAX_RADIX = 36;

        private readonly char value;

        public Character(char value)
        {
            this.value = value;
        }

        public static Character valueOf(char c) => new Character(c);

        public char charValue() => value;

        public static bool isLetter(char c) => char.IsLetter(c);

        public static bool isDigit(char c) => char.IsDigit(c);

        public static bool isLetterOrDigit(char c) => char.IsLetterOrDigit(c);

        public static bool isWhitespace(char c) => c != '\u00a0' && c != '\u2007' && c != '\u202f' && (char.IsWhiteSpace(c) || (c >= '\u001c' && c <= '\u001f'));

        public static bool isUpperCase(char c) => char.IsUpper(c);

        public static bool isLowerCase(char c) => char.IsLower(c);

        public static char toUpperCase(char c) => char.ToUpperInvariant(c);

        public static char toLowerCase(char c) => char.ToLowerInvariant(c);

        /// <summary>The value of c as a digit of radix, or -1.</summary>
        public static int digit(char c, int radix)
        {
            if (radix < MIN_RADIX || radix > MAX_RADIX)
            {
                return -1;
            }
            int d;
            if (c >= '0' && c <= '9')
            {
                d = c - '0';
            }
            else if (c >= 'a' && c <= 'z')
            {
                d = c - 'a' + 10;
            }
            else if (c >= 'A' && c <= 'Z')
            {
                d = c - 'A' + 10;
            }
            else if (char.IsDigit(c))
            {
                d = (int)char.GetNumericValue(c);
            }
            else
            {
                return -1;
            }
            return d < radix ? d : -1;
        }

        public static int digit(int codePoint, int radix) => codePoint > char.MaxValue ? -1 : digit((char)codePoint, radix);

        public static char forDigit(int digit, int radix)
        {
            if (digit >= radix || digit < 0 || radix < MIN_RADIX || radix > MAX_RADIX)
            {
                return '\0';
            }
            return digit < 10 ? (char)('0' + digit) : (char)('a' - 10 + digit);
        }

        public int compareTo(Character other) => value - other.value;

        public int compareTo(object other) => compareTo((Character)other);

        public static int compare(char x, char y) => x - y;

        public override bool equals(object obj) => obj is Character c && c.value == value;

        public override int hashCode() => value;

        public override string toString() => value.ToString();

        public static string toString(char c) => c.ToString();
    }
}
