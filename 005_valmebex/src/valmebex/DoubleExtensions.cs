/*
 * Returns the string form of a java.lang.Double by calling its toString.
 */
using java.lang;

namespace valmebex
{
    public class DoubleExtensions : Object
    {
        public static string toString(Double d)
        {
            return d.toString();
        }
    }
}
