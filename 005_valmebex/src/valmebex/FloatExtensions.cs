/*
 * Exposes a static toString that returns the Java string form of a boxed float by calling toString
 * on it.
 */
using System;
namespace valmebex
{
    public class FloatExtensions : java.lang.Object
    {
        
        public FloatExtensions() : base ()
        {
        }
        
        public static string toString(global::java.lang.Float f)
        {
            return f.toString();
        }
    }
}
