/*
 * Static helpers that return the string form of a boxed java.lang.Long by calling its own
 * toString.
 */
namespace valmebex.mitavik
{
    using System;
    
    
    public class LongExtensions : java.lang.Object
    {
        
        public static global::System.String toString(global::java.lang.Long l)
        {
            return l.toString();
        }
        
        public static global::System.String toString(global::java.lang.Long l, global::System.String format)
        {
            return l.toString();
        }

        public LongExtensions() : 
                base()
        {
        }
    }
}
