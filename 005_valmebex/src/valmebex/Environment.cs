/*
 * Returns DateExtensions.getTicks for the current Date, cast to int.
 */
using java.lang;
using java.util;

namespace valmebex
{
    public class Environment : Object
    {
        public static int getTickCount()
        {
            return (int)DateExtensions.getTicks(new Date());
        }
    }
}
