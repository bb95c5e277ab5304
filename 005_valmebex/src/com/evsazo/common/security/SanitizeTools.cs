/*
 * Removes disallowed characters from a name string, passing null or empty input through unchanged.
 */
using IKVM.Attributes;
using java.lang;
using java.util.regex;
using org.apache.commons.lang3;

namespace com.evsazo.common.security
{
    public class SanitizeTools : Object
    {
        [LineNumberTable((ushort) 10)]
        public SanitizeTools()
          : base()
        {
        }

        [LineNumberTable(new byte[] {159, 139, 130, 121, 131, 108})]
        public static string checkSimpleName(string name)
        {
            CharSequence charSequence = (CharSequence) name;
            // Deletes every char other than apostrophe, ASCII letters, digits, hyphen, space and
            // U+007F–U+FFFF, so "O'Neil <b>" becomes "O'Neil b".
            return StringUtils.isEmpty(charSequence) ? name : Pattern.compile("[^'a-zA-Z0-9\\- \\u007f-\\uFFFF]*").matcher(charSequence).replaceAll("");
        }
    }
}
