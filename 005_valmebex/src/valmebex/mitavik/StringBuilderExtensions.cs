/*
 * Adapts java.lang.StringBuilder to start-and-count arguments by turning each count into Java's
 * exclusive end index. Each mutator returns the same builder so calls can chain.
 */
namespace valmebex.mitavik
{
    using System;
    
    public class StringBuilderExtensions : java.lang.Object
    {
        public StringBuilderExtensions()
        {
        }

        public static java.lang.StringBuilder append(java.lang.StringBuilder sb, string value)
        {
            sb.append(value);
            return sb;
        }
        
        public static java.lang.StringBuilder append(java.lang.StringBuilder sb, string value, int startIndex, int count)
        {
            // The end passed on is startIndex + count, so appending "hello" with 1 and 3 adds
            // "ell".
            sb.append(java.lang.CharSequence.Cast(value), startIndex, startIndex + count);
            return sb;
        }
        
        public static java.lang.StringBuilder append(java.lang.StringBuilder sb, char value)
        {
            sb.append(value);
            return sb;
        }
        
        public static int getLength(java.lang.StringBuilder sb)
        {
            return sb.length();
        }
        
        public static java.lang.StringBuilder remove(java.lang.StringBuilder sb, int startIndex, int length)
        {
            // remove(sb, 2, 3) on "abcdefg" deletes indexes 2 to 4, leaving "abfg".
            sb.delete(startIndex, startIndex + length);
            return sb;
        }
        
        public static string substring(java.lang.StringBuilder sb, int startIndex, int length)
        {
            // substring(sb, 1, 4) on "abcdefg" returns "bcde".
            return sb.substring(startIndex, startIndex + length);
        }
    }
}
