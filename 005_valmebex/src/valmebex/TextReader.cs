/*
 * Declares an empty class with no state and only a default constructor.
 */
using IKVM.Attributes;

namespace valmebex
{
    public class TextReader : java.lang.Object
    {
        [LineNumberTable((ushort)3)]
        public TextReader()
        {
        }
    }
}
